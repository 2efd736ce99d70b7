/*
 * Edits a sensor's main settings in a designer wizard: a fixation time, plus a description, image
 * and color for the "on" status and an optional set of the same for the "off" status. The regular
 * constructor fills both image lists and sets a starting color, RestoreSettings loads saved values
 * into the editors and into _mainSettings, and GetSettings builds a new SensorMainSettings from
 * both. The editors hold only the visible caption text, while the full multi-language descriptions
 * live in _mainSettings and change only through the caption dialog opened by each description
 * box's button. The off-status editors are enabled only while the "Enable status off" box is
 * checked.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DryIoc;
using AGInterfaces;
using AutoGRAPHShell.Classes;
using AutoGRAPHShell.Modules.DeviceDataHandler;
using AutoGRAPHShell.Modules.DeviceDataHandler.DesignerWizards.DesignerMainSettings;
using AutoGRAPHShell.UI.Extenders;

namespace AutoGRAPHShell.UI.Modules.DeviceDataHandler.DesignerWizards.DesignerMainSettings
{
    public class SensorMainSettingsUC : BasicMainSettingsUC
    {
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.SpinEdit spinEditFixationTime;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.ImageComboBoxEdit imageOn;
        private DevExpress.XtraEditors.ButtonEdit Name_MultiCaptionEdit;
        private DevExpress.XtraEditors.GroupControl groupControl1;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.ColorEdit colorEditedit;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.GroupControl groupControl2;
        private DevExpress.XtraEditors.CheckEdit chkbx_EnableOffStatus;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private DevExpress.XtraEditors.ColorEdit offColorEdit;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.ButtonEdit Name_MultiCaption_OffEdit;
        private DevExpress.XtraEditors.LabelControl labelControl8;
        private DevExpress.XtraEditors.ImageComboBoxEdit offImageEdit;

        /// <summary>
        /// Holds the stored multi-language descriptions and their captions between RestoreSettings,
        /// the caption dialogs and GetSettings; RestoreSettings replaces it with the restored
        /// object itself.
        /// </summary>
        private SensorMainSettings _mainSettings = new SensorMainSettings();

        /// <summary>
        /// конструктор для дизайнера
        /// </summary>
        public SensorMainSettingsUC()
        {
            InitializeComponent();

            // InitializeComponent leaves Color.Empty here; because the color editors store colors
            // as integers, an int 0 lets the (int) unboxing in GetSettings work before any color
            // is chosen.
            colorEditedit.EditValue = 0;
            offColorEdit.EditValue = 0;
        }

        /// <summary>
        /// конструктор обычный
        /// </summary>
        public SensorMainSettingsUC(AGInterfaces.IAutoGRAPHShell _baseShellProvider, Guid _CurrGuid,
                                    System.Collections.Generic.List<DesignerParam> _ParamsList,
                                    DesignerParamExpression currParam)
                        : base(_baseShellProvider, _CurrGuid, _ParamsList)
        {
            InitializeComponent();

            colorEditedit.EditValue = 0;
            offColorEdit.EditValue = 0;

            #region Инициализация имаджей Статус - вкл и выкл

            // Both combos use the same image collection, so image index i in any item points into
            // it for either editor.
            imageOn.Properties.SmallImages = DesignerPanel.SmallImages;
            offImageEdit.Properties.SmallImages = DesignerPanel.SmallImages;

            ImageCollection imgCollection = DesignerPanel.SmallImages;
            ImageComboBoxItem[] items = new ImageComboBoxItem[imgCollection.Images.Count];

            // Each item shows the key without its extension, holds the full key as its value and
            // uses index i as its image; for example, key "lamp.png" is shown as "lamp" and saved
            // as "lamp.png".
            for (int i = 0; i < imgCollection.Images.Count; i++)
                items[i] = new ImageComboBoxItem(Path.ChangeExtension(imgCollection.Images.Keys[i], null), imgCollection.Images.Keys[i], i);

            // The same item objects are added to both combos.
            imageOn.Properties.Items.AddRange(items);
            offImageEdit.Properties.Items.AddRange(items);

            #endregion

            #region Установка значений из параметров датчика

            // Starts the on-color from the parameter's GraphColor; RestoreSettings overwrites it
            // when it is given saved settings.
            colorEditedit.Color = Color.FromArgb(currParam.GraphColor);

            #endregion
        }

        private void OnLoaded(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The spin value is a decimal (0 to 86400), so it is unboxed as decimal before the int
        /// cast. An empty image choice gives null, and the descriptions come from _mainSettings
        /// rather than from the editors. The off-status values are returned even when that status
        /// is unchecked.
        /// </summary>
        public override BasicMainSettings GetSettings()
        {
            return new SensorMainSettings
            {
                FixationTime        = (int)(decimal)spinEditFixationTime.EditValue,
                Description         = _mainSettings.Description,
                DescriptionCaption  = _mainSettings.DescriptionCaption,
                Image               = imageOn.EditValue == null ? null : imageOn.EditValue.ToString(),
                Color               = (int)colorEditedit.EditValue,
                EnableOffStatus     = chkbx_EnableOffStatus.Checked,
                OffDescription      = _mainSettings.OffDescription,
                OffDescriptionCaption = _mainSettings.OffDescriptionCaption,
                OffImage            = offImageEdit.EditValue == null ? null : offImageEdit.EditValue.ToString(),
                OffColor            = (int)offColorEdit.EditValue
            };
        }

        public override void RestoreSettings(BasicMainSettings settings)
        {
            // A null value or one of another settings type leaves every editor unchanged and gives
            // an empty SensorMainSettings.
            SensorMainSettings restored = settings as SensorMainSettings;

            _mainSettings = restored ?? new SensorMainSettings();

            if (restored != null)
            {
                spinEditFixationTime.EditValue  = restored.FixationTime;
                
                // Setting this raises EditValueChanged, which writes the same caption back into
                // _mainSettings.
                Name_MultiCaptionEdit.EditValue = restored.DescriptionCaption;
                imageOn.EditValue               = restored.Image;
                colorEditedit.EditValue         = restored.Color;
                
                chkbx_EnableOffStatus.Checked   = restored.EnableOffStatus;
                // Called directly so the off-status editors match the flag even when Checked kept
                // its value and no event fired.
                chkbx_EnableOffStatus_CheckedChanged(chkbx_EnableOffStatus, EventArgs.Empty);

                Name_MultiCaption_OffEdit.EditValue = restored.OffDescriptionCaption;
                
                offImageEdit.EditValue          = restored.OffImage;
                offColorEdit.EditValue          = restored.OffColor;
            }
        }

        /// <summary>
        /// Enables or disables the off-status color, image and description editors with their
        /// labels.
        /// </summary>
        private void chkbx_EnableOffStatus_CheckedChanged(object sender, EventArgs e)
        {
            labelControl6.Enabled = offColorEdit.Enabled = chkbx_EnableOffStatus.Checked;
            offImageEdit.Enabled = labelControl8.Enabled = chkbx_EnableOffStatus.Checked;
            Name_MultiCaption_OffEdit.Enabled = labelControl1.Enabled = chkbx_EnableOffStatus.Checked;
        }

        /// <summary>
        /// Loads the stored description into a DeviceMultiCaption and shows the caption dialog
        /// modally; only if the dialog reports a change is the description stored again and the box
        /// refreshed.
        /// </summary>
        private void Name_MultiCaptionButtonEdit_Click(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            var multiCap = new DeviceMultiCaption("");
            multiCap.LoadMultiCaption(_mainSettings.Description);

            // The dialog takes this control's RightToLeft setting.
            ConstructorEditCaptionForm EditCapForm = new ConstructorEditCaptionForm { RightToLeft = RightToLeft };
            EditCapForm.TranslateForm();

            EditCapForm.multiCaption = multiCap;
            EditCapForm.ShowDialog(this);

            if (EditCapForm.modified)
            {
                _mainSettings.Description = multiCap.CreateStore();

                // The handler is detached so that the localized text shown in the box is not
                // copied into DescriptionCaption.
                Name_MultiCaptionEdit.EditValueChanged -= Name_MultiCaptionEdit_EditValueChanged;
                // The shown text is the description in the locale resolved from the current
                // container scope.
                Name_MultiCaptionEdit.EditValue = MultiCaptionExtenders.get(_mainSettings.Description, "",
                                                        GlobalSettings.Container.WithCurrentScope(GlobalSettings.Container.CurrentScope).Resolve<ILocale>().Locale);
                Name_MultiCaptionEdit.EditValueChanged += Name_MultiCaptionEdit_EditValueChanged;
            }
        }

        /// <summary>
        /// A null value leaves the stored caption as it was, so a cleared box is not saved.
        /// </summary>
        private void Name_MultiCaptionEdit_EditValueChanged(object sender, EventArgs e)
        {
            if (Name_MultiCaptionEdit.EditValue != null)
                _mainSettings.DescriptionCaption = Name_MultiCaptionEdit.EditValue.ToString();
        }

        /// <summary>
        /// Works the same as the on-status description button, but uses OffDescription and the
        /// off-status box.
        /// </summary>
        private void Name_MultiCaption_OffEdit_Click(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            var multiCap = new DeviceMultiCaption("");
            multiCap.LoadMultiCaption(_mainSettings.OffDescription);

            ConstructorEditCaptionForm EditCapForm = new ConstructorEditCaptionForm { RightToLeft = RightToLeft };
            EditCapForm.TranslateForm();

            EditCapForm.multiCaption = multiCap;
            EditCapForm.ShowDialog(this);

            if (EditCapForm.modified)
            {
                _mainSettings.OffDescription = multiCap.CreateStore();

                // Detached for the same reason as on the on-status box, so OffDescriptionCaption
                // keeps its value.
                Name_MultiCaption_OffEdit.EditValueChanged -= Name_MultiCaption_OffEdit_EditValueChanged;
                Name_MultiCaption_OffEdit.EditValue = MultiCaptionExtenders.get(_mainSettings.OffDescription, "",
                                                        GlobalSettings.Container.WithCurrentScope(GlobalSettings.Container.CurrentScope).Resolve<ILocale>().Locale);
                Name_MultiCaption_OffEdit.EditValueChanged += Name_MultiCaption_OffEdit_EditValueChanged;
            }
        }

        private void Name_MultiCaption_OffEdit_EditValueChanged(object sender, EventArgs e)
        {
            if (Name_MultiCaption_OffEdit.EditValue != null)
                _mainSettings.OffDescriptionCaption = Name_MultiCaption_OffEdit.EditValue.ToString();
        }

        protected override void Dispose(bool disposing)
        {
            // The components container is disposed only when disposing is true and the container
            // exists, then the base control is disposed.
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds three areas: a top panel with the fixation-time spin (whole numbers, maximum
        /// 86400), the "Status on" group, and the "Status off" group, which fills the rest. The off
        /// editors start disabled to match the unchecked box, and both constructors call this
        /// before touching any control.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.spinEditFixationTime = new DevExpress.XtraEditors.SpinEdit();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.imageOn = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.Name_MultiCaptionEdit = new DevExpress.XtraEditors.ButtonEdit();
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.colorEditedit = new DevExpress.XtraEditors.ColorEdit();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.groupControl2 = new DevExpress.XtraEditors.GroupControl();
            this.chkbx_EnableOffStatus = new DevExpress.XtraEditors.CheckEdit();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.offColorEdit = new DevExpress.XtraEditors.ColorEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.Name_MultiCaption_OffEdit = new DevExpress.XtraEditors.ButtonEdit();
            this.labelControl8 = new DevExpress.XtraEditors.LabelControl();
            this.offImageEdit = new DevExpress.XtraEditors.ImageComboBoxEdit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditFixationTime.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageOn.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Name_MultiCaptionEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.colorEditedit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).BeginInit();
            this.groupControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkbx_EnableOffStatus.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.offColorEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Name_MultiCaption_OffEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.offImageEdit.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // panelControl1
            // 
            this.panelControl1.Controls.Add(this.labelControl2);
            this.panelControl1.Controls.Add(this.spinEditFixationTime);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelControl1.Location = new System.Drawing.Point(0, 0);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(351, 32);
            this.panelControl1.TabIndex = 0;
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(14, 10);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(211, 13);
            this.labelControl2.TabIndex = 2;
            this.labelControl2.Text = "Fixation time, s";
            // 
            // spinEditFixationTime
            // 
            this.spinEditFixationTime.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.spinEditFixationTime.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.spinEditFixationTime.Location = new System.Drawing.Point(261, 7);
            this.spinEditFixationTime.Name = "spinEditFixationTime";
            this.spinEditFixationTime.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.spinEditFixationTime.Properties.Mask.EditMask = "d";
            this.spinEditFixationTime.Properties.MaxValue = new decimal(new int[] { 86400, 0, 0, 0 });
            this.spinEditFixationTime.Size = new System.Drawing.Size(80, 20);
            this.spinEditFixationTime.TabIndex = 3;
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(14, 53);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(34, 13);
            this.labelControl3.TabIndex = 0;
            this.labelControl3.Text = "Image";
            // 
            // imageOn
            // 
            this.imageOn.Location = new System.Drawing.Point(89, 50);
            this.imageOn.Name = "imageOn";
            this.imageOn.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.imageOn.Properties.DropDownRows = 12;
            this.imageOn.Size = new System.Drawing.Size(80, 20);
            this.imageOn.TabIndex = 1;
            // 
            // Name_MultiCaptionEdit
            // 
            this.Name_MultiCaptionEdit.Location = new System.Drawing.Point(89, 24);
            this.Name_MultiCaptionEdit.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.Name_MultiCaptionEdit.Name = "Name_MultiCaptionEdit";
            this.Name_MultiCaptionEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton()});
            this.Name_MultiCaptionEdit.Size = new System.Drawing.Size(252, 20);
            this.Name_MultiCaptionEdit.TabIndex = 33;
            this.Name_MultiCaptionEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.Name_MultiCaptionButtonEdit_Click);
            this.Name_MultiCaptionEdit.EditValueChanged += new System.EventHandler(this.Name_MultiCaptionEdit_EditValueChanged);
            // 
            // groupControl1
            // 
            this.groupControl1.Controls.Add(this.labelControl4);
            this.groupControl1.Controls.Add(this.colorEditedit);
            this.groupControl1.Controls.Add(this.labelControl5);
            this.groupControl1.Controls.Add(this.Name_MultiCaptionEdit);
            this.groupControl1.Controls.Add(this.labelControl3);
            this.groupControl1.Controls.Add(this.imageOn);
            this.groupControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupControl1.Location = new System.Drawing.Point(0, 32);
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.Size = new System.Drawing.Size(351, 75);
            this.groupControl1.TabIndex = 34;
            this.groupControl1.Text = "Status on";
            // 
            // labelControl4
            // 
            this.labelControl4.Location = new System.Drawing.Point(181, 53);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(29, 13);
            this.labelControl4.TabIndex = 36;
            this.labelControl4.Text = "Color";
            // 
            // colorEditedit
            // 
            this.colorEditedit.EditValue = System.Drawing.Color.Empty;
            this.colorEditedit.Location = new System.Drawing.Point(241, 50);
            this.colorEditedit.Name = "colorEditedit";
            this.colorEditedit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.colorEditedit.Properties.StoreColorAsInteger = true;
            this.colorEditedit.Size = new System.Drawing.Size(100, 20);
            this.colorEditedit.TabIndex = 35;
            this.colorEditedit.Properties.ShowSystemColors = false;
            // 
            // labelControl5
            // 
            this.labelControl5.Location = new System.Drawing.Point(14, 27);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(57, 13);
            this.labelControl5.TabIndex = 34;
            this.labelControl5.Text = "Description";
            // 
            // groupControl2
            // 
            this.groupControl2.Controls.Add(this.chkbx_EnableOffStatus);
            this.groupControl2.Controls.Add(this.labelControl6);
            this.groupControl2.Controls.Add(this.offColorEdit);
            this.groupControl2.Controls.Add(this.labelControl1);
            this.groupControl2.Controls.Add(this.Name_MultiCaption_OffEdit);
            this.groupControl2.Controls.Add(this.labelControl8);
            this.groupControl2.Controls.Add(this.offImageEdit);
            this.groupControl2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupControl2.Location = new System.Drawing.Point(0, 107);
            this.groupControl2.Name = "groupControl2";
            this.groupControl2.Size = new System.Drawing.Size(351, 97);
            this.groupControl2.TabIndex = 35;
            this.groupControl2.Text = "Status off";
            // 
            // chkbx_EnableOffStatus
            // 
            this.chkbx_EnableOffStatus.Location = new System.Drawing.Point(14, 23);
            this.chkbx_EnableOffStatus.Name = "chkbx_EnableOffStatus";
            this.chkbx_EnableOffStatus.Properties.Caption = "Enable status off";
            this.chkbx_EnableOffStatus.Size = new System.Drawing.Size(327, 19);
            this.chkbx_EnableOffStatus.TabIndex = 37;
            this.chkbx_EnableOffStatus.CheckedChanged += new System.EventHandler(this.chkbx_EnableOffStatus_CheckedChanged);
            // 
            // labelControl6
            // 
            this.labelControl6.Enabled = false;
            this.labelControl6.Location = new System.Drawing.Point(181, 75);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Size = new System.Drawing.Size(29, 13);
            this.labelControl6.TabIndex = 36;
            this.labelControl6.Text = "Color";
            // 
            // offColorEdit
            // 
            this.offColorEdit.EditValue = System.Drawing.Color.Empty;
            this.offColorEdit.Enabled = false;
            this.offColorEdit.Location = new System.Drawing.Point(241, 72);
            this.offColorEdit.Name = "offColorEdit";
            this.offColorEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.offColorEdit.Properties.StoreColorAsInteger = true;
            this.offColorEdit.Size = new System.Drawing.Size(100, 20);
            this.offColorEdit.TabIndex = 35;
            this.offColorEdit.Properties.ShowSystemColors = false;
            // 
            // labelControl1
            // 
            this.labelControl1.Enabled = false;
            this.labelControl1.Location = new System.Drawing.Point(14, 49);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(57, 13);
            this.labelControl1.TabIndex = 34;
            this.labelControl1.Text = "Description";
            // 
            // Name_MultiCaption_OffEdit
            // 
            this.Name_MultiCaption_OffEdit.Enabled = false;
            this.Name_MultiCaption_OffEdit.Location = new System.Drawing.Point(89, 46);
            this.Name_MultiCaption_OffEdit.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.Name_MultiCaption_OffEdit.Name = "Name_MultiCaption_OffEdit";
            this.Name_MultiCaption_OffEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton()});
            this.Name_MultiCaption_OffEdit.Size = new System.Drawing.Size(252, 20);
            this.Name_MultiCaption_OffEdit.TabIndex = 33;
            this.Name_MultiCaption_OffEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.Name_MultiCaption_OffEdit_Click);
            this.Name_MultiCaption_OffEdit.EditValueChanged += new System.EventHandler(this.Name_MultiCaption_OffEdit_EditValueChanged);
            // 
            // labelControl8
            // 
            this.labelControl8.Enabled = false;
            this.labelControl8.Location = new System.Drawing.Point(14, 75);
            this.labelControl8.Name = "labelControl8";
            this.labelControl8.Size = new System.Drawing.Size(34, 13);
            this.labelControl8.TabIndex = 0;
            this.labelControl8.Text = "Image";
            // 
            // offImageEdit
            // 
            this.offImageEdit.Enabled = false;
            this.offImageEdit.Location = new System.Drawing.Point(89, 72);
            this.offImageEdit.Name = "offImageEdit";
            this.offImageEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.offImageEdit.Properties.DropDownRows = 12;
            this.offImageEdit.Size = new System.Drawing.Size(80, 20);
            this.offImageEdit.TabIndex = 1;
            // 
            // SensorMainSettingsUC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupControl2);
            this.Controls.Add(this.groupControl1);
            this.Controls.Add(this.panelControl1);
            this.Name = "SensorMainSettingsUC";
            this.Size = new System.Drawing.Size(351, 204);
            this.Load += new System.EventHandler(this.OnLoaded);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditFixationTime.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageOn.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Name_MultiCaptionEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            this.groupControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.colorEditedit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).EndInit();
            this.groupControl2.ResumeLayout(false);
            this.groupControl2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkbx_EnableOffStatus.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.offColorEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Name_MultiCaption_OffEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.offImageEdit.Properties)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
