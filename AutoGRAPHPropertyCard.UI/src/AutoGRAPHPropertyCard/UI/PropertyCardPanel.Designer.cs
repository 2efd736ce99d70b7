 namespace AutoGRAPHPropertyCard.UI {
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using AGInterfaces.UI;
    using DevExpress.Utils;
    using DevExpress.XtraBars;
    using DevExpress.XtraLayout;

    public partial class PropertyCardPanel : ModuleControl {
        
        private IContainer components;

        private LayoutControl PropertyCardLayoutControl;
        private LayoutControlGroup layoutControlGroup1;
        private OpenFileDialog openFileDialog;
        private PopupMenu PropertyTVEditContextMenu;
        private PopupMenu PropertyCardContextMenu;
        private BarManager manager;
        private BarDockControl PropertyCardDockControl_1;
        private BarDockControl PropertyCardDockControl_2;
        private BarDockControl PropertyCardDockControl_3;
        private BarDockControl PropertyCardDockControl_4;
        private BarButtonItem TrueClear;
        private BarButtonItem UnlockEditItem;
        private BarButtonItem ExecutableLinkEditTV_Clear;
        private BarButtonItem PictureEditTV_FileRetrieve;
        private BarButtonItem DisplayForHyperLink;
        private BarButtonItem PropertyTableOverrideEntryMenuItem;
        private BarButtonItem ExportRPLayoutToPDF;
        private BarButtonItem ExportRPLayoutToPdf;

        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.components = new Container();
            PropertyCardLayoutControl = new LayoutControl();
            layoutControlGroup1 = new LayoutControlGroup();
            openFileDialog = new OpenFileDialog();
            PropertyTVEditContextMenu = new PopupMenu(this.components);
            PropertyTableOverrideEntryMenuItem = new BarButtonItem();
            TrueClear = new BarButtonItem();
            UnlockEditItem = new BarButtonItem();
            ExecutableLinkEditTV_Clear = new BarButtonItem();
            PictureEditTV_FileRetrieve = new BarButtonItem();
            DisplayForHyperLink = new BarButtonItem();
            manager = new BarManager(this.components);
            PropertyCardDockControl_1 = new BarDockControl();
            PropertyCardDockControl_2 = new BarDockControl();
            PropertyCardDockControl_3 = new BarDockControl();
            PropertyCardDockControl_4 = new BarDockControl();
            PropertyCardContextMenu = new PopupMenu(this.components);
            ExportRPLayoutToPDF = new BarButtonItem();
            ExportRPLayoutToPdf = new BarButtonItem();
            ((System.ComponentModel.ISupportInitialize)bs).BeginInit();
            ((System.ComponentModel.ISupportInitialize)PropertyCardLayoutControl).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlGroup1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)PropertyTVEditContextMenu).BeginInit();
            ((System.ComponentModel.ISupportInitialize)manager).BeginInit();
            ((System.ComponentModel.ISupportInitialize)PropertyCardContextMenu).BeginInit();
            this.SuspendLayout();
            //
            // PropertyCardLayoutControl
            //
            PropertyCardLayoutControl.Dock = DockStyle.Fill;
            PropertyCardLayoutControl.Location = new Point(0, 0);
            PropertyCardLayoutControl.Name = "PropertyCardLayoutControl";
            PropertyCardLayoutControl.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new Rectangle(392, 288, 650, 400);
            PropertyCardLayoutControl.Root = layoutControlGroup1;
            PropertyCardLayoutControl.Size = new Size(442, 320);
            PropertyCardLayoutControl.TabIndex = 0;
            PropertyCardLayoutControl.Text = "layoutControl";
            //
            // layoutControlGroup1
            //
            layoutControlGroup1.EnableIndentsWithoutBorders = DefaultBoolean.True;
            layoutControlGroup1.GroupBordersVisible = false;
            layoutControlGroup1.Name = "Root";
            layoutControlGroup1.Size = new Size(442, 320);
            layoutControlGroup1.TextVisible = false;
            //
            // PropertyTVEditContextMenu
            //
            PropertyTVEditContextMenu.LinksPersistInfo.AddRange(new LinkPersistInfo[] { new LinkPersistInfo(PropertyTableOverrideEntryMenuItem), new LinkPersistInfo(TrueClear), new LinkPersistInfo(UnlockEditItem), new LinkPersistInfo(ExecutableLinkEditTV_Clear), new LinkPersistInfo(PictureEditTV_FileRetrieve), new LinkPersistInfo(DisplayForHyperLink) });
            PropertyTVEditContextMenu.Manager = manager;
            PropertyTVEditContextMenu.Name = "PropertyTVEditContextMenu";
            PropertyTVEditContextMenu.BeforePopup += PropertyTVEditContextMenu_BeforePopup;
            //
            // PropertyTableOverrideEntryMenuItem
            //
            PropertyTableOverrideEntryMenuItem.Caption = "Table des valeurs";
            PropertyTableOverrideEntryMenuItem.CategoryGuid = new Guid("d3c18a6a-3480-4cb3-a4d9-859e68302388");
            PropertyTableOverrideEntryMenuItem.Id = 30;
            PropertyTableOverrideEntryMenuItem.Name = "PropertyTableOverrideEntryMenuItem";
            PropertyTableOverrideEntryMenuItem.ItemClick += PropertyTableOverrideEntryMenuItem_Click;
            //
            // TrueClear
            //
            TrueClear.Caption = "Rétablir la valeur d’origine";
            TrueClear.CategoryGuid = new Guid("d3c18a6a-3480-4cb3-a4d9-859e68302388");
            TrueClear.Id = 25;
            TrueClear.Name = "Clear";
            TrueClear.ItemClick += TrueClear_Click;
            //
            // UnlockEditItem
            //
            UnlockEditItem.Caption = "Déverrouiller";
            UnlockEditItem.CategoryGuid = new Guid("d3c18a6a-3480-4cb3-a4d9-859e68302388");
            UnlockEditItem.Id = 26;
            UnlockEditItem.Name = "UnlockEditItem";
            UnlockEditItem.ItemClick += UnlockEditItem_Click;
            //
            // ExecutableLinkEditTV_Clear
            //
            ExecutableLinkEditTV_Clear.Caption = "Effacer";
            ExecutableLinkEditTV_Clear.CategoryGuid = new Guid("d3c18a6a-3480-4cb3-a4d9-859e68302388");
            ExecutableLinkEditTV_Clear.Id = 27;
            ExecutableLinkEditTV_Clear.Name = "ExecutableLinkEditTV_Clear";
            ExecutableLinkEditTV_Clear.ItemClick += ExecutableLinkEditTV_Clear_Click;
            //
            // PictureEditTV_FileRetrieve
            //
            PictureEditTV_FileRetrieve.Caption = "Charger une image";
            PictureEditTV_FileRetrieve.CategoryGuid = new Guid("d3c18a6a-3480-4cb3-a4d9-859e68302388");
            PictureEditTV_FileRetrieve.Id = 28;
            PictureEditTV_FileRetrieve.Name = "PictureEditTV_FileRetrieve";
            PictureEditTV_FileRetrieve.ItemClick += PictureEditTV_FileRetrieve_Click;
            //
            // DisplayForHyperLink
            //
            DisplayForHyperLink.Caption = "Supprimer la valeur";
            DisplayForHyperLink.CategoryGuid = new Guid("d3c18a6a-3480-4cb3-a4d9-859e68302388");
            DisplayForHyperLink.Id = 29;
            DisplayForHyperLink.Name = "DisplayForHyperLink";
            DisplayForHyperLink.ItemClick += DisplayForHyperLink_Click;
            //
            // BarManager
            //
            manager.AllowCustomization = false;
            manager.Categories.AddRange(new BarManagerCategory[] { new BarManagerCategory("Default", new Guid("d3c18a6a-3480-4cb3-a4d9-859e68302388")) });
            manager.DockControls.Add(PropertyCardDockControl_1);
            manager.DockControls.Add(PropertyCardDockControl_2);
            manager.DockControls.Add(PropertyCardDockControl_3);
            manager.DockControls.Add(PropertyCardDockControl_4);
            manager.Form = this;
            manager.Items.AddRange(new BarItem[] { PropertyTableOverrideEntryMenuItem, TrueClear, UnlockEditItem, ExecutableLinkEditTV_Clear, PictureEditTV_FileRetrieve, DisplayForHyperLink, ExportRPLayoutToPDF, ExportRPLayoutToPdf });
            manager.MaxItemId = 33;
            //
            // PropertyCardDockControl_1
            //
            PropertyCardDockControl_1.CausesValidation = false;
            PropertyCardDockControl_1.Dock = DockStyle.Top;
            PropertyCardDockControl_1.Location = new Point(0, 0);
            PropertyCardDockControl_1.Manager = manager;
            PropertyCardDockControl_1.Size = new Size(442, 0);
            //
            // PropertyCardDockControl_2
            //
            PropertyCardDockControl_2.CausesValidation = false;
            PropertyCardDockControl_2.Dock = DockStyle.Bottom;
            PropertyCardDockControl_2.Location = new Point(0, 320);
            PropertyCardDockControl_2.Manager = manager;
            PropertyCardDockControl_2.Size = new Size(442, 0);
            //
            // PropertyCardDockControl_3
            //
            PropertyCardDockControl_3.CausesValidation = false;
            PropertyCardDockControl_3.Dock = DockStyle.Left;
            PropertyCardDockControl_3.Location = new Point(0, 0);
            PropertyCardDockControl_3.Manager = manager;
            PropertyCardDockControl_3.Size = new Size(0, 320);
            //
            // PropertyCardDockControl_4
            //
            PropertyCardDockControl_4.CausesValidation = false;
            PropertyCardDockControl_4.Dock = DockStyle.Right;
            PropertyCardDockControl_4.Location = new Point(442, 0);
            PropertyCardDockControl_4.Manager = manager;
            PropertyCardDockControl_4.Size = new Size(0, 320);
            //
            // PropertyCardContextMenu
            //
            PropertyCardContextMenu.LinksPersistInfo.AddRange(new LinkPersistInfo[] { new LinkPersistInfo(ExportRPLayoutToPDF), new LinkPersistInfo(ExportRPLayoutToPdf) });
            PropertyCardContextMenu.Manager = manager;
            PropertyCardContextMenu.Name = "PropertyCardContextMenu";
            //
            // ExportRPLayoutToPDF
            //
            ExportRPLayoutToPDF.Caption = "Exporter la carte des Propriétés en tant que fichier PNG";
            ExportRPLayoutToPDF.Id = 31;
            ExportRPLayoutToPDF.Name = "ExportRPLayoutToPDF";
            ExportRPLayoutToPDF.ItemClick += ExportRPLayoutToPDF_ItemClick;
            //
            // ExportRPLayoutToPdf
            //
            ExportRPLayoutToPdf.Caption = "Exporter la carte des Propriétés en PDF";
            ExportRPLayoutToPdf.Id = 32;
            ExportRPLayoutToPdf.Name = "ExportRPLayoutToPdf";
            ExportRPLayoutToPdf.ItemClick += ExportRPLayoutToPdf_ItemClick;
            //
            // PropertyCard
            //
            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(PropertyCardLayoutControl);
            Controls.Add(PropertyCardDockControl_3);
            Controls.Add(PropertyCardDockControl_4);
            Controls.Add(PropertyCardDockControl_2);
            Controls.Add(PropertyCardDockControl_1);
            Name = "PropertyCardPanel";
            Size = new Size(442, 320);
            SetControlSettings += PropertyCard_SetControlSettings;
            GetControlSettings += PropertyCard_GetControlSettings;
            Load += PropertyCard_Load;
            ((System.ComponentModel.ISupportInitialize)bs).EndInit();
            ((System.ComponentModel.ISupportInitialize)PropertyCardLayoutControl).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlGroup1).EndInit();
            ((System.ComponentModel.ISupportInitialize)PropertyTVEditContextMenu).EndInit();
            ((System.ComponentModel.ISupportInitialize)manager).EndInit();
            ((System.ComponentModel.ISupportInitialize)PropertyCardContextMenu).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
