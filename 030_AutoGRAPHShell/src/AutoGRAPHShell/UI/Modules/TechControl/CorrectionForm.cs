/*
 * Shows a grid of parameter values next to a start-date picker, bound directly to the array passed
 * to the constructor. Each value cell's second button opens CorrectionEditor. The date chosen
 * there is read as wall-clock time in the stored time zone and converted to UTC. A correction is
 * then worked out from that date, the typed value and CurrentCorrection, and stored on the focused
 * row's ParameterValue. After the dialog closes, callers read Values and InitialDate.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using AGInterfaces;
using AGInterfaces.UI;
using AutoGRAPHShell.Modules.TechControl;
using DevExpress.XtraEditors;

namespace AutoGRAPHShell.UI.Modules.TechControl
{
    public partial class CorrectionForm : XtraForm
    {
        /// <summary>
        /// Translated by TranslateForm in the constructor before it is copied into the tooltip of
        /// the editor's second button, so the translation must run first.
        /// </summary>
        [Translatable]
        public string CorrectForDateStr = "国际化: 时间矫正";
        private readonly DevPrmInfo[] _prmInfos;
        private readonly ParameterValue[] _values;
        private readonly AGInterfaces.IAutoGRAPHShell _shell;
        private readonly TimeZoneInfo _timeZoneInfo;
        private readonly Func<DateTime, System.Threading.CancellationToken, PrmMileage[]> _getPrmMileagesFunc;

        /// <summary>
        /// Only rows with a non-empty Name are kept; ToDictionary throws if two such rows share a
        /// name.
        /// </summary>
        public Dictionary<string, double> Values
            => _values.Where((e) => !String.IsNullOrEmpty(e.Name)).ToDictionary((e) => e.Name, (e) => e.Value);

        public DateTime InitialDate => _dateEdit.DateTime;

        /// <summary>
        /// Marked as an error to use, so code can only build this form through the constructor with
        /// parameters.
        /// </summary>
        [Obsolete("Use constructor with parameters", true)]
        public CorrectionForm()
        {
            InitializeComponent();
        }

        public CorrectionForm(ParameterValue[] values, DateTime initialDate, DevPrmInfo[] devPrmInfos, AGInterfaces.IAutoGRAPHShell shell, TimeZoneInfo timeZone, Func<DateTime, System.Threading.CancellationToken, PrmMileage[]> getPrmMileagesFunc)
        {
            InitializeComponent();
            _dateEdit.DateTime = initialDate;
            _values = values;
            _prmInfos = devPrmInfos;
            _shell = shell;
            _timeZoneInfo = timeZone;
            _getPrmMileagesFunc = getPrmMileagesFunc;
            ((AGInterfaces.UI.IAutoGRAPHShell)_shell).TranslateForm(this);
            ((DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit)_repositoryItemSpinEdit).Buttons[1].ToolTip = CorrectForDateStr;
        }

        private void CorrectionForm_Load(object sender, EventArgs e)
        {
            _gridControl.DataSource = _values;
        }

        private void _gridView_CustomColumnDisplayText(object sender, DevExpress.XtraGrid.Views.Base.CustomColumnDisplayTextEventArgs e)
        {
            // Only the name column is rewritten. An alias with no matching DevPrmInfo keeps
            // showing the raw alias. Caption "Speed" with unit "km/h" shows as "Speed，km/h".
            if (e.Column != this._colName) return;

            var name = (string)e.Value;
            var dp = _prmInfos.FirstOrDefault((ee) => ee.alias == name);
            if (dp == null) return;
            string r = dp.caption;
            if (!String.IsNullOrWhiteSpace(dp.unit))
                r += "，" + dp.unit;
            e.DisplayText = r;
        }

        private void CorrectionForm_Shown(object sender, EventArgs e)
        {
            ((DevExpress.XtraLayout.LayoutControl)_root).Select();
            // Selects the layout control and then focuses OK, so the dialog opens with OK focused.
            _buttonOk.Focus();
        }

        private void _repositoryItem_ButtonPressed(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
            => HandleCorrection();

        private void HandleCorrection()
        {
            var editor = new CorrectionEditor();
            ((AGInterfaces.UI.IAutoGRAPHShell)_shell).TranslateForm(editor);
            if (editor.ShowDialog(this) != DialogResult.OK)
                return;
            var date = editor.GetDate();
            // The Kind is reset to Unspecified because ConvertTimeToUtc treats the value as time
            // in _timeZoneInfo only then; a Local or Utc kind that doesn't match the zone throws.
            var utcDate = TimeZoneInfo.ConvertTimeToUtc(new DateTime(date.Ticks, DateTimeKind.Unspecified), _timeZoneInfo);
            // Buttons show only on the focused row, so the focused row is the one whose button was
            // pressed.
            string param = (string)_gridView.GetRowCellValue(_gridView.FocusedRowHandle, _colName);
            var pv = (ParameterValue)_gridView.GetRow(_gridView.FocusedRowHandle);
            var correction = GetCorrection(utcDate, editor.GetValue(), CurrentCorrection(utcDate, param), pv);

            pv.Correction = correction;

            // Refreshes the grid so the row shows the new Correction, then closes the in-place
            // editor.
            _gridControl.RefreshDataSource();

            _gridView.CloseEditor();
        }

        /// <summary>
        /// With currentCorrection 5 and editorValue 120, the result is 115. With no positive
        /// correction and pv.Date later than atDate, it is 120. Otherwise, with RawValue 100, it is
        /// 20. A zero or negative currentCorrection counts as none.
        /// </summary>
        private static double GetCorrection(DateTime atDate, int editorValue, double currentCorrection,
            ParameterValue pv)
        {
            double result;
            if (currentCorrection > 0)
                result = editorValue - currentCorrection;
            else if (pv.Date > atDate)
                result = editorValue;
            else
                result = editorValue - pv.RawValue;
            return result;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The spin editor takes whole numbers up to 10,000,000. Its button at index 0 is the
        /// drop-down, and the button at index 1 raises ButtonPressed to open the correction dialog.
        /// </summary>
        private void InitializeComponent()
        {
            DevExpress.XtraEditors.Controls.EditorButtonImageOptions _firstEditorButtonImageOptions = new DevExpress.XtraEditors.Controls.EditorButtonImageOptions();
            this._root = new DevExpress.XtraLayout.LayoutControl();
            this._buttonCancel = new DevExpress.XtraEditors.SimpleButton();
            this._buttonOk = new DevExpress.XtraEditors.SimpleButton();
            this._gridControl = new DevExpress.XtraGrid.GridControl();
            this._gridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this._colName = new DevExpress.XtraGrid.Columns.GridColumn();
            this._colValue = new DevExpress.XtraGrid.Columns.GridColumn();
            this._repositoryItemSpinEdit = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            this._dateEdit = new DevExpress.XtraEditors.DateEdit();
            this._layoutRootItem = new DevExpress.XtraLayout.LayoutControlGroup();
            this._itemGrid = new DevExpress.XtraLayout.LayoutControlItem();
            this._itemSecondButton = new DevExpress.XtraLayout.LayoutControlItem();
            this._itemFirstButton = new DevExpress.XtraLayout.LayoutControlItem();
            this._itemEmptySpace = new DevExpress.XtraLayout.EmptySpaceItem();
            this._itemCaption = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this._root)).BeginInit();
            this._root.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._gridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._gridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._repositoryItemSpinEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._dateEdit.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._dateEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._layoutRootItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._itemGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._itemSecondButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._itemFirstButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._itemEmptySpace)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._itemCaption)).BeginInit();
            this.SuspendLayout();
            // 
            // _root
            // 
            this._root.AllowCustomization = false;
            this._root.Controls.Add(this._buttonCancel);
            this._root.Controls.Add(this._buttonOk);
            this._root.Controls.Add(this._gridControl);
            this._root.Controls.Add(this._dateEdit);
            this._root.Dock = DockStyle.Fill;
            this._root.Location = new Point(0, 0);
            this._root.Name = "_root";
            this._root.Root = this._layoutRootItem;
            this._root.Size = new Size(593, 352);
            this._root.TabIndex = 0;
            // 
            // _buttonCancel
            // 
            this._buttonCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this._buttonCancel.DialogResult = DialogResult.Cancel;
            this._buttonCancel.Location = new Point(494, 328);
            this._buttonCancel.Name = "_buttonCancel";
            this._buttonCancel.Size = new Size(97, 22);
            this._buttonCancel.StyleController = this._root;
            this._buttonCancel.TabIndex = 7;
            this._buttonCancel.Text = "国际化: Отмена";
            // 
            // _buttonOk
            // 
            this._buttonOk.Anchor = (AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right));
            this._buttonOk.DialogResult = DialogResult.OK;
            this._buttonOk.Location = new Point(394, 328);
            this._buttonOk.Name = "_buttonOk";
            this._buttonOk.Size = new Size(96, 22);
            this._buttonOk.StyleController = this._root;
            this._buttonOk.TabIndex = 6;
            this._buttonOk.Text = "国际化: OK";
            // 
            // _gridControl
            // 
            this._gridControl.Location = new Point(2, 42);
            this._gridControl.MainView = this._gridView;
            this._gridControl.Name = "_gridControl";
            this._gridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this._repositoryItemSpinEdit});
            this._gridControl.Size = new Size(589, 282);
            this._gridControl.TabIndex = 5;
            this._gridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this._gridView});
            // 
            // _gridView
            // 
            this._gridView.Appearance.HeaderPanel.Options.UseTextOptions = true;
            this._gridView.Appearance.HeaderPanel.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this._gridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this._colName,
            this._colValue});
            this._gridView.GridControl = this._gridControl;
            this._gridView.Name = "_gridView";
            this._gridView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this._gridView.OptionsSelection.EnableAppearanceFocusedRow = false;
            this._gridView.OptionsView.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowForFocusedRow;
            this._gridView.OptionsView.ShowGroupPanel = false;
            this._gridView.OptionsView.ShowIndicator = false;
            this._gridView.CustomColumnDisplayText += new DevExpress.XtraGrid.Views.Base.CustomColumnDisplayTextEventHandler(this._gridView_CustomColumnDisplayText);
            // 
            // _colName
            // 
            this._colName.Caption = "国际化: Параметр";
            this._colName.FieldName = "Name";
            this._colName.Name = "_colName";
            this._colName.OptionsColumn.AllowEdit = false;
            this._colName.Visible = true;
            this._colName.VisibleIndex = 0;
            // 
            // _colValue
            // 
            this._colValue.Caption = "Value";
            this._colValue.ColumnEdit = this._repositoryItemSpinEdit;
            this._colValue.DisplayFormat.FormatString = "n3";
            this._colValue.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this._colValue.FieldName = "Value";
            this._colValue.Name = "_colValue";
            this._colValue.Visible = true;
            this._colValue.VisibleIndex = 1;
            // 
            // _repositoryItemSpinEdit
            // 
            this._repositoryItemSpinEdit.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this._repositoryItemSpinEdit.AutoHeight = false;
            this._repositoryItemSpinEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "", -1, true, true, false, _firstEditorButtonImageOptions, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), "国际化: Уточнить")});
            this._repositoryItemSpinEdit.DisplayFormat.FormatString = "n3";
            this._repositoryItemSpinEdit.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this._repositoryItemSpinEdit.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this._repositoryItemSpinEdit.IsFloatValue = false;
            this._repositoryItemSpinEdit.Mask.EditMask = "n3";
            this._repositoryItemSpinEdit.MaxValue = new decimal(new int[] {
            10000000,
            0,
            0,
            0});
            this._repositoryItemSpinEdit.Name = "_repositoryItemSpinEdit";
            this._repositoryItemSpinEdit.ButtonPressed += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this._repositoryItem_ButtonPressed);
            // 
            // _dateEdit
            // 
            this._dateEdit.EditValue = null;
            this._dateEdit.Location = new Point(188, 2);
            this._dateEdit.Name = "_dateEdit";
            this._dateEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this._dateEdit.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this._dateEdit.Size = new Size(403, 20);
            this._dateEdit.StyleController = this._root;
            this._dateEdit.TabIndex = 5;
            // 
            // _layoutRootItem
            // 
            this._layoutRootItem.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this._layoutRootItem.GroupBordersVisible = false;
            this._layoutRootItem.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this._itemGrid,
            this._itemSecondButton,
            this._itemFirstButton,
            this._itemEmptySpace,
            this._itemCaption});
            this._layoutRootItem.Location = new Point(0, 0);
            this._layoutRootItem.Name = "_layoutRootItem";
            this._layoutRootItem.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this._layoutRootItem.Size = new Size(593, 352);
            this._layoutRootItem.TextVisible = false;
            // 
            // _itemGrid
            // 
            this._itemGrid.Control = this._gridControl;
            this._itemGrid.Location = new Point(0, 24);
            this._itemGrid.Name = "_itemGrid";
            this._itemGrid.Size = new Size(593, 302);
            this._itemGrid.Text = "Параметры для коррекции";
            this._itemGrid.TextLocation = DevExpress.Utils.Locations.Top;
            this._itemGrid.TextSize = new Size(183, 13);
            // 
            // _itemSecondButton
            // 
            this._itemSecondButton.Control = this._buttonOk;
            this._itemSecondButton.Location = new Point(392, 326);
            this._itemSecondButton.MaxSize = new Size(100, 26);
            this._itemSecondButton.MinSize = new Size(100, 26);
            this._itemSecondButton.Name = "_itemSecondButton";
            this._itemSecondButton.Size = new Size(100, 26);
            this._itemSecondButton.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this._itemSecondButton.TextSize = new Size(0, 0);
            this._itemSecondButton.TextVisible = false;
            // 
            // _itemFirstButton
            // 
            this._itemFirstButton.Control = this._buttonCancel;
            this._itemFirstButton.Location = new Point(492, 326);
            this._itemFirstButton.MaxSize = new Size(101, 26);
            this._itemFirstButton.MinSize = new Size(101, 26);
            this._itemFirstButton.Name = "_itemFirstButton";
            this._itemFirstButton.Size = new Size(101, 26);
            this._itemFirstButton.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this._itemFirstButton.TextSize = new Size(0, 0);
            this._itemFirstButton.TextVisible = false;
            // 
            // _itemEmptySpace
            // 
            this._itemEmptySpace.AllowHotTrack = false;
            this._itemEmptySpace.Location = new Point(0, 326);
            this._itemEmptySpace.Name = "_itemEmptySpace";
            this._itemEmptySpace.Size = new Size(392, 26);
            this._itemEmptySpace.TextSize = new Size(0, 0);
            // 
            // _itemCaption
            // 
            this._itemCaption.Control = this._dateEdit;
            this._itemCaption.ControlAlignment = System.Drawing.ContentAlignment.TopRight;
            this._itemCaption.CustomizationFormText = "Нач.время:";
            this._itemCaption.Location = new Point(0, 0);
            this._itemCaption.Name = "_itemCaption";
            this._itemCaption.Size = new Size(593, 24);
            this._itemCaption.Text = "Нач.время:";
            this._itemCaption.TextSize = new Size(183, 13);
            // 
            // CorrectionForm
            // 
            this.AcceptButton = this._buttonOk;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this._buttonCancel;
            this.ClientSize = new Size(593, 352);
            this.Controls.Add(this._root);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Name = "CorrectionForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "国际化: Паруметры коррекции";
            this.Load += new System.EventHandler(this.CorrectionForm_Load);
            this.Shown += new System.EventHandler(this.CorrectionForm_Shown);
            ((System.ComponentModel.ISupportInitialize)(this._root)).EndInit();
            this._root.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._gridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._gridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._repositoryItemSpinEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._dateEdit.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._dateEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._layoutRootItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._itemGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._itemSecondButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._itemFirstButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._itemEmptySpace)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._itemCaption)).EndInit();
            this.ResumeLayout(false);

        }

        private System.ComponentModel.IContainer components;
        private DevExpress.XtraLayout.LayoutControl _root;
        private DevExpress.XtraLayout.LayoutControlGroup _layoutRootItem;
        private DevExpress.XtraGrid.GridControl _gridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView _gridView;
        private DevExpress.XtraGrid.Columns.GridColumn _colName;
        private DevExpress.XtraGrid.Columns.GridColumn _colValue;
        private DevExpress.XtraLayout.LayoutControlItem _itemGrid;
        private DevExpress.XtraEditors.SimpleButton _buttonOk;
        private DevExpress.XtraEditors.SimpleButton _buttonCancel;
        private DevExpress.XtraLayout.LayoutControlItem _itemSecondButton;
        private DevExpress.XtraLayout.LayoutControlItem _itemFirstButton;
        private DevExpress.XtraLayout.EmptySpaceItem _itemEmptySpace;
        private DevExpress.XtraEditors.DateEdit _dateEdit;
        private DevExpress.XtraLayout.LayoutControlItem _itemCaption;
        private DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit _repositoryItemSpinEdit;
    }
}
