/*
 * Provides the settings page for a temperature-style designer element, with three areas: a group
 * for filtration parameters and on/off thresholds with delays, a panel with two value-or-registry
 * fields, and a diagram group pairing four numeric limits with icon pickers. The full constructor
 * fills the filtration drop-down from the inherited ParamsList and gives every icon picker the
 * same items built from the shared DesignerPanel.SmallImages list. RestoreSettings then loads a
 * saved TemperatureMainSettings into the controls. It must run after construction, because it
 * matches saved filtration entries against the same data source the constructor bound.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using AGInterfaces;
using AutoGRAPHShell.Modules.DeviceDataHandler;
using AutoGRAPHShell.Modules.DeviceDataHandler.DesignerWizards.DesignerMainSettings;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.DXErrorProvider;

namespace AutoGRAPHShell.UI.Modules.DeviceDataHandler.DesignerWizards.DesignerMainSettings
{
    public partial class TemperatureMainSettingsUC : BasicMainSettingsUC
    {
        /// <summary>
        /// Only calls InitializeComponent, so no data source, icon list or inherited state is set
        /// up; the full constructor below does that.
        /// </summary>
        public TemperatureMainSettingsUC()
        {
            InitializeComponent();
        }

        public TemperatureMainSettingsUC(IAutoGRAPHShell _baseShellProvider, Guid _CurrGuid, List<AutoGRAPHShell.Modules.DeviceDataHandler.DesignerParam> _ParamsList)
            : base(_baseShellProvider, _CurrGuid, _ParamsList)
        {
            InitializeComponent();

            // Binds the checked combo to the filtration list. Its DisplayMember and ValueMember in
            // InitializeComponent mean rows are shown by ParamName and selected by ParamGuid.
            filtrationParamsEdit.Properties.DataSource = ParamsList.GetLevelsFiltrationDS(baseShellProvider, null);
            filtrationParamsEdit.Properties.DropDownRows = 12;

            // Clears the value fields and the four limit spin edits to null, which replaces the
            // zero defaults set in InitializeComponent, so a new element starts with empty limits.
            minValueEdit.EditValue = null;
            maxValueEdit.EditValue = null;
            upperCriticalLimitEdit.EditValue = null;
            upperWarningLimitEdit.EditValue = null;
            lowerWarningLimitEdit.EditValue = null;
            lowerCriticalLimitEdit.EditValue = null;

            var smallImages = DesignerPanel.SmallImages;
            // Builds one item per image in the shared list. Each item is captioned with the key
            // without its extension, takes the full key as its value, and uses index i as its
            // image, so "hot.png" shows as "hot" and stores "hot.png".
            var imgItems = new ImageComboBoxItem[smallImages.Images.Count];
            for (int i = 0; i < smallImages.Images.Count; i++)
                imgItems[i] = new ImageComboBoxItem(Path.ChangeExtension(smallImages.Images.Keys[i], null), smallImages.Images.Keys[i], i);

            // Alpha 40 keeps the tints faint, so each picker's row colour shows its band (red,
            // orange, deep sky blue, blue) while the icon stays readable.
            upperCriticalImageEdit.BackColor = Color.FromArgb(40, Color.Red);
            upperWarningImageEdit.BackColor = Color.FromArgb(40, Color.Orange);
            lowerCriticalImageEdit.BackColor = Color.FromArgb(40, Color.Blue);
            lowerWarningImageEdit.BackColor = Color.FromArgb(40, Color.DeepSkyBlue);

            upperCriticalImageEdit.Properties.SmallImages = DesignerPanel.SmallImages;
            // The same item array goes into all four pickers, which keeps their choices identical.
            upperCriticalImageEdit.Properties.Items.AddRange(imgItems);
            upperWarningImageEdit.Properties.SmallImages = DesignerPanel.SmallImages;
            upperWarningImageEdit.Properties.Items.AddRange(imgItems);
            lowerWarningImageEdit.Properties.SmallImages = DesignerPanel.SmallImages;
            lowerWarningImageEdit.Properties.Items.AddRange(imgItems);
            lowerCriticalImageEdit.Properties.SmallImages = DesignerPanel.SmallImages;
            lowerCriticalImageEdit.Properties.Items.AddRange(imgItems);
        }

        /// <summary>
        /// Disposes the designer container only when it was created and disposal is explicit, then
        /// lets the base class release the child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout. The order in which mainPanel adds its children sets the docking
        /// order: filtrationGroup, added last, is docked first at the top; valuesPanel docks below
        /// it; diagramGroup fills what remains, as the locations 2, 125 and 198 show.
        /// offLowerLimitEdit starts at -60 because the sign bit in the decimal's flags word makes
        /// 60 negative. The two delay edits start at 3, accept digits only and are capped at 600.
        /// </summary>
        private void InitializeComponent()
        {
            this.mainPanel = new DevExpress.XtraEditors.PanelControl();
            this.filtrationGroup = new DevExpress.XtraEditors.GroupControl();
            this.filtrationParamsEdit = new DevExpress.XtraEditors.CheckedComboBoxEdit();
            this.skipBeforeOffEdit = new DevExpress.XtraEditors.SpinEdit();
            this.skipAfterOnEdit = new DevExpress.XtraEditors.SpinEdit();
            this.skipBeforeOffLabel = new DevExpress.XtraEditors.LabelControl();
            this.skipAfterOnLabel = new DevExpress.XtraEditors.LabelControl();
            this.offLowerLimitEdit = new DevExpress.XtraEditors.SpinEdit();
            this.offUpperLimitEdit = new DevExpress.XtraEditors.SpinEdit();
            this.offLowerLimitLabel = new DevExpress.XtraEditors.LabelControl();
            this.offUpperLimitLabel = new DevExpress.XtraEditors.LabelControl();
            this.filtrationParamsLabel = new DevExpress.XtraEditors.LabelControl();
            this.valuesHeaderLabel = new DevExpress.XtraEditors.LabelControl();
            this.minValueEdit = new ValueOrReestrPopupContainer();
            this.maxValueEdit = new ValueOrReestrPopupContainer();
            this.minValueLabel = new DevExpress.XtraEditors.LabelControl();
            this.maxValueLabel = new DevExpress.XtraEditors.LabelControl();
            this.valuesPanel = new DevExpress.XtraEditors.PanelControl();
            this.diagramGroup = new DevExpress.XtraEditors.GroupControl();
            this.lowerCriticalLabel = new DevExpress.XtraEditors.LabelControl();
            this.lowerCriticalLimitEdit = new DevExpress.XtraEditors.SpinEdit();
            this.lowerCriticalImageEdit = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.lowerWarningLabel = new DevExpress.XtraEditors.LabelControl();
            this.lowerWarningLimitEdit = new DevExpress.XtraEditors.SpinEdit();
            this.lowerWarningImageEdit = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.upperWarningLabel = new DevExpress.XtraEditors.LabelControl();
            this.upperWarningLimitEdit = new DevExpress.XtraEditors.SpinEdit();
            this.upperWarningImageEdit = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.upperCriticalLabel = new DevExpress.XtraEditors.LabelControl();
            this.upperCriticalLimitEdit = new DevExpress.XtraEditors.SpinEdit();
            this.upperCriticalImageEdit = new DevExpress.XtraEditors.ImageComboBoxEdit();
            ((System.ComponentModel.ISupportInitialize)(this.mainPanel)).BeginInit();
            this.mainPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.valuesPanel)).BeginInit();
            this.valuesPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.diagramGroup)).BeginInit();
            this.diagramGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lowerCriticalLimitEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lowerCriticalImageEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lowerWarningLimitEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lowerWarningImageEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.upperWarningLimitEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.upperWarningImageEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.upperCriticalLimitEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.upperCriticalImageEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.minValueEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.maxValueEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.filtrationGroup)).BeginInit();
            this.filtrationGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.filtrationParamsEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.skipBeforeOffEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.skipAfterOnEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.offLowerLimitEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.offUpperLimitEdit.Properties)).BeginInit();
            this.SuspendLayout();
            //
            // mainPanel
            //
            this.mainPanel.Controls.Add(this.diagramGroup);
            this.mainPanel.Controls.Add(this.valuesPanel);
            this.mainPanel.Controls.Add(this.filtrationGroup);
            this.mainPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainPanel.Location = new System.Drawing.Point(0, 0);
            this.mainPanel.Name = "rkn";
            this.mainPanel.Size = new System.Drawing.Size(392, 327);
            this.mainPanel.TabIndex = 28;
            //
            // filtrationGroup
            //
            this.filtrationGroup.Controls.Add(this.filtrationParamsEdit);
            this.filtrationGroup.Controls.Add(this.skipBeforeOffEdit);
            this.filtrationGroup.Controls.Add(this.skipAfterOnEdit);
            this.filtrationGroup.Controls.Add(this.skipBeforeOffLabel);
            this.filtrationGroup.Controls.Add(this.skipAfterOnLabel);
            this.filtrationGroup.Controls.Add(this.offLowerLimitEdit);
            this.filtrationGroup.Controls.Add(this.offUpperLimitEdit);
            this.filtrationGroup.Controls.Add(this.offLowerLimitLabel);
            this.filtrationGroup.Controls.Add(this.offUpperLimitLabel);
            this.filtrationGroup.Controls.Add(this.filtrationParamsLabel);
            this.filtrationGroup.Dock = System.Windows.Forms.DockStyle.Top;
            this.filtrationGroup.Location = new System.Drawing.Point(2, 2);
            this.filtrationGroup.Name = "rlh";
            this.filtrationGroup.Size = new System.Drawing.Size(388, 123);
            this.filtrationGroup.TabIndex = 0;
            this.filtrationGroup.Text = "Фильтрация";
            //
            // filtrationParamsEdit
            //
            this.filtrationParamsEdit.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.filtrationParamsEdit.Location = new System.Drawing.Point(9, 43);
            this.filtrationParamsEdit.Name = "rli";
            this.filtrationParamsEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            this.filtrationParamsEdit.Properties.DisplayMember = "ParamName";
            this.filtrationParamsEdit.Properties.ValueMember = "ParamGuid";
            this.filtrationParamsEdit.Size = new System.Drawing.Size(373, 20);
            this.filtrationParamsEdit.TabIndex = 1;
            //
            // skipBeforeOffEdit
            //
            this.skipBeforeOffEdit.EditValue = new decimal(new int[] { 3, 0, 0, 0 });
            this.skipBeforeOffEdit.Location = new System.Drawing.Point(332, 93);
            this.skipBeforeOffEdit.Name = "rlj";
            this.skipBeforeOffEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            this.skipBeforeOffEdit.Properties.IsFloatValue = false;
            this.skipBeforeOffEdit.Properties.Mask.EditMask = "\\d*";
            this.skipBeforeOffEdit.Properties.MaxValue = new decimal(new int[] { 600, 0, 0, 0 });
            this.skipBeforeOffEdit.Size = new System.Drawing.Size(53, 20);
            this.skipBeforeOffEdit.TabIndex = 9;
            //
            // skipAfterOnEdit
            //
            this.skipAfterOnEdit.EditValue = new decimal(new int[] { 3, 0, 0, 0 });
            this.skipAfterOnEdit.Location = new System.Drawing.Point(332, 67);
            this.skipAfterOnEdit.Name = "rlk";
            this.skipAfterOnEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            this.skipAfterOnEdit.Properties.IsFloatValue = false;
            this.skipAfterOnEdit.Properties.Mask.EditMask = "\\d*";
            this.skipAfterOnEdit.Properties.MaxValue = new decimal(new int[] { 600, 0, 0, 0 });
            this.skipAfterOnEdit.Size = new System.Drawing.Size(53, 20);
            this.skipAfterOnEdit.TabIndex = 7;
            //
            // skipBeforeOffLabel
            //
            this.skipBeforeOffLabel.Location = new System.Drawing.Point(186, 96);
            this.skipBeforeOffLabel.Name = "rll";
            this.skipBeforeOffLabel.Size = new System.Drawing.Size(130, 13);
            this.skipBeforeOffLabel.TabIndex = 8;
            this.skipBeforeOffLabel.Text = "Задержка отключения с:";
            //
            // skipAfterOnLabel
            //
            this.skipAfterOnLabel.Location = new System.Drawing.Point(186, 70);
            this.skipAfterOnLabel.Name = "rlm";
            this.skipAfterOnLabel.Size = new System.Drawing.Size(117, 13);
            this.skipAfterOnLabel.TabIndex = 6;
            this.skipAfterOnLabel.Text = "Задержка включения с:";
            //
            // offLowerLimitEdit
            //
            this.offLowerLimitEdit.EditValue = new decimal(new int[] { 60, 0, 0, -2147483648 });
            this.offLowerLimitEdit.Location = new System.Drawing.Point(121, 93);
            this.offLowerLimitEdit.Name = "rln";
            this.offLowerLimitEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.offLowerLimitEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            this.offLowerLimitEdit.Properties.IsFloatValue = false;
            this.offLowerLimitEdit.Properties.Mask.EditMask = "\\d*";
            this.offLowerLimitEdit.Size = new System.Drawing.Size(53, 20);
            this.offLowerLimitEdit.TabIndex = 5;
            //
            // offUpperLimitEdit
            //
            this.offUpperLimitEdit.EditValue = new decimal(new int[] { 1000, 0, 0, 0 });
            this.offUpperLimitEdit.Location = new System.Drawing.Point(121, 67);
            this.offUpperLimitEdit.Name = "rlo";
            this.offUpperLimitEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.offUpperLimitEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            this.offUpperLimitEdit.Properties.IsFloatValue = false;
            this.offUpperLimitEdit.Properties.Mask.EditMask = "\\d*";
            this.offUpperLimitEdit.Size = new System.Drawing.Size(53, 20);
            this.offUpperLimitEdit.TabIndex = 3;
            //
            // offLowerLimitLabel
            //
            this.offLowerLimitLabel.Location = new System.Drawing.Point(9, 96);
            this.offLowerLimitLabel.Name = "rlp";
            this.offLowerLimitLabel.Size = new System.Drawing.Size(94, 13);
            this.offLowerLimitLabel.TabIndex = 4;
            this.offLowerLimitLabel.Text = "Выключен после:";
            //
            // offUpperLimitLabel
            //
            this.offUpperLimitLabel.Location = new System.Drawing.Point(9, 70);
            this.offUpperLimitLabel.Name = "rlq";
            this.offUpperLimitLabel.Size = new System.Drawing.Size(94, 13);
            this.offUpperLimitLabel.TabIndex = 2;
            this.offUpperLimitLabel.Text = "Включен после:";
            //
            // filtrationParamsLabel
            //
            this.filtrationParamsLabel.Location = new System.Drawing.Point(13, 24);
            this.filtrationParamsLabel.Name = "rlr";
            this.filtrationParamsLabel.Size = new System.Drawing.Size(157, 13);
            this.filtrationParamsLabel.TabIndex = 0;
            this.filtrationParamsLabel.Text = "Фильтрация по параметрам:";
            //
            // valuesHeaderLabel
            //
            this.valuesHeaderLabel.Location = new System.Drawing.Point(11, 5);
            this.valuesHeaderLabel.Name = "rks";
            this.valuesHeaderLabel.Size = new System.Drawing.Size(69, 13);
            this.valuesHeaderLabel.TabIndex = 0;
            this.valuesHeaderLabel.Text = "Макс. значение";
            //
            // minValueEdit
            //
            this.minValueEdit.Location = new System.Drawing.Point(87, 21);
            this.minValueEdit.Name = "rkp";
            this.minValueEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.minValueEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            this.minValueEdit.Properties.IsFloat = true;
            this.minValueEdit.Properties.MaxValue = null;
            this.minValueEdit.Properties.MinValue = null;
            this.minValueEdit.Properties.PopupFormSize = new System.Drawing.Size(170, 180);
            this.minValueEdit.Properties.ShowPopupCloseButton = false;
            this.minValueEdit.Size = new System.Drawing.Size(75, 20);
            this.minValueEdit.TabIndex = 2;
            //
            // maxValueEdit
            //
            this.maxValueEdit.Location = new System.Drawing.Point(87, 43);
            this.maxValueEdit.Name = "rkq";
            this.maxValueEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.maxValueEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            this.maxValueEdit.Properties.IsFloat = true;
            this.maxValueEdit.Properties.MaxValue = null;
            this.maxValueEdit.Properties.MinValue = null;
            this.maxValueEdit.Properties.PopupFormSize = new System.Drawing.Size(170, 180);
            this.maxValueEdit.Properties.ShowPopupCloseButton = false;
            this.maxValueEdit.Size = new System.Drawing.Size(75, 20);
            this.maxValueEdit.TabIndex = 4;
            //
            // minValueLabel
            //
            this.minValueLabel.Location = new System.Drawing.Point(16, 24);
            this.minValueLabel.Name = "rko";
            this.minValueLabel.Size = new System.Drawing.Size(44, 13);
            this.minValueLabel.TabIndex = 1;
            this.minValueLabel.Text = "Значение";
            //
            // maxValueLabel
            //
            this.maxValueLabel.Location = new System.Drawing.Point(16, 46);
            this.maxValueLabel.Name = "rkr";
            this.maxValueLabel.Size = new System.Drawing.Size(48, 13);
            this.maxValueLabel.TabIndex = 3;
            this.maxValueLabel.Text = "Тип задачи";
            //
            // valuesPanel
            //
            this.valuesPanel.Controls.Add(this.valuesHeaderLabel);
            this.valuesPanel.Controls.Add(this.minValueEdit);
            this.valuesPanel.Controls.Add(this.maxValueEdit);
            this.valuesPanel.Controls.Add(this.minValueLabel);
            this.valuesPanel.Controls.Add(this.maxValueLabel);
            this.valuesPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.valuesPanel.Location = new System.Drawing.Point(2, 125);
            this.valuesPanel.Name = "rlg";
            this.valuesPanel.Size = new System.Drawing.Size(388, 73);
            this.valuesPanel.TabIndex = 1;
            //
            // diagramGroup
            //
            this.diagramGroup.Controls.Add(this.lowerCriticalLabel);
            this.diagramGroup.Controls.Add(this.lowerCriticalLimitEdit);
            this.diagramGroup.Controls.Add(this.lowerCriticalImageEdit);
            this.diagramGroup.Controls.Add(this.lowerWarningLabel);
            this.diagramGroup.Controls.Add(this.lowerWarningLimitEdit);
            this.diagramGroup.Controls.Add(this.lowerWarningImageEdit);
            this.diagramGroup.Controls.Add(this.upperWarningLabel);
            this.diagramGroup.Controls.Add(this.upperWarningLimitEdit);
            this.diagramGroup.Controls.Add(this.upperWarningImageEdit);
            this.diagramGroup.Controls.Add(this.upperCriticalLabel);
            this.diagramGroup.Controls.Add(this.upperCriticalLimitEdit);
            this.diagramGroup.Controls.Add(this.upperCriticalImageEdit);
            this.diagramGroup.Dock = System.Windows.Forms.DockStyle.Fill;
            this.diagramGroup.Location = new System.Drawing.Point(2, 198);
            this.diagramGroup.Name = "rkt";
            this.diagramGroup.Size = new System.Drawing.Size(388, 127);
            this.diagramGroup.TabIndex = 2;
            this.diagramGroup.Text = "Диаграмма";
            //
            // lowerCriticalLabel
            //
            this.lowerCriticalLabel.Location = new System.Drawing.Point(11, 99);
            this.lowerCriticalLabel.Name = "rku";
            this.lowerCriticalLabel.Size = new System.Drawing.Size(66, 13);
            this.lowerCriticalLabel.TabIndex = 9;
            this.lowerCriticalLabel.Text = "Макс. порог 3";
            //
            // lowerCriticalLimitEdit
            //
            this.lowerCriticalLimitEdit.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.lowerCriticalLimitEdit.Location = new System.Drawing.Point(132, 96);
            this.lowerCriticalLimitEdit.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.lowerCriticalLimitEdit.Name = "rkv";
            this.lowerCriticalLimitEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.lowerCriticalLimitEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
            this.lowerCriticalLimitEdit.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.lowerCriticalLimitEdit.Size = new System.Drawing.Size(75, 20);
            this.lowerCriticalLimitEdit.TabIndex = 10;
            //
            // lowerCriticalImageEdit
            //
            this.lowerCriticalImageEdit.Location = new System.Drawing.Point(214, 96);
            this.lowerCriticalImageEdit.Name = "rkw";
            this.lowerCriticalImageEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.lowerCriticalImageEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            this.lowerCriticalImageEdit.Properties.DropDownRows = 12;
            this.lowerCriticalImageEdit.Size = new System.Drawing.Size(153, 20);
            this.lowerCriticalImageEdit.TabIndex = 11;
            //
            // lowerWarningLabel
            //
            this.lowerWarningLabel.Location = new System.Drawing.Point(11, 75);
            this.lowerWarningLabel.Name = "rkx";
            this.lowerWarningLabel.Size = new System.Drawing.Size(74, 13);
            this.lowerWarningLabel.TabIndex = 6;
            this.lowerWarningLabel.Text = "Мин. порог 3";
            //
            // lowerWarningLimitEdit
            //
            this.lowerWarningLimitEdit.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.lowerWarningLimitEdit.Location = new System.Drawing.Point(132, 72);
            this.lowerWarningLimitEdit.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.lowerWarningLimitEdit.Name = "rky";
            this.lowerWarningLimitEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.lowerWarningLimitEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
            this.lowerWarningLimitEdit.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.lowerWarningLimitEdit.Size = new System.Drawing.Size(75, 20);
            this.lowerWarningLimitEdit.TabIndex = 7;
            //
            // lowerWarningImageEdit
            //
            this.lowerWarningImageEdit.Location = new System.Drawing.Point(214, 72);
            this.lowerWarningImageEdit.Name = "rkz";
            this.lowerWarningImageEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.lowerWarningImageEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            this.lowerWarningImageEdit.Properties.DropDownRows = 12;
            this.lowerWarningImageEdit.Size = new System.Drawing.Size(153, 20);
            this.lowerWarningImageEdit.TabIndex = 8;
            //
            // upperWarningLabel
            //
            this.upperWarningLabel.Location = new System.Drawing.Point(11, 51);
            this.upperWarningLabel.Name = "rla";
            this.upperWarningLabel.Size = new System.Drawing.Size(74, 13);
            this.upperWarningLabel.TabIndex = 3;
            this.upperWarningLabel.Text = "Мин. порог 2";
            //
            // upperWarningLimitEdit
            //
            this.upperWarningLimitEdit.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.upperWarningLimitEdit.Location = new System.Drawing.Point(132, 48);
            this.upperWarningLimitEdit.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.upperWarningLimitEdit.Name = "rlb";
            this.upperWarningLimitEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.upperWarningLimitEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
            this.upperWarningLimitEdit.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.upperWarningLimitEdit.Size = new System.Drawing.Size(75, 20);
            this.upperWarningLimitEdit.TabIndex = 4;
            //
            // upperWarningImageEdit
            //
            this.upperWarningImageEdit.Location = new System.Drawing.Point(214, 48);
            this.upperWarningImageEdit.Name = "rlc";
            this.upperWarningImageEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.upperWarningImageEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            this.upperWarningImageEdit.Properties.DropDownRows = 12;
            this.upperWarningImageEdit.Size = new System.Drawing.Size(153, 20);
            this.upperWarningImageEdit.TabIndex = 5;
            //
            // upperCriticalLabel
            //
            this.upperCriticalLabel.Location = new System.Drawing.Point(11, 27);
            this.upperCriticalLabel.Name = "rld";
            this.upperCriticalLabel.Size = new System.Drawing.Size(66, 13);
            this.upperCriticalLabel.TabIndex = 0;
            this.upperCriticalLabel.Text = "Макс. порог 2";
            //
            // upperCriticalLimitEdit
            //
            this.upperCriticalLimitEdit.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.upperCriticalLimitEdit.Location = new System.Drawing.Point(132, 24);
            this.upperCriticalLimitEdit.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.upperCriticalLimitEdit.Name = "rle";
            this.upperCriticalLimitEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.upperCriticalLimitEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
            this.upperCriticalLimitEdit.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.upperCriticalLimitEdit.Size = new System.Drawing.Size(75, 20);
            this.upperCriticalLimitEdit.TabIndex = 1;
            //
            // upperCriticalImageEdit
            //
            this.upperCriticalImageEdit.Location = new System.Drawing.Point(214, 24);
            this.upperCriticalImageEdit.Name = "rlf";
            this.upperCriticalImageEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.upperCriticalImageEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            this.upperCriticalImageEdit.Properties.DropDownRows = 12;
            this.upperCriticalImageEdit.Size = new System.Drawing.Size(153, 20);
            this.upperCriticalImageEdit.TabIndex = 2;
            //
            // TemperatureMainSettingsUC
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mainPanel);
            this.Name = "TemperatureMainSettingsUC";
            this.Size = new System.Drawing.Size(392, 327);
            this.Load += new System.EventHandler(this.TemperatureMainSettingsUC_Load);
            ((System.ComponentModel.ISupportInitialize)(this.mainPanel)).EndInit();
            this.mainPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.diagramGroup)).EndInit();
            this.diagramGroup.ResumeLayout(false);
            this.diagramGroup.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lowerCriticalLimitEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lowerCriticalImageEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lowerWarningLimitEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lowerWarningImageEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.upperWarningLimitEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.upperWarningImageEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.upperCriticalLimitEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.upperCriticalImageEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.valuesPanel)).EndInit();
            this.valuesPanel.ResumeLayout(false);
            this.valuesPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.minValueEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.maxValueEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.filtrationGroup)).EndInit();
            this.filtrationGroup.ResumeLayout(false);
            this.filtrationGroup.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.filtrationParamsEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.skipBeforeOffEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.skipAfterOnEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.offLowerLimitEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.offUpperLimitEdit.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        private void TemperatureMainSettingsUC_Load(object sender, EventArgs e)
        {

        }

        #region Приватные поля

        /// <summary>
        /// Designer component container; it stays null unless the designer adds components, which
        /// is why Dispose checks it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Панель с основными элементами управления
        /// </summary>
        private PanelControl mainPanel;

        /// <summary>
        /// Надпись "Значение" для поля MinValueVoRP
        /// </summary>
        private LabelControl minValueLabel;

        /// <summary>
        /// Поле ввода и выбора мин. значения ВозО/СтРП
        /// </summary>
        private ValueOrReestrPopupContainer minValueEdit;

        /// <summary>
        /// Поле ввода и выбора макс. значения ВозО/СтРП
        /// </summary>
        private ValueOrReestrPopupContainer maxValueEdit;

        /// <summary>
        /// Надпись "Тип задачи"
        /// </summary>
        private LabelControl maxValueLabel;

        /// <summary>
        /// Надпись "Макс. значение"
        /// </summary>
        private LabelControl valuesHeaderLabel;

        /// <summary>
        /// Группа элементов управления для настройки иконок и порогов
        /// </summary>
        private GroupControl diagramGroup;

        /// <summary>
        /// Надпись "Макс. порог 3"
        /// </summary>
        private LabelControl lowerCriticalLabel;

        /// <summary>
        /// Поле ввода нижнего критического порога
        /// </summary>
        private SpinEdit lowerCriticalLimitEdit;

        /// <summary>
        /// Поле выбора иконки нижнего критического порога
        /// </summary>
        private ImageComboBoxEdit lowerCriticalImageEdit;

        /// <summary>
        /// Надпись "Мин. порог 3"
        /// </summary>
        private LabelControl lowerWarningLabel;

        /// <summary>
        /// Поле ввода нижнего предупредительного порога
        /// </summary>
        private SpinEdit lowerWarningLimitEdit;

        /// <summary>
        /// Поле выбора иконки нижнего предупредительного порога
        /// </summary>
        private ImageComboBoxEdit lowerWarningImageEdit;

        /// <summary>
        /// Надпись "Мин. порог 2"
        /// </summary>
        private LabelControl upperWarningLabel;

        /// <summary>
        /// Поле ввода верхнего предупредительного порога
        /// </summary>
        private SpinEdit upperWarningLimitEdit;

        /// <summary>
        /// Поле выбора иконки верхнего предупредительного порога
        /// </summary>
        private ImageComboBoxEdit upperWarningImageEdit;

        /// <summary>
        /// Надпись "Макс. порог 2"
        /// </summary>
        private LabelControl upperCriticalLabel;

        /// <summary>
        /// Поле ввода верхнего критического порога
        /// </summary>
        private SpinEdit upperCriticalLimitEdit;

        /// <summary>
        /// Поле выбора иконки верхнего критического порога
        /// </summary>
        private ImageComboBoxEdit upperCriticalImageEdit;

        /// <summary>
        /// Панель с полями мин. и макс. значений
        /// </summary>
        private PanelControl valuesPanel;

        /// <summary>
        /// Группа элементов управления для настроек фильтрации
        /// </summary>
        private GroupControl filtrationGroup;

        /// <summary>
        /// Поле выбора параметров фильтрации
        /// </summary>
        private CheckedComboBoxEdit filtrationParamsEdit;

        /// <summary>
        /// Поле ввода задержки отключения
        /// </summary>
        private SpinEdit skipBeforeOffEdit;

        /// <summary>
        /// Поле ввода задержки включения
        /// </summary>
        private SpinEdit skipAfterOnEdit;

        /// <summary>
        /// Надпись "Задержка отключения"
        /// </summary>
        private LabelControl skipBeforeOffLabel;

        /// <summary>
        /// Надпись "Задержка включения"
        /// </summary>
        private LabelControl skipAfterOnLabel;

        /// <summary>
        /// Поле ввода нижнего порога выключения
        /// </summary>
        private SpinEdit offLowerLimitEdit;

        /// <summary>
        /// Поле ввода верхнего порога выключения
        /// </summary>
        private SpinEdit offUpperLimitEdit;

        /// <summary>
        /// Надпись "Выключен после"
        /// </summary>
        private LabelControl offLowerLimitLabel;

        /// <summary>
        /// Надпись "Включен после"
        /// </summary>
        private LabelControl offUpperLimitLabel;

        /// <summary>
        /// Надпись "Фильтрация по параметрам"
        /// </summary>
        private LabelControl filtrationParamsLabel;

        #endregion

        /// <summary>
        /// Sets up the two value fields before the type check, so they are ready even when the
        /// settings passed in are not temperature settings and the method returns early.
        /// </summary>
        public override void RestoreSettings(BasicMainSettings settings)
        {
            minValueEdit.setAGParams(baseShellProvider, CurrGuid, PropType.Expression);
            minValueEdit.setTypeAndLimits(true, null, null);

            maxValueEdit.setAGParams(baseShellProvider, CurrGuid, PropType.Expression);
            maxValueEdit.setTypeAndLimits(true, null, null);

            TemperatureMainSettings Settings = settings as TemperatureMainSettings;
            if (Settings == null)
                return;

            // Builds a comma-separated ParamGuid string with a trailing comma. Saved GUIDs are
            // matched by ParamGuid, and saved base fields by ParamField, then mapped to their
            // ParamGuid. Entries absent from the current data source are dropped. Example: GUIDs
            // [A, X] and fields [F], where X is unknown and F belongs to item B, give "A,B,". An
            // item matched by both lists appears twice.
            var FiltrationExpressionsGuids = "";
            foreach (var filtrationGuid in Settings.FiltrationExpressionGuidList)
            {
                // GetLevelsFiltrationDS is called again for each saved entry, and only its
                // DesignerParamExpression rows can match.
                var selItem = ParamsList.GetLevelsFiltrationDS(baseShellProvider, null).OfType<DesignerParamExpression>().FirstOrDefault(e => e.ParamGuid == filtrationGuid);
                if (selItem != null)
                    FiltrationExpressionsGuids += selItem.ParamGuid + ",";
            }

            foreach (var filtrationField in Settings.FiltrationBaseParamFieldList)
            {
                var selItem = ParamsList.GetLevelsFiltrationDS(baseShellProvider, null).OfType<DesignerParamExpression>().FirstOrDefault(e => e.ParamField == filtrationField);
                if (selItem != null)
                    FiltrationExpressionsGuids += selItem.ParamGuid + ",";
            }
            filtrationParamsEdit.SetEditValue(FiltrationExpressionsGuids);

            offUpperLimitEdit.EditValue = Settings.OffUpperLimit;
            skipBeforeOffEdit.EditValue = Settings.SkipBeforeOff;
            offLowerLimitEdit.EditValue = Settings.OffLowerLimit;
            skipAfterOnEdit.EditValue = Settings.SkipAfterOn;

            // Refresh after each assignment redraws the popup editor with the restored value.
            minValueEdit.EditValue = Settings.MinValueVoRP;
            minValueEdit.Refresh();

            maxValueEdit.EditValue = Settings.MaxValueVoRP;
            maxValueEdit.Refresh();

            // Icon pickers select an entry only when the stored value equals one of the item
            // values, which are the full image keys built in the constructor.
            lowerCriticalLimitEdit.EditValue = Settings.LowerCriticalLimit;
            lowerCriticalImageEdit.EditValue = Settings.LowerCriticalImage;
            lowerWarningLimitEdit.EditValue = Settings.LowerWarningLimit;
            lowerWarningImageEdit.EditValue = Settings.LowerWarningImage;
            upperWarningLimitEdit.EditValue = Settings.UpperWarningLimit;
            upperWarningImageEdit.EditValue = Settings.UpperWarningImage;
            upperCriticalLimitEdit.EditValue = Settings.UpperCriticalLimit;
            upperCriticalImageEdit.EditValue = Settings.UpperCriticalImage;
        }
    }
}
