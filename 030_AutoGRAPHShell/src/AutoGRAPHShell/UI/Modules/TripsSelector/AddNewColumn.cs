/*
 * A dialog for adding or editing a measurement column in a banded grid: the user picks a band,
 * enters a parameter either by name or by alias in angle brackets, and chooses how cell values are
 * stored, how totals are computed and how many rows to use. The caller builds it with a band list,
 * may preset _addValueType, _totalValueType and the other properties, and shows it. After it
 * closes, the caller checks IsOK and reads the same properties back. The value-type enums map
 * one-to-one onto combo indices, so the string arrays must stay in enum order.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using AGInterfaces;
using DevExpress.XtraGrid.Views.BandedGrid;

namespace AutoGRAPHShell.UI.Modules.TripsSelector
{
    public class AddNewColumn : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Translatable string
        /// </summary>
        [Translatable]
        public string str_AddColumn = "ADD A NEW MEASUREMENT COLUMN";

        /// <summary>
        /// Translatable string
        /// </summary>
        [Translatable]
        public string str_EditColumn = "EDIT COLUMN";

        /// <summary>
        /// Translatable string
        /// </summary>
        [Translatable]
        public string str_Add = "ADD";

        /// <summary>
        /// Translatable string
        /// </summary>
        [Translatable]
        public string str_Save = "SAVE";

        /// <summary>
        /// Translatable string
        /// </summary>
        [Translatable]
        public string str_ParameterNameCannotBeEmpty = "The parameter name cannot be empty!";

        /// <summary>
        /// Возможные варианты хранения значений в стобце
        /// </summary>
        [Translatable]
        public  string[] arr_AddValueType = { "SINGLE", "ARRAY", "FIRST", "LAST" };

        /// <summary>
        /// Translatable string
        /// </summary>
        [Translatable]
        public  string[] arr_TotalValueType = { "SUM", "MIN", "MAX", "DIFFERENCE", "AVERAGE", "FIRST", "LAST" };

        /// <summary>
        /// создать колонку измерения в грайиде
        /// </summary>
        public bool IsOK;
        /// <summary>
        /// тип значений в ячейках гридов (one, array, difference etc)
        /// Введен ли он конкретно для этой колонки
        /// </summary>
        public AGInterfaces.AddValueType _addValueType;
        /// <summary>
        /// Как суммировать иттоговые значения в колонке гоида
        /// </summary>
        public AGInterfaces.TotalValueType _totalValueType;

        /// <summary>
        /// режим создания или редактирования
        /// </summary>
        private readonly FormType _formType;

        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraEditors.SimpleButton btnOk;
        private DevExpress.XtraEditors.DXErrorProvider.DXValidationProvider dxValidationProvider;
        private DevExpress.XtraEditors.GroupControl grpBand;
        private DevExpress.XtraEditors.GroupControl grpParameter;
        private DevExpress.XtraEditors.ComboBoxEdit cmbBand;
        private DevExpress.XtraEditors.CheckEdit chkByAlias;
        private DevExpress.XtraEditors.CheckEdit chkByName;
        private DevExpress.XtraEditors.LabelControl lblBand;
        private DevExpress.XtraEditors.TextEdit txtParameter;
        private DevExpress.XtraEditors.SpinEdit spinRowCount;
        private DevExpress.XtraEditors.LabelControl lblRowCount;
        private DevExpress.XtraEditors.ComboBoxEdit cmbTotalValueType;
        private DevExpress.XtraEditors.ComboBoxEdit cmbAddValueType;
        private DevExpress.XtraEditors.LabelControl lblParameter;
        private DevExpress.XtraEditors.LabelControl lblTotalValueType;
        private DevExpress.XtraEditors.LabelControl lblAddValueType;

        public AddNewColumn()
        {
            InitializeComponent();
        }


        /// <summary>
        /// Add mode; the band list is copied into the combo, so cmbBand items are GridBand objects.
        /// </summary>
        public AddNewColumn(List<GridBand> bands)
        {
            InitializeComponent();

            _formType = FormType.ft_Add;

            cmbBand.Properties.Items.AddRange(bands);
        }

        /// <summary>
        /// Edit mode; columnText is set while the name radio is still checked, so the box shows the
        /// text without brackets until the caller sets byAlias.
        /// </summary>
        public AddNewColumn(string _ColumnText, List<GridBand> bands)
        {
            InitializeComponent();

            // On null or empty text the constructor returns before setting edit mode or filling
            // the band list, leaving an empty band combo.
            if (String.IsNullOrEmpty(_ColumnText)) return;

            columnText = _ColumnText;

            _formType = FormType.ft_Edit;

            cmbBand.Properties.Items.AddRange(bands);
        }

        /// <summary>
        /// Items must be added before SelectedIndex is set. Applying the public fields here lets a
        /// caller preset them before Load, when the combos were still empty.
        /// </summary>
        private void AddNewColumn_Load(object sender, EventArgs eventArgs)
        {
            CurrentFormType = _formType;

            cmbAddValueType.Properties.Items.AddRange(arr_AddValueType);
            cmbAddValueType.Properties.DropDownRows = arr_AddValueType.Length;
            cmbAddValueType.SelectedIndex = 0;
            addValueType = _addValueType;

            cmbTotalValueType.Properties.Items.AddRange(arr_TotalValueType);
            cmbTotalValueType.Properties.DropDownRows = arr_TotalValueType.Length;
            cmbTotalValueType.SelectedIndex = 0;
            totalValueType = _totalValueType;
        }

        /// <summary>
        /// Returns null both when nothing is selected and when the selected item is not a GridBand,
        /// such as typed text.
        /// </summary>
        public GridBand SelectedBand
        {
            get
            {
                if (cmbBand.SelectedItem != null)
                {
                    return cmbBand.SelectedItem as GridBand;
                }
                else
                {
                    return null;
                }
            }
            set
            {
                cmbBand.SelectedItem = value;
            }
        }

        public string bandText
        {
            get
            {
                return cmbBand.Text;
            }
        }

        /// <summary>
        /// The setter writes both radios so exactly one stays checked, and each change runs
        /// chkMode_CheckedChanged to reformat the text.
        /// </summary>
        public bool byAlias
        {
            get
            {
                return chkByAlias.Checked;
            }
            set
            {
                chkByAlias.Checked = value;
                chkByName.Checked = !value;
            }
        }

        /// <summary>
        /// Параметр, по которому происходит поиск поля в документе, должен быть обязательно
        /// заключен в треугольные скобки (< >)
        /// </summary>
        public string columnText
        {
            // In alias mode the brackets are added on read, so "Fuel" reads as "<Fuel>" and an
            // empty box reads as "<>".
            get
            {
                string s = txtParameter.Text;

                if (byAlias)
                {
                    if(!s.StartsWith("<"))
                    {
                        s = "<" + s;
                    }

                    if(!(s.EndsWith(">")))
                    {
                        s += ">";
                    }
                }

                return s;
            }
            set
            {
                string s = value;

                // Text from the first "0x" onward is cut off, but only when "0x" is not at index
                // 0, e.g. "<Fuel>0x12" gives "<Fuel>".
                int j = s.IndexOf("0x");
                if (j > 0)
                {
                    s = s.Remove(j);
                }

                if (byAlias)
                {
                    if(!s.StartsWith("<"))
                    {
                        s = "<" + s;
                    }

                    if(!(s.EndsWith(">")))
                    {
                        s += ">";
                    }
                }
                else
                {
                    // In name mode the leading "<" and everything from the first ">" are dropped,
                    // so "<Fuel>" becomes "Fuel", and "<A>B" becomes "A".
                    if (s.StartsWith("<"))
                    {
                        s = s.Remove(0, 1);
                    }

                    if (s.IndexOf(">") != -1)
                    {
                        s = s.Remove(s.IndexOf(">"));
                    }
                }

                txtParameter.Text = s;
            }
        }

        /// <summary>
        /// Как складывать значения строк в этой колонке
        /// </summary>
        public AGInterfaces.AddValueType addValueType
        {
            get
            {
                // The cast relies on arr_AddValueType order matching AddValueType. With no
                // selection, the index -1 is cast as is.
                return (AddValueType)cmbAddValueType.SelectedIndex;
            }
            set
            {
                // Storing the field too keeps the value for Load to reapply if the combo has no
                // items yet.
                cmbAddValueType.SelectedIndex = (int)value;
                _addValueType = value;
            }
        }

        /// <summary>
        /// Как суммировать значения в этой колонке гроида
        /// </summary>
        public AGInterfaces.TotalValueType totalValueType
        {
            get
            {
                // The total combo is hidden in the designer, so this returns whatever Load or the
                // caller selected.
                return (TotalValueType)cmbTotalValueType.SelectedIndex;
            }
            set
            {
                cmbTotalValueType.SelectedIndex = (int)value;
                _totalValueType = value;
            }
        }

        public sealed override string Text
        {
            get
            {
                return base.Text;
            }
            set
            {
                base.Text = value;
            }
        }

        public int rowCount
        {
            get
            {
                // EditValue holds a boxed decimal, so it is unboxed as decimal before the int
                // conversion. The spin edit limits it to whole values 1 to 5.
                return (int)(decimal)spinRowCount.EditValue;
            }
            set
            {
                spinRowCount.EditValue = value;
            }
        }

        /// <summary>
        /// Тип текущей формы
        /// </summary>
        private FormType CurrentFormType
        {
            // Set only: it picks the OK caption and window title for add or edit mode.
            set
            {
                btnOk.Text = value == FormType.ft_Add ? str_Add : str_Save;
                Text = value == FormType.ft_Add ? str_AddColumn : str_EditColumn;
            }
        }

        /// <summary>
        /// On an empty parameter the form stays open with an error on the text box. Only this path
        /// sets IsOK, so Cancel or closing the window leaves it false.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(columnText))
            {               
                txtParameter.ErrorText = str_ParameterNameCannotBeEmpty;
                return;
            }

            IsOK = true;

            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Both radios fire this, so switching modes runs the current text through the columnText
        /// setter, adding or removing the brackets.
        /// </summary>
        private void chkMode_CheckedChanged(object sender, EventArgs e)
        {
            columnText = txtParameter.Text;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Captions are left empty for the translatable strings. btnOk has no DialogResult, so
        /// Enter goes through btnOk_Click validation, while btnCancel returns Cancel.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.btnOk = new DevExpress.XtraEditors.SimpleButton();
            this.dxValidationProvider = new DevExpress.XtraEditors.DXErrorProvider.DXValidationProvider();
            this.grpBand = new DevExpress.XtraEditors.GroupControl();
            this.lblBand = new DevExpress.XtraEditors.LabelControl();
            this.cmbBand = new DevExpress.XtraEditors.ComboBoxEdit();
            this.grpParameter = new DevExpress.XtraEditors.GroupControl();
            this.lblTotalValueType = new DevExpress.XtraEditors.LabelControl();
            this.lblAddValueType = new DevExpress.XtraEditors.LabelControl();
            this.cmbTotalValueType = new DevExpress.XtraEditors.ComboBoxEdit();
            this.cmbAddValueType = new DevExpress.XtraEditors.ComboBoxEdit();
            this.lblParameter = new DevExpress.XtraEditors.LabelControl();
            this.spinRowCount = new DevExpress.XtraEditors.SpinEdit();
            this.lblRowCount = new DevExpress.XtraEditors.LabelControl();
            this.txtParameter = new DevExpress.XtraEditors.TextEdit();
            this.chkByAlias = new DevExpress.XtraEditors.CheckEdit();
            this.chkByName = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.dxValidationProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpBand)).BeginInit();
            this.grpBand.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbBand.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpParameter)).BeginInit();
            this.grpParameter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbTotalValueType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbAddValueType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinRowCount.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtParameter.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkByAlias.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkByName.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(223, 185);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOk
            // 
            this.btnOk.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnOk.Location = new System.Drawing.Point(120, 185);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 2;
            this.btnOk.Text = "";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // dxValidationProvider
            // 
            this.dxValidationProvider.ValidationMode = DevExpress.XtraEditors.DXErrorProvider.ValidationMode.Auto;
            // 
            // grpBand
            // 
            this.grpBand.Controls.Add(this.lblBand);
            this.grpBand.Controls.Add(this.cmbBand);
            this.grpBand.Dock = System.Windows.Forms.DockStyle.Top;
            this.grpBand.Location = new System.Drawing.Point(0, 0);
            this.grpBand.Name = "grpBand";
            this.grpBand.Size = new System.Drawing.Size(417, 50);
            this.grpBand.TabIndex = 0;
            this.grpBand.Text = "";
            // 
            // lblBand
            // 
            this.lblBand.Location = new System.Drawing.Point(12, 27);
            this.lblBand.Name = "lblBand";
            this.lblBand.Size = new System.Drawing.Size(57, 13);
            this.lblBand.TabIndex = 26;
            this.lblBand.Text = "";
            // 
            // cmbBand
            // 
            this.cmbBand.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.cmbBand.Location = new System.Drawing.Point(110, 24);
            this.cmbBand.Name = "cmbBand";
            this.cmbBand.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbBand.Size = new System.Drawing.Size(295, 20);
            this.cmbBand.TabIndex = 0;
            // 
            // grpParameter
            // 
            this.grpParameter.Controls.Add(this.lblTotalValueType);
            this.grpParameter.Controls.Add(this.lblAddValueType);
            this.grpParameter.Controls.Add(this.cmbTotalValueType);
            this.grpParameter.Controls.Add(this.cmbAddValueType);
            this.grpParameter.Controls.Add(this.lblParameter);
            this.grpParameter.Controls.Add(this.spinRowCount);
            this.grpParameter.Controls.Add(this.lblRowCount);
            this.grpParameter.Controls.Add(this.txtParameter);
            this.grpParameter.Controls.Add(this.chkByAlias);
            this.grpParameter.Controls.Add(this.chkByName);
            this.grpParameter.Dock = System.Windows.Forms.DockStyle.Top;
            this.grpParameter.Location = new System.Drawing.Point(0, 50);
            this.grpParameter.Name = "grpParameter";
            this.grpParameter.Size = new System.Drawing.Size(417, 129);
            this.grpParameter.TabIndex = 1;
            this.grpParameter.Text = "";
            // 
            // lblTotalValueType
            // 
            this.lblTotalValueType.Location = new System.Drawing.Point(12, 136);
            this.lblTotalValueType.Name = "lblTotalValueType";
            this.lblTotalValueType.Size = new System.Drawing.Size(57, 13);
            this.lblTotalValueType.TabIndex = 33;
            this.lblTotalValueType.Text = "";
            this.lblTotalValueType.Visible = false;
            // 
            // lblAddValueType
            // 
            this.lblAddValueType.Location = new System.Drawing.Point(12, 78);
            this.lblAddValueType.Name = "lblAddValueType";
            this.lblAddValueType.Size = new System.Drawing.Size(83, 13);
            this.lblAddValueType.TabIndex = 32;
            this.lblAddValueType.Text = "";
            // 
            // cmbTotalValueType
            // 
            this.cmbTotalValueType.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.cmbTotalValueType.Location = new System.Drawing.Point(146, 133);
            this.cmbTotalValueType.Name = "cmbTotalValueType";
            this.cmbTotalValueType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbTotalValueType.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cmbTotalValueType.Size = new System.Drawing.Size(259, 20);
            this.cmbTotalValueType.TabIndex = 4;
            this.cmbTotalValueType.Visible = false;
            // 
            // cmbAddValueType
            // 
            this.cmbAddValueType.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.cmbAddValueType.Location = new System.Drawing.Point(146, 75);
            this.cmbAddValueType.Name = "cmbAddValueType";
            this.cmbAddValueType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbAddValueType.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cmbAddValueType.Size = new System.Drawing.Size(259, 20);
            this.cmbAddValueType.TabIndex = 3;
            // 
            // lblParameter
            // 
            this.lblParameter.Location = new System.Drawing.Point(12, 52);
            this.lblParameter.Name = "lblParameter";
            this.lblParameter.Size = new System.Drawing.Size(120, 13);
            this.lblParameter.TabIndex = 29;
            this.lblParameter.Text = "";
            // 
            // spinRowCount
            // 
            this.spinRowCount.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.spinRowCount.Location = new System.Drawing.Point(146, 101);
            this.spinRowCount.Name = "spinRowCount";
            this.spinRowCount.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.spinRowCount.Properties.IsFloatValue = false;
            this.spinRowCount.Properties.Mask.EditMask = "";
            this.spinRowCount.Properties.MaxValue = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.spinRowCount.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.spinRowCount.Size = new System.Drawing.Size(42, 20);
            this.spinRowCount.TabIndex = 5;
            // 
            // lblRowCount
            // 
            this.lblRowCount.Location = new System.Drawing.Point(12, 104);
            this.lblRowCount.Name = "lblRowCount";
            this.lblRowCount.Size = new System.Drawing.Size(60, 13);
            this.lblRowCount.TabIndex = 27;
            this.lblRowCount.Text = "";
            // 
            // txtParameter
            // 
            this.txtParameter.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.txtParameter.Location = new System.Drawing.Point(146, 49);
            this.txtParameter.Name = "txtParameter";
            this.txtParameter.Size = new System.Drawing.Size(259, 20);
            this.txtParameter.TabIndex = 2;
            // 
            // chkByAlias
            // 
            this.chkByAlias.Location = new System.Drawing.Point(162, 24);
            this.chkByAlias.Name = "chkByAlias";
            this.chkByAlias.Properties.Caption = "";
            this.chkByAlias.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.chkByAlias.Properties.RadioGroupIndex = 0;
            this.chkByAlias.Size = new System.Drawing.Size(144, 19);
            this.chkByAlias.TabIndex = 1;
            this.chkByAlias.TabStop = false;
            this.chkByAlias.CheckedChanged += new System.EventHandler(this.chkMode_CheckedChanged);
            // 
            // chkByName
            // 
            this.chkByName.EditValue = true;
            this.chkByName.Location = new System.Drawing.Point(12, 24);
            this.chkByName.Name = "chkByName";
            this.chkByName.Properties.Caption = "";
            this.chkByName.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.chkByName.Properties.RadioGroupIndex = 0;
            this.chkByName.Size = new System.Drawing.Size(144, 19);
            this.chkByName.TabIndex = 0;
            this.chkByName.CheckedChanged += new System.EventHandler(this.chkMode_CheckedChanged);
            // 
            // AddNewColumn
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(417, 215);
            this.Controls.Add(this.grpParameter);
            this.Controls.Add(this.grpBand);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.Name = "AddNewColumn";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.AddNewColumn_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dxValidationProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpBand)).EndInit();
            this.grpBand.ResumeLayout(false);
            this.grpBand.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbBand.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpParameter)).EndInit();
            this.grpParameter.ResumeLayout(false);
            this.grpParameter.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbTotalValueType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbAddValueType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinRowCount.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtParameter.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkByAlias.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkByName.Properties)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
