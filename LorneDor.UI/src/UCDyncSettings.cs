/*
 * Drives a settings page for page size and margins: a preset list, width and height spin edits in
 * centimetres, a pair of orientation radios and four margin spin edits. Choosing a preset or an
 * orientation writes both sizes through ShowSizeValues, which detaches the change handlers so
 * those writes are not taken as manual edits. A manual edit goes through ShowCustomSize to re-pick
 * the matching preset. The margins are data-bound to bs, while the page sizes are copied from and
 * to a ModComSettings object by the GetControlSettings and SetControlSettings handlers. Load fills
 * the preset list and the unit text, so the translatable strings must hold their final values
 * before the control loads.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

using AGInterfaces;
using AGInterfaces.UI;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

namespace LorneDor.UI
{
    public partial class UCDyncSettings : ModuleControl
    {
        #region Поля

        /// <summary>
        /// Read only at Load, where it becomes the lookup's null text, so a change made after Load
        /// is not shown.
        /// </summary>
        [Translatable]
        public string str_Custom = "Пользовательский";
        [Translatable]
        public string str_sm = "см";
        /// <summary>
        /// Each Value holds one preset's sizes in centimetres with X as the longer side, and
        /// because ValueMember is Value, the lookup's EditValue is that PointF.
        /// </summary>
        public LookUpEditItem[] formatComboBoxItems = new[]
        {
            new LookUpEditItem(new PointF(59.4f, 42f), "A4"),
            new LookUpEditItem(new PointF(42f, 29.7f), "A5"),
            new LookUpEditItem(new PointF(29.7f, 21f), "5x10")
        };

        private IContainer components;
        private LookUpEdit luFormat;
        private SpinEdit spPw;
        private SpinEdit spPh;
        private LabelControl luPw;
        private LabelControl luPh;
        private GroupControl floorSizeGroup;
        private GroupControl rotateGroup;
        private CheckEdit rotateCheckEdit;
        private CheckEdit lineCheckEdit;
        private GroupControl groupBox2;
        private SpinEdit vSpinEditMarginLeft;
        private LabelControl vLabelControlMarL;
        private SpinEdit vSpinEditMarginBottom;
        private LabelControl vLabelControlMarB;
        private SpinEdit vSpinEditMarginTop;
        private LabelControl vLabelControlMarT;
        private SpinEdit vSpinEditMarginRight;
        private LabelControl vLabelControlMarR;
        #endregion

        #region Конструктор
        public UCDyncSettings()
        {
            // Sets the initial sizes to 42 × 29.7, the A5 preset with X as width, and attaches
            // every handler, Load included.
            InitializeComponent();
        }
        #endregion

        #region Обработчики событий элементов

        // Выбор формата из списка: перенос размеров с учётом ориентации
        private void luFormat_EditValueChanged(object sender, EventArgs e)
        {
            // The value is null when no preset matches the sizes, and then the current sizes are
            // kept.
            if (luFormat.EditValue == null) return;
            var val = (PointF)luFormat.EditValue;
            // In each preset X is the longer side, so landscape puts X into the width. Example: A4
            // in landscape is 59.4 × 42, in portrait 42 × 59.4.
            if (rotateCheckEdit.Checked)
                ShowSizeValues((decimal) val.X, (decimal) val.Y);
            else
                ShowSizeValues((decimal) val.Y, (decimal) val.X);
        }

        // При смене ориентации меняем местами ширину и высоту
        private void checkEdit_CheckedChanged(object sender, EventArgs e)
        {
            // Orientation is read from the current sizes, and they are swapped only when they
            // disagree with the checked radio. Both radios raise this event, so after the first
            // swap the second call finds matching sizes and does nothing. Example: 42 × 29.7 is
            // not portrait, so checking portrait gives 29.7 × 42.
            var portrait = (decimal) spPw.EditValue <= (decimal) spPh.EditValue;
            if (portrait ? rotateCheckEdit.Checked : lineCheckEdit.Checked)
                ShowSizeValues((decimal) spPh.EditValue, (decimal) spPw.EditValue);
        }

        // При изменении значения полей, задаём индекс происходящего формата
        private void spPw_EditValueChanging(object sender, ChangingEventArgs e)
        {
            // During EditValueChanging the spin edit still holds its old value, so the new width
            // is taken from the event arguments.
            ShowCustomSize(Convert.ToDecimal(e.NewValue, CultureInfo.InvariantCulture), (decimal) spPh.EditValue);
        }

        /// <summary>
        /// Mirrors the width handler: the old width is read from its control and the new height
        /// from the event arguments.
        /// </summary>
        private void spPh_EditValueChanging(object sender, ChangingEventArgs e)
        {
            ShowCustomSize((decimal) spPw.EditValue, Convert.ToDecimal(e.NewValue, CultureInfo.InvariantCulture));
        }

        #endregion

        #region Взаимодействие с внешней частью класса

        // Отображение параметров размера страницы
        private void ShowSizeValues(decimal w, decimal h)
        {
            // Handlers are detached while both sizes are set, so a preset or orientation change is
            // not treated as a manual edit that would switch the format back to custom.
            spPw.EditValueChanging -= spPw_EditValueChanging;
            spPh.EditValueChanging -= spPh_EditValueChanging;
            spPw.EditValue = w;
            spPh.EditValue = h;
            // Reattaching here means the next manual edit is again routed through ShowCustomSize.
            spPw.EditValueChanging += spPw_EditValueChanging;
            spPh.EditValueChanging += spPh_EditValueChanging;
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// The margin spin edits are bound, with formatting on, to the LeftMargin, BottomMargin,
        /// TopMargin and RightMargin members of bs. Width and height have no binding and are copied
        /// by the settings handlers instead. Width and height are limited to 10–100 and each margin
        /// to at most 5.
        /// </summary>
        private void InitializeComponent()
        {
            luFormat = new DevExpress.XtraEditors.LookUpEdit();
            spPw = new DevExpress.XtraEditors.SpinEdit();
            spPh = new DevExpress.XtraEditors.SpinEdit();
            luPw = new DevExpress.XtraEditors.LabelControl();
            luPh = new DevExpress.XtraEditors.LabelControl();
            floorSizeGroup = new DevExpress.XtraEditors.GroupControl();
            rotateGroup = new DevExpress.XtraEditors.GroupControl();
            rotateCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            lineCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            groupBox2 = new DevExpress.XtraEditors.GroupControl();
            vSpinEditMarginLeft = new DevExpress.XtraEditors.SpinEdit();
            vLabelControlMarL = new DevExpress.XtraEditors.LabelControl();
            vSpinEditMarginBottom = new DevExpress.XtraEditors.SpinEdit();
            vLabelControlMarB = new DevExpress.XtraEditors.LabelControl();
            vSpinEditMarginTop = new DevExpress.XtraEditors.SpinEdit();
            vLabelControlMarT = new DevExpress.XtraEditors.LabelControl();
            vSpinEditMarginRight = new DevExpress.XtraEditors.SpinEdit();
            vLabelControlMarR = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(bs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(luFormat.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(spPw.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(spPh.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(floorSizeGroup)).BeginInit();
            floorSizeGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(rotateGroup)).BeginInit();
            rotateGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(rotateCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lineCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(groupBox2)).BeginInit();
            groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(vSpinEditMarginRight.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(vSpinEditMarginTop.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(vSpinEditMarginBottom.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(vSpinEditMarginLeft.Properties)).BeginInit();
            SuspendLayout();
            // 
            // luFormat
            // 
            luFormat.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            luFormat.Location = new System.Drawing.Point(10, 29);
            luFormat.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            luFormat.Name = "luFormat";
            luFormat.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            luFormat.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] { new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Label", "Размер страницы") });
            luFormat.Properties.DisplayMember = "Label";
            luFormat.Properties.NullText = "";
            luFormat.Properties.ValueMember = "Value";
            luFormat.Size = new System.Drawing.Size(278, 20);
            luFormat.TabIndex = 0;
            luFormat.EditValueChanged += new System.EventHandler(luFormat_EditValueChanged);
            // 
            // spPw
            // 
            spPw.EditValue = new decimal(new int[] { 42, 0, 0, 0 });
            spPw.Location = new System.Drawing.Point(62, 53);
            spPw.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            spPw.Name = "spPw";
            spPw.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            spPw.Properties.DisplayFormat.FormatString = "0.##";
            spPw.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            spPw.Properties.Mask.EditMask = "[1-5]?[0-9]";
            spPw.Properties.MaxValue = new decimal(new int[] { 100, 0, 0, 0 });
            spPw.Properties.MinValue = new decimal(new int[] { 10, 0, 0, 0 });
            spPw.Size = new System.Drawing.Size(72, 20);
            spPw.TabIndex = 2;
            spPw.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(spPw_EditValueChanging);
            // 
            // spPh
            // 
            spPh.EditValue = new decimal(new int[] { 297, 0, 0, 65536 });
            spPh.Location = new System.Drawing.Point(62, 77);
            spPh.Margin = new System.Windows.Forms.Padding(0);
            spPh.Name = "spPh";
            spPh.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            spPh.Properties.DisplayFormat.FormatString = "0.##";
            spPh.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            spPh.Properties.Mask.EditMask = "[1-5]?[0-9]";
            spPh.Properties.MaxValue = new decimal(new int[] { 100, 0, 0, 0 });
            spPh.Properties.MinValue = new decimal(new int[] { 10, 0, 0, 0 });
            spPh.Size = new System.Drawing.Size(72, 20);
            spPh.TabIndex = 4;
            spPh.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(spPh_EditValueChanging);
            // 
            // luPw
            // 
            luPw.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            luPw.Location = new System.Drawing.Point(10, 53);
            luPw.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            luPw.Name = "luPw";
            luPw.Size = new System.Drawing.Size(52, 20);
            luPw.TabIndex = 1;
            luPw.Text = "Ширина,";
            // 
            // luPh
            // 
            luPh.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            luPh.Location = new System.Drawing.Point(10, 77);
            luPh.Margin = new System.Windows.Forms.Padding(0);
            luPh.Name = "luPh";
            luPh.Size = new System.Drawing.Size(52, 20);
            luPh.TabIndex = 3;
            luPh.Text = "Высота,";
            // 
            // floorSizeGroup
            // 
            floorSizeGroup.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            floorSizeGroup.Controls.Add(spPh);
            floorSizeGroup.Controls.Add(luPh);
            floorSizeGroup.Controls.Add(spPw);
            floorSizeGroup.Controls.Add(luPw);
            floorSizeGroup.Controls.Add(luFormat);
            floorSizeGroup.Location = new System.Drawing.Point(0, 0);
            floorSizeGroup.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
            floorSizeGroup.Name = "floorSizeGroup";
            floorSizeGroup.Padding = new System.Windows.Forms.Padding(8);
            floorSizeGroup.Size = new System.Drawing.Size(298, 107);
            floorSizeGroup.TabIndex = 0;
            floorSizeGroup.Text = "Файл";
            // 
            // rotateGroup
            // 
            rotateGroup.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            rotateGroup.Controls.Add(rotateCheckEdit);
            rotateGroup.Controls.Add(lineCheckEdit);
            rotateGroup.Location = new System.Drawing.Point(0, 115);
            rotateGroup.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
            rotateGroup.Name = "groupBox2";
            rotateGroup.Padding = new System.Windows.Forms.Padding(8);
            rotateGroup.Size = new System.Drawing.Size(298, 81);
            rotateGroup.TabIndex = 1;
            rotateGroup.Text = "Ориентация";
            // 
            // rotateCheckEdit
            // 
            rotateCheckEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            rotateCheckEdit.Location = new System.Drawing.Point(10, 52);
            rotateCheckEdit.Margin = new System.Windows.Forms.Padding(0);
            rotateCheckEdit.Name = "rotateCheckEdit";
            rotateCheckEdit.Properties.Caption = "Альбомная";
            rotateCheckEdit.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            rotateCheckEdit.Properties.RadioGroupIndex = 0;
            rotateCheckEdit.Size = new System.Drawing.Size(278, 19);
            rotateCheckEdit.TabIndex = 1;
            rotateCheckEdit.TabStop = false;
            rotateCheckEdit.CheckedChanged += new System.EventHandler(checkEdit_CheckedChanged);
            // 
            // lineCheckEdit
            // 
            lineCheckEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            lineCheckEdit.Location = new System.Drawing.Point(10, 29);
            lineCheckEdit.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            lineCheckEdit.Name = "lineCheckEdit";
            lineCheckEdit.Properties.Caption = "Книжная";
            lineCheckEdit.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            lineCheckEdit.Properties.RadioGroupIndex = 0;
            lineCheckEdit.Size = new System.Drawing.Size(278, 19);
            lineCheckEdit.TabIndex = 0;
            lineCheckEdit.TabStop = false;
            lineCheckEdit.CheckedChanged += new System.EventHandler(checkEdit_CheckedChanged);
            // 
            // groupBox2
            // 
            groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            groupBox2.Controls.Add(vSpinEditMarginRight);
            groupBox2.Controls.Add(vLabelControlMarR);
            groupBox2.Controls.Add(vSpinEditMarginTop);
            groupBox2.Controls.Add(vLabelControlMarT);
            groupBox2.Controls.Add(vSpinEditMarginBottom);
            groupBox2.Controls.Add(vLabelControlMarB);
            groupBox2.Controls.Add(vSpinEditMarginLeft);
            groupBox2.Controls.Add(vLabelControlMarL);
            groupBox2.Location = new System.Drawing.Point(0, 204);
            groupBox2.Margin = new System.Windows.Forms.Padding(0);
            groupBox2.Name = "groupBox2";
            groupBox2.Padding = new System.Windows.Forms.Padding(8);
            groupBox2.Size = new System.Drawing.Size(298, 83);
            groupBox2.TabIndex = 2;
            groupBox2.Text = "Поля (см)";
            // 
            // vSpinEditMarginLeft
            // 
            vSpinEditMarginLeft.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", bs, "LeftMargin", true));
            vSpinEditMarginLeft.EditValue = new decimal(new int[] { 1, 0, 0, 0 });
            vSpinEditMarginLeft.Location = new System.Drawing.Point(62, 29);
            vSpinEditMarginLeft.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            vSpinEditMarginLeft.Name = "vSpinEditMarginLeft";
            vSpinEditMarginLeft.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            vSpinEditMarginLeft.Properties.DisplayFormat.FormatString = "0.##";
            vSpinEditMarginLeft.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            vSpinEditMarginLeft.Properties.Mask.EditMask = "[1-5]?[0-9]";
            vSpinEditMarginLeft.Properties.MaxValue = new decimal(new int[] { 5, 0, 0, 0 });
            vSpinEditMarginLeft.Size = new System.Drawing.Size(72, 20);
            vSpinEditMarginLeft.TabIndex = 1;
            // 
            // vLabelControlMarL
            // 
            vLabelControlMarL.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            vLabelControlMarL.Location = new System.Drawing.Point(10, 29);
            vLabelControlMarL.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            vLabelControlMarL.Name = "vLabelControlMarL";
            vLabelControlMarL.Size = new System.Drawing.Size(52, 20);
            vLabelControlMarL.TabIndex = 0;
            vLabelControlMarL.Text = "Левое,";
            //
            // vSpinEditMarginBottom
            // 
            vSpinEditMarginBottom.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", bs, "BottomMargin", true));
            vSpinEditMarginBottom.EditValue = new decimal(new int[] { 1, 0, 0, 0 });
            vSpinEditMarginBottom.Location = new System.Drawing.Point(62, 53);
            vSpinEditMarginBottom.Margin = new System.Windows.Forms.Padding(0);
            vSpinEditMarginBottom.Name = "vSpinEditMarginBottom";
            vSpinEditMarginBottom.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            vSpinEditMarginBottom.Properties.DisplayFormat.FormatString = "0.##";
            vSpinEditMarginBottom.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            vSpinEditMarginBottom.Properties.Mask.EditMask = "[1-5]?[0-9]";
            vSpinEditMarginBottom.Properties.MaxValue = new decimal(new int[] { 5, 0, 0, 0 });
            vSpinEditMarginBottom.Size = new System.Drawing.Size(72, 20);
            vSpinEditMarginBottom.TabIndex = 3;
            // 
            // vLabelControlMarB
            // 
            vLabelControlMarB.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            vLabelControlMarB.Location = new System.Drawing.Point(10, 53);
            vLabelControlMarB.Margin = new System.Windows.Forms.Padding(0);
            vLabelControlMarB.Name = "vLabelControlMarB";
            vLabelControlMarB.Size = new System.Drawing.Size(52, 20);
            vLabelControlMarB.TabIndex = 2;
            vLabelControlMarB.Text = "Нижнее,";
            // 
            // vSpinEditMarginTop
            // 
            vSpinEditMarginTop.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", bs, "TopMargin", true));
            vSpinEditMarginTop.EditValue = new decimal(new int[] { 1, 0, 0, 0 });
            vSpinEditMarginTop.Location = new System.Drawing.Point(202, 29);
            vSpinEditMarginTop.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            vSpinEditMarginTop.Name = "vSpinEditMarginTop";
            vSpinEditMarginTop.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            vSpinEditMarginTop.Properties.DisplayFormat.FormatString = "0.##";
            vSpinEditMarginTop.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            vSpinEditMarginTop.Properties.Mask.EditMask = "[1-5]?[0-9]";
            vSpinEditMarginTop.Properties.MaxValue = new decimal(new int[] { 5, 0, 0, 0 });
            vSpinEditMarginTop.Size = new System.Drawing.Size(72, 20);
            vSpinEditMarginTop.TabIndex = 5;
            // 
            // vLabelControlMarT
            // 
            vLabelControlMarT.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            vLabelControlMarT.Location = new System.Drawing.Point(150, 29);
            vLabelControlMarT.Margin = new System.Windows.Forms.Padding(16, 0, 0, 4);
            vLabelControlMarT.Name = "vLabelControlMarT";
            vLabelControlMarT.Size = new System.Drawing.Size(52, 20);
            vLabelControlMarT.TabIndex = 4;
            vLabelControlMarT.Text = "Верхнее,";
            // 
            // vSpinEditMarginRight
            // 
            vSpinEditMarginRight.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", bs, "RightMargin", true));
            vSpinEditMarginRight.EditValue = new decimal(new int[] { 1, 0, 0, 0 });
            vSpinEditMarginRight.Location = new System.Drawing.Point(202, 53);
            vSpinEditMarginRight.Margin = new System.Windows.Forms.Padding(0);
            vSpinEditMarginRight.Name = "vSpinEditMarginRight";
            vSpinEditMarginRight.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            vSpinEditMarginRight.Properties.DisplayFormat.FormatString = "0.##";
            vSpinEditMarginRight.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            vSpinEditMarginRight.Properties.Mask.EditMask = "[1-5]?[0-9]";
            vSpinEditMarginRight.Properties.MaxValue = new decimal(new int[] { 5, 0, 0, 0 });
            vSpinEditMarginRight.Size = new System.Drawing.Size(72, 20);
            vSpinEditMarginRight.TabIndex = 7;
            // 
            // vLabelControlMarR
            // 
            vLabelControlMarR.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            vLabelControlMarR.Location = new System.Drawing.Point(150, 53);
            vLabelControlMarR.Margin = new System.Windows.Forms.Padding(16, 0, 0, 0);
            vLabelControlMarR.Name = "vLabelControlMarR";
            vLabelControlMarR.Size = new System.Drawing.Size(52, 20);
            vLabelControlMarR.TabIndex = 6;
            vLabelControlMarR.Text = "Правое,";
            // 
            // UCDyncSettings
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(groupBox2);
            Controls.Add(rotateGroup);
            Controls.Add(floorSizeGroup);
            Name = "UCDyncSettings";
            SettingsGroupIndex = 1;
            Size = new System.Drawing.Size(298, 319);
            Text = "Динамические";

            SetControlSettings += UCDyncSettings_SetControlSettings;
            GetControlSettings += UCDyncSettings_GetControlSettings;
            Load += UCDyncSettings_Load;

            ((System.ComponentModel.ISupportInitialize)(bs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(luFormat.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(spPw.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(spPh.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(floorSizeGroup)).EndInit();
            floorSizeGroup.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(rotateGroup)).EndInit();
            rotateGroup.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(rotateCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lineCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(groupBox2)).EndInit();
            groupBox2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(vSpinEditMarginRight.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(vSpinEditMarginTop.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(vSpinEditMarginBottom.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(vSpinEditMarginLeft.Properties)).EndInit();
            ResumeLayout(false);

        }

        #region Вызов методов доступа к свойствам ModSettings
        private void UCDyncSettings_Load(object sender, EventArgs e)
        {
            // NullText is shown whenever the sizes match no preset.
            luFormat.Properties.NullText = str_Custom;

            // Заполняем выпадающий список форматов страницы
            luFormat.Properties.DataSource = formatComboBoxItems;
            // All presets are listed without scrolling.
            luFormat.Properties.DropDownRows = formatComboBoxItems.Length;

            // The unit is appended at Load, so the format strings use the value str_sm holds at
            // that point.
            spPw.Properties.DisplayFormat.FormatString = "0.##" + " " + str_sm;
            spPh.Properties.DisplayFormat.FormatString = "0.##" + " " + str_sm;
            vSpinEditMarginLeft.Properties.DisplayFormat.FormatString = "0.##" + " " + str_sm;
            vSpinEditMarginBottom.Properties.DisplayFormat.FormatString = "0.##" + " " + str_sm;
            vSpinEditMarginTop.Properties.DisplayFormat.FormatString = "0.##" + " " + str_sm;
            vSpinEditMarginRight.Properties.DisplayFormat.FormatString = "0.##" + " " + str_sm;
            // Picks the preset that matches the initial sizes, or the custom text if none does.
            ShowCustomSize((decimal) spPw.EditValue, (decimal) spPh.EditValue);
        }

        /// <summary>
        /// Copies the stored page width and height into the spin edits, and unlike ShowSizeValues
        /// it leaves the EditValueChanging handlers attached while doing so.
        /// </summary>
        private void UCDyncSettings_GetControlSettings(object sender, ControlSettingsEventArgs e)
        {
            // The cast is not checked, so a settings object of another type throws on the next
            // line.
            var s = e.SettingsObject as ModComSettings;
            spPw.EditValue = (decimal) s.PageWidth;
            spPh.EditValue = (decimal) s.PageHeight;
        }

        private void UCDyncSettings_SetControlSettings(object sender, ControlSettingsEventArgs e)
        {
            var s = e.SettingsObject as ModComSettings;
            // Writes the shown sizes back as floats, so a value such as 29.7 is stored with float
            // precision rather than as an exact decimal.
            s.PageWidth = Convert.ToSingle(spPw.EditValue, CultureInfo.InvariantCulture);
            s.PageHeight = Convert.ToSingle(spPh.EditValue, CultureInfo.InvariantCulture);
        }
        #endregion
    }
}
