/*
 * A DevExpress user control that shows the latest photo from one numbered camera, turned by a
 * chosen rotation, with a caption and an optional timestamp overlay. ShowPhoto keeps an unrotated
 * clone in image and displays a rotated picture. OnChangeRotation changes the angle, redraws from
 * that clone through NewShotRequestMethod and raises OnSettingsChanged. A right-click popup menu
 * opens, edits or copies the path of the saved file held in strImagePath, and asks every
 * device-provider module found through shell for a new photo, so shell and moduleGuid must be set
 * before a capture item is clicked.
 */
#region Using Directives

using AGInterfaces;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using System.IO;

using AGInterfaces.UI;

#endregion

namespace AutoGRAPHPhotoViewer.UI
{
    public class CameraViewUC : UserControl
    {
        [Translatable]
        public string str_Camera = "Camera";
        /// <summary>
        /// Shown in the caption and passed with each capture request.
        /// </summary>
        public int CameraNum;
        /// <summary>
        /// Path of the last saved photo; null or empty hides the file menu items and keeps the
        /// overlay label hidden.
        /// </summary>
        private string strImagePath;

        /// <summary>
        /// Whether the timestamp label may be shown once a photo has arrived.
        /// </summary>
        bool overlayActive;

        internal AGInterfaces.IAutoGRAPHShell shell;

        internal Guid moduleGuid;
        /// <summary>
        /// Degrees of clockwise rotation. Only 0, 90, 180 and 270 have an effect; any other value
        /// displays the photo unrotated and checks no menu item.
        /// </summary>
        internal int rotationAngle;
        /// <summary>
        /// Unrotated copy of the last photo, owned by this control and disposed in ShowPhoto when a
        /// new one replaces it.
        /// </summary>
        private Image image;

        private IContainer components;
        private PictureEdit pictureEdit1;
        private LabelControl labelControl2;
        private LabelControl labelControl1;
        private PopupMenu popupMenu1;
        private BarButtonItem m_Paint;
        private BarButtonItem Abrir;
        private BarButtonItem m_Carpeta;
        private BarButtonItem FullPath;
        private BarManager barManager1;
        private BarDockControl barDockControlTop;
        private BarDockControl barDockControlBottom;
        private BarDockControl barDockControlLeft;
        private BarDockControl barDockControlRight;
        private ImageCollection imageCollection1;
        private BarSubItem m_Dispositivo;
        private BarButtonItem m_Captura;
        private BarButtonItem m_Mejora;
        private BarSubItem m_Rotar;
        private BarCheckItem rotate0;
        private BarCheckItem rotate90;
        private BarCheckItem rotate180;
        private BarCheckItem rotate270;

        /// <summary>
        /// Raised after the user picks a rotation, so the owner can store the new angle.
        /// </summary>
        public event OnSettingsChangedDelegate OnSettingsChanged;


        public CameraViewUC()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Checks the menu item that matches the starting rotation; the designer has already
        /// checked rotate0.
        /// </summary>
        public CameraViewUC(int CameraNum, int rotation)
        {
            InitializeComponent();
            this.CameraNum = CameraNum;
            this.rotationAngle = rotation;
            switch (rotationAngle)
            {
                case 0:
                    rotate0.Checked = true;
                    break;

                case 90:
                    rotate90.Checked = true;
                    break;

                case 180:
                    rotate180.Checked = true;
                    break;

                case 270:
                    rotate270.Checked = true;
                    break;
            }
        }

        #region UI events

        void CameraViewUC_Load(object sender, EventArgs e)
        {
            // Caption is str_Camera followed directly by the number, e.g. "Camera" and 2 give
            // "Camera2".
            this.labelControl2.Text = string.Concat("", str_Camera, "", CameraNum.ToString(), "");
            this.labelControl1.Text = string.Empty;
        }

        /// <summary>
        /// The caller's picture is rotated in place and shown. The clone is taken before rotating,
        /// so the stored copy keeps its original orientation for later re-rotation. If picture is
        /// null, the old image stays on screen but the path and label text still change.
        /// </summary>
        internal void ShowPhoto(Image picture, string saved_file_path, DateTime current_time, TimeSpan process_time)
        {
            this.strImagePath = saved_file_path;

            if (picture != null)
            {
                if (image != null)
                    image.Dispose();
                image = (Image)picture.Clone();

                if (rotationAngle != 0)
                {
                    if (rotationAngle == 90)
                        picture.RotateFlip(RotateFlipType.Rotate90FlipNone);
                    else if (rotationAngle == 180)
                        picture.RotateFlip(RotateFlipType.Rotate180FlipNone);
                    else if (rotationAngle == 270)
                        picture.RotateFlip(RotateFlipType.Rotate270FlipNone);
                }

                pictureEdit1.Image = picture;
            }

            pictureEdit1.Properties.SizeMode = PictureSizeMode.Zoom;
            // Label reads the capture time, a space, then the TimeSpan text with "s" appended.
            this.labelControl1.Text = string.Concat(current_time.ToString(), " ", process_time.ToString(), "s");

            // Only ever turns the label on here; turning it off is left to SetOverlayActive and
            // ClearPhoto.
            if (overlayActive)
                this.labelControl1.Visible = true;
        }

        /// <summary>
        /// Redraws from the stored unrotated copy at the current angle. It works on a clone so the
        /// stored copy is never rotated; it does nothing before the first photo.
        /// </summary>
        private void NewShotRequestMethod()
        {
            if (this.image != null)
            {
                Image image = (Image)this.image.Clone();
                if (this.rotationAngle != 0)
                {
                    if (this.rotationAngle == 90)
                    {
                        image.RotateFlip(RotateFlipType.Rotate90FlipNone);
                    }
                    else if (this.rotationAngle == 180)
                    {
                        image.RotateFlip(RotateFlipType.Rotate180FlipNone);
                    }
                    else if (this.rotationAngle == 270)
                    {
                        image.RotateFlip(RotateFlipType.Rotate270FlipNone);
                    }
                }
                this.pictureEdit1.Image = image;
            }
        }

        /// <summary>
        /// After this, a rotation change shows nothing until ShowPhoto supplies a new image.
        /// </summary>
        internal void ClearPhoto()
        {
            this.strImagePath = string.Empty;
            this.labelControl1.Visible = false;
            this.pictureEdit1.Image = null;
            this.image = null;
        }

        private void pictureEdit1_DoubleClick(object sender, EventArgs e)
        {
            // Opens the file with its default program, only if it still exists on disk.
            if (!string.IsNullOrEmpty(this.strImagePath) && File.Exists(this.strImagePath))
            {
                Process.Start(this.strImagePath);
            }
        }

        internal void SetCaptionVisible(bool stat)
        {
            this.labelControl2.Visible = stat;
        }

        internal void SetOverlayActive(bool stat)
        {
            overlayActive = stat;
            // The label appears only when the overlay is on and a photo path is known.
            this.labelControl1.Visible = overlayActive && !string.IsNullOrEmpty(strImagePath);
        }

        private void m_Paint_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (!string.IsNullOrEmpty(this.strImagePath) && File.Exists(this.strImagePath))
            {
                // The path is quoted so spaces in it do not split the argument.
                Process.Start("mspaint", "\"" + this.strImagePath + "\"");
            }
        }

        private void Abrir_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (!string.IsNullOrEmpty(this.strImagePath) && File.Exists(this.strImagePath))
            {
                Process.Start(this.strImagePath);
            }
        }

        private void m_Carpeta_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (!string.IsNullOrEmpty(this.strImagePath) && File.Exists(this.strImagePath))
            {
                Clipboard.SetText(Path.GetDirectoryName(this.strImagePath));
            }
        }

        private void FullPath_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (!string.IsNullOrEmpty(this.strImagePath) && File.Exists(this.strImagePath))
            {
                Clipboard.SetText(this.strImagePath);
            }
        }

        private void Fijar_SetValue(object sender, MouseEventArgs e)
        {
            // Only a right click opens the menu.
            if (e.Button != MouseButtons.Right)
            {
                return;
            }
            // The four file items share one visibility: shown when a path is set. Each handler
            // still checks at click time that the file exists.
            m_Paint.Visibility = (this.Abrir.Visibility = (this.m_Carpeta.Visibility = (this.FullPath.Visibility = ((!string.IsNullOrEmpty(this.strImagePath)) ? BarItemVisibility.Always : BarItemVisibility.Never))));
            this.popupMenu1.ShowPopup(this.pictureEdit1.PointToScreen(e.Location));
        }

        private void m_Captura_ItemClick(object sender, ItemClickEventArgs e)
        {
            this.DesdeDispositivo(CameraType.coaxial);
        }

        private void m_Mejora_ItemClick(object sender, ItemClickEventArgs e)
        {
            this.DesdeDispositivo(CameraType.eikonix);
        }

        /// <summary>
        /// Asks each module implementing IDeviceProvider, in the order the shell returns them, to
        /// take a photo for this control's module and camera number. Capture requests coaxial and
        /// Enhanced capture requests eikonix.
        /// </summary>
        private void DesdeDispositivo(CameraType type)
        {
            Guid[] array = this.shell.GetModulesGuidArray(
                delegate (AGInterfaces.IAutoGRAPHModule mod) { return mod is AGInterfaces.IDeviceProvider; });
            for (int i = 0; i < array.Length; i++)
            {
                Guid moduleID = array[i];
                shell.ExecuteByAnotherProvider(delegate (AGInterfaces.IAutoGRAPHShell s)
                    {
                        ((AGInterfaces.UI.IDeviceProvider)s.module).PhotoMakeRequest((AGInterfaces.UI.IAutoGRAPHShell)s, moduleGuid, CameraNum, type);
                        return null;
                    }
                    , moduleID);
            }
        }

        private void OnChangeRotation(object sender, ItemClickEventArgs e)
        {
            // Handlers are detached so the Checked changes below do not re-enter this method; they
            // are reattached at the end.
            rotate0.CheckedChanged -= OnChangeRotation;
            rotate90.CheckedChanged -= OnChangeRotation;
            rotate180.CheckedChanged -= OnChangeRotation;
            rotate270.CheckedChanged -= OnChangeRotation;

            // Clearing all four items and then checking the sender makes the items behave as a
            // radio group. A sender that matches none leaves the angle unchanged, but the redraw
            // and event still run.
            if (sender == rotate0)
            {
                rotate0.Checked = false;
                rotate90.Checked = false;
                rotate180.Checked = false;
                rotate270.Checked = false;
                rotate0.Checked = true;
                rotationAngle = 0;
            }
            else if (sender == rotate90)
            {
                rotate0.Checked = false;
                rotate90.Checked = false;
                rotate180.Checked = false;
                rotate270.Checked = false;
                rotate90.Checked = true;
                rotationAngle = 90;
            }
            else if (sender == rotate180)
            {
                rotate0.Checked = false;
                rotate90.Checked = false;
                rotate180.Checked = false;
                rotate270.Checked = false;
                rotate180.Checked = true;
                rotationAngle = 180;
            }
            else if (sender == rotate270)
            {
                rotate0.Checked = false;
                rotate90.Checked = false;
                rotate180.Checked = false;
                rotate270.Checked = false;
                rotate270.Checked = true;
                rotationAngle = 270;
            }

            // Redraws before notifying the owner, so the view already shows the new angle when the
            // owner reacts.
            NewShotRequestMethod();

            if (this.OnSettingsChanged != null)
            {
                this.OnSettingsChanged();
            }

            rotate0.CheckedChanged += OnChangeRotation;
            rotate90.CheckedChanged += OnChangeRotation;
            rotate180.CheckedChanged += OnChangeRotation;
            rotate270.CheckedChanged += OnChangeRotation;
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            // components owns the popup menu, bar manager and image collection, which are created
            // with it.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Builds the picture editor that fills the control, the caption and timestamp labels, and
        /// the popup menu with its capture, rotation and file submenus, and wires their click,
        /// check and mouse handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(CameraViewUC));
            this.pictureEdit1 = new PictureEdit();
            this.labelControl2 = new LabelControl();
            this.labelControl1 = new LabelControl();
            this.popupMenu1 = new PopupMenu(this.components);
            this.m_Dispositivo = new BarSubItem();
            this.m_Captura = new BarButtonItem();
            this.m_Mejora = new BarButtonItem();
            this.m_Rotar = new BarSubItem();
            this.rotate0 = new BarCheckItem();
            this.rotate90 = new BarCheckItem();
            this.rotate180 = new BarCheckItem();
            this.rotate270 = new BarCheckItem();
            this.m_Paint = new BarButtonItem();
            this.Abrir = new BarButtonItem();
            this.m_Carpeta = new BarButtonItem();
            this.FullPath = new BarButtonItem();
            this.barManager1 = new BarManager(this.components);
            this.barDockControlTop = new BarDockControl();
            this.barDockControlBottom = new BarDockControl();
            this.barDockControlLeft = new BarDockControl();
            this.barDockControlRight = new BarDockControl();
            this.imageCollection1 = new ImageCollection(this.components);
            ((ISupportInitialize)(this.pictureEdit1.Properties)).BeginInit();
            ((ISupportInitialize)(this.popupMenu1)).BeginInit();
            ((ISupportInitialize)(this.barManager1)).BeginInit();
            ((ISupportInitialize)(this.imageCollection1)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureEdit1
            // 
            this.pictureEdit1.Dock = DockStyle.Fill;
            this.pictureEdit1.Location = new Point(0, 0);
            this.pictureEdit1.Name = "pictureEdit1";
            this.pictureEdit1.Properties.AllowScrollOnMouseWheel = DefaultBoolean.False;
            this.pictureEdit1.Properties.AllowZoomOnMouseWheel = DefaultBoolean.False;
            this.pictureEdit1.Properties.ShowMenu = false;
            this.pictureEdit1.Properties.ShowZoomSubMenu = DefaultBoolean.False;
            this.pictureEdit1.Size = new Size(347, 302);
            this.pictureEdit1.TabIndex = 0;
            this.pictureEdit1.DoubleClick += new EventHandler(this.pictureEdit1_DoubleClick);
            this.pictureEdit1.MouseClick += new MouseEventHandler(this.Fijar_SetValue);
            // 
            // labelControl2
            // 
            this.labelControl2.BorderStyle = BorderStyles.Simple;
            this.labelControl2.Location = new Point(3, 3);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new Size(45, 15);
            this.labelControl2.TabIndex = 1;
            this.labelControl2.Text = "Camera";
            // 
            // labelControl1
            // 
            this.labelControl1.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.labelControl1.BorderStyle = BorderStyles.Simple;
            this.labelControl1.Location = new Point(3, 284);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new Size(5, 15);
            this.labelControl1.TabIndex = 2;
            this.labelControl1.Tag = "";
            this.labelControl1.Text = "labelControl1";
            this.labelControl1.Visible = false;
            // 
            // popupMenu1
            // 
            this.popupMenu1.LinksPersistInfo.AddRange(new LinkPersistInfo[] {
                new LinkPersistInfo(this.m_Dispositivo),
                new LinkPersistInfo(this.m_Rotar, true),
                new LinkPersistInfo(this.m_Paint, true),
                new LinkPersistInfo(this.Abrir),
                new LinkPersistInfo(this.m_Carpeta),
                new LinkPersistInfo(this.FullPath)});
            this.popupMenu1.Manager = this.barManager1;
            this.popupMenu1.Name = "popupMenu1";
            // 
            // m_Dispositivo
            // 
            this.m_Dispositivo.Caption = "Take photo";
            this.m_Dispositivo.Id = 7;
            this.m_Dispositivo.ImageIndex = 0;
            this.m_Dispositivo.LinksPersistInfo.AddRange(new LinkPersistInfo[] {
                new LinkPersistInfo(this.m_Captura),
                new LinkPersistInfo(this.m_Mejora)});
            this.m_Dispositivo.Name = "m_Dispositivo";
            // 
            // m_Captura
            // 
            this.m_Captura.Caption = "Capture";
            this.m_Captura.Id = 8;
            this.m_Captura.Name = "m_Captura";
            this.m_Captura.ItemClick += new ItemClickEventHandler(this.m_Captura_ItemClick);
            // 
            // m_Mejora
            // 
            this.m_Mejora.Caption = "Enhanced capture";
            this.m_Mejora.Id = 9;
            this.m_Mejora.Name = "m_Mejora";
            this.m_Mejora.ItemClick += new ItemClickEventHandler(this.m_Mejora_ItemClick);
            // 
            // m_Rotar
            // 
            this.m_Rotar.Caption = "Rotate";
            this.m_Rotar.Id = 10;
            this.m_Rotar.LinksPersistInfo.AddRange(new LinkPersistInfo[] {
                new LinkPersistInfo(this.rotate0),
                new LinkPersistInfo(this.rotate90),
                new LinkPersistInfo(this.rotate180),
                new LinkPersistInfo(this.rotate270)});
            this.m_Rotar.Name = "m_Rotar";
            // 
            // rotate0
            // 
            this.rotate0.BindableChecked = true;
            this.rotate0.Caption = "0°";
            this.rotate0.Checked = true;
            this.rotate0.Id = 16;
            this.rotate0.ImageIndex = 1;
            this.rotate0.Name = "rotate0";
            this.rotate0.CheckedChanged += new ItemClickEventHandler(this.OnChangeRotation);
            // 
            // rotate90
            // 
            this.rotate90.Caption = "90°";
            this.rotate90.Id = 17;
            this.rotate90.ImageIndex = 2;
            this.rotate90.Name = "rotate90";
            this.rotate90.CheckedChanged += new ItemClickEventHandler(this.OnChangeRotation);
            // 
            // rotate180
            // 
            this.rotate180.Caption = "180°";
            this.rotate180.Id = 18;
            this.rotate180.ImageIndex = 3;
            this.rotate180.Name = "rotate180";
            this.rotate180.CheckedChanged += new ItemClickEventHandler(this.OnChangeRotation);
            // 
            // rotate270
            // 
            this.rotate270.Caption = "270°";
            this.rotate270.Id = 19;
            this.rotate270.ImageIndex = 4;
            this.rotate270.Name = "rotate270";
            this.rotate270.CheckedChanged += new ItemClickEventHandler(this.OnChangeRotation);
            // 
            // m_Paint
            // 
            this.m_Paint.Caption = "Edit in Paint";
            this.m_Paint.Id = 0;
            this.m_Paint.Name = "m_Paint";
            this.m_Paint.ItemClick += new ItemClickEventHandler(this.m_Paint_ItemClick);
            // 
            // Abrir
            // 
            this.Abrir.Caption = "Open";
            this.Abrir.Id = 1;
            this.Abrir.Name = "Abrir";
            this.Abrir.ItemClick += new ItemClickEventHandler(this.Abrir_ItemClick);
            // 
            // m_Carpeta
            // 
            this.m_Carpeta.Caption = "Copy folder path";
            this.m_Carpeta.Id = 2;
            this.m_Carpeta.Name = "m_Carpeta";
            this.m_Carpeta.ItemClick += new ItemClickEventHandler(this.m_Carpeta_ItemClick);
            // 
            // FullPath
            // 
            this.FullPath.Caption = "Copy full path";
            this.FullPath.Id = 3;
            this.FullPath.Name = "FullPath";
            this.FullPath.ItemClick += new ItemClickEventHandler(this.FullPath_ItemClick);
            // 
            // barManager1
            // 
            this.barManager1.AllowQuickCustomization = false;
            this.barManager1.AllowShowToolbarsPopup = false;
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Images = this.imageCollection1;
            this.barManager1.Items.AddRange(new BarItem[] {
                this.m_Paint,
                this.Abrir,
                this.m_Carpeta,
                this.FullPath,
                this.m_Dispositivo,
                this.m_Captura,
                this.m_Mejora,
                this.m_Rotar,
                this.rotate0,
                this.rotate90,
                this.rotate180,
                this.rotate270});
            this.barManager1.MaxItemId = 20;
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = DockStyle.Top;
            this.barDockControlTop.Location = new Point(0, 0);
            this.barDockControlTop.Size = new Size(347, 0);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = DockStyle.Bottom;
            this.barDockControlBottom.Location = new Point(0, 302);
            this.barDockControlBottom.Size = new Size(347, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = DockStyle.Left;
            this.barDockControlLeft.Location = new Point(0, 0);
            this.barDockControlLeft.Size = new Size(0, 302);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = DockStyle.Right;
            this.barDockControlRight.Location = new Point(347, 0);
            this.barDockControlRight.Size = new Size(0, 302);
            // 
            // imageCollection1
            // 
            this.imageCollection1.ImageStream = ((ImageCollectionStreamer)(resources.GetObject("imageCollection1.ImageStream")));
            this.imageCollection1.Images.SetKeyName(0, "camera.png");
            this.imageCollection1.Images.SetKeyName(1, "rotate0.png");
            this.imageCollection1.Images.SetKeyName(2, "rotate90.png");
            this.imageCollection1.Images.SetKeyName(3, "rotate180.png");
            this.imageCollection1.Images.SetKeyName(4, "rotate270.png");
            // 
            // CameraViewUC
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.labelControl2);
            this.Controls.Add(this.pictureEdit1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "CameraViewUC";
            this.Size = new Size(347, 302);
            this.Load += new EventHandler(this.CameraViewUC_Load);
            ((ISupportInitialize)(this.pictureEdit1.Properties)).EndInit();
            ((ISupportInitialize)(this.popupMenu1)).EndInit();
            ((ISupportInitialize)(this.barManager1)).EndInit();
            ((ISupportInitialize)(this.imageCollection1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

    }
}
