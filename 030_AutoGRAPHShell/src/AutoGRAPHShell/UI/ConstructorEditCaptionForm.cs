/*
 * Shows a dialog for choosing how a caption is displayed: its default text, a default sub caption
 * in header mode, or individual text with a per-language translation table. Load copies the given
 * MultiCaption into the controls and into lngList, which the grid edits directly. On close with
 * OK, SaveLngToCaption writes back only what differs and sets modified. The view mode and size are
 * kept in ConstructorSettings, and Less mode hides the translation grid. Callers must set
 * multiCaption and headerDesignMode before the form loads, since Load reads both.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using AGInterfaces;
using DevExpress.XtraGrid;
using System.Collections.Generic;
using AGInterfaces.UI.Extenders;
using AutoGRAPHShell.Classes;

namespace AutoGRAPHShell.UI
{
	public class ConstructorEditCaptionForm : XtraForm
	{
		/// <summary>
		/// Read in Load and written back in FormClosed, so it must be non-null before the form is
		/// shown.
		/// </summary>
		public MultiCaption multiCaption;

		/// <summary>
		/// True after closing only if OK was pressed and at least one caption value changed.
		/// </summary>
		public bool modified;

		/// <summary>
		/// The Less and More size pairs hold the size limits for each view mode; Load computes them
		/// once and btnMoreLess_Click swaps them.
		/// </summary>
		private Size minimumSizeLess;

		private Size minimumSizeMore;

		private Size maximumSizeLess;

		private Size maximumSizeMore;

		/// <summary>
		/// Height of the expanded view, restored when switching back to Full and saved in place of
		/// the collapsed height.
		/// </summary>
		private int heightLess;

		public bool headerDesignMode;

		/// <summary>
		/// Rows bound to the grid; edits land here, and SaveLngToCaption reads it back.
		/// </summary>
		private readonly List<LngItem> lngList = new List<LngItem>();

		private ConstructorSettings cs = new ConstructorSettings();

		private IContainer components;

		private CheckEdit cbUseDefaultCaption;

		private CheckEdit cbUseIndCaption;

		private TextEdit tbDefaultCaption;

		private TextEdit tbIndCaption;

		private SimpleButton btnCancel;

		private SimpleButton btnOK;

		private SimpleButton btnMoreLess;

		private GridControl gridControl1;

		private GridView grTranslateTable;

		private GridColumn colLanguage;

		private GridColumn colValue;

		private RepositoryItemLookUpEdit riLanguage;

		private BindingSource bindingSource;

		private TextEdit tbIndSubCaption;

		private CheckEdit cbSubCaption;

		[Translatable]
		public string str_GroupNameByDefault = "(Группа параметров)";

		[Translatable]
		public string str_ParameterNameByDefault = "(Имя параметра)";

		[Translatable]
		public string str_LessViewButtonText = "Так меньше";

		[Translatable]
		public string str_MoreViewButtonText = "Так больше";

		[Translatable]
		public string str_DuplicatedLanguageError = "Обнаружен дубликат языка";

		public ConstructorSettings ConstructorSettings
		{
			get
			{
				return cs;
			}
			private set
			{
				cs = value;
			}
		}

		public ConstructorEditCaptionForm()
		{
			InitializeComponent();
			ConstructorSettings = ConstructorSettings;
		}

		private void ConstructorEditCaptionForm_Load(object sender, EventArgs e)
		{
			if (headerDesignMode)
			{
				cbUseDefaultCaption.Text = str_GroupNameByDefault;
				cbSubCaption.Text = str_ParameterNameByDefault;
			}
			else
			{
				cbSubCaption.Visible = false;
				tbIndSubCaption.Visible = false;
				// Space freed by the hidden sub caption controls: with the designer sizes, 19 + 4
				// + 20 + 9 = 52 pixels. Controls below move up by that amount, and the grid also
				// grows by it so its bottom edge stays put.
				int delta = cbSubCaption.Height + cbSubCaption.Margin.Bottom + tbIndSubCaption.Height + tbIndSubCaption.Margin.Bottom;
				cbUseIndCaption.Top -= delta;
				tbIndCaption.Top -= delta;
				btnMoreLess.Top -= delta;
				gridControl1.SetBounds(gridControl1.Left, gridControl1.Top - delta, gridControl1.Width, gridControl1.Height + delta);
			}
			if (!cs.EditCaptionSize.IsEmpty)
			{
				Size = cs.EditCaptionSize;
			}
			minimumSizeMore = new Size(MinimumSize.Width, MinimumSize.Height);
			maximumSizeMore = new Size(MaximumSize.Width, MaximumSize.Height);
			// The collapsed height is the form height minus the grid and its 9-pixel bottom
			// margin, and it is used as both min and max height so Less mode cannot be resized
			// vertically.
			int heightWithoutGrid = base.Height - gridControl1.Height - gridControl1.Margin.Bottom;
			minimumSizeLess = new Size(MinimumSize.Width, heightWithoutGrid);
			maximumSizeLess = new Size(MaximumSize.Width, heightWithoutGrid);
			heightLess = base.Height;
			FormViewMode editCaptionViewMode = cs.EditCaptionViewMode;
			if (editCaptionViewMode == FormViewMode.Less)
			{
				btnMoreLess.Text = str_MoreViewButtonText;
				gridControl1.Visible = false;
				MinimumSize = minimumSizeLess;
				MaximumSize = maximumSizeLess;
			}
			else if (editCaptionViewMode == FormViewMode.Full)
			{
				btnMoreLess.Text = str_LessViewButtonText;
			}
			base.CenterToParent();
			// Must run before the lookup is built, because the lookup below also adds languages
			// taken from the caption's table.
			ConstructorEditCaptionForm_LoadLngFromCaption(multiCaption);
			string[] lngList = AppStartup.ImageResources.cts();
			List<LngItem> items = lngList?.Select((string x) => new LngItem(x, x))?
				.ToList() ?? new List<LngItem>();
			if (multiCaption.TranslateTable != null)
			{
				foreach (string key in multiCaption.TranslateTable.Keys)
				{
					// Languages already stored in the caption but absent from the resource list
					// are added, so existing rows can still show their language.
					if (items.All((LngItem i) => string.Compare(i.language, key) != 0))
					{
						items.Add(new LngItem(key, key));
					}
				}
			}
			riLanguage.DataSource = items.ToArray();
			// Every language fits in the drop-down without scrolling.
			riLanguage.DropDownRows = items.Count;
		}

		private void ConstructorEditCaptionForm_LoadLngFromCaption(MultiCaption desc)
		{
			tbDefaultCaption.Text = desc.DefaultCaption;
			tbIndCaption.Text = desc.IndividualCaption;
			// The radio choice: individual caption wins; otherwise the sub caption option is
			// checked only in header mode with UseDefaultSubCaption set, else the default caption.
			if (desc.UseIndividualCaption)
			{
				cbUseIndCaption.Checked = true;
			}
			else
			{
				(!headerDesignMode || !desc.UseDefaultSubCaption ? cbUseDefaultCaption : cbSubCaption).Checked = true;
			}
			if (headerDesignMode)
			{
				tbIndSubCaption.Text = desc.DefaultSubCaption;
			}
			if (desc.TranslateTable != null)
			{
				foreach (KeyValuePair<string, string> item in desc.TranslateTable)
				{
					lngList.Add(new LngItem(item.Key, item.Value));
				}
			}
			bindingSource.DataSource = lngList;
		}

		private void btnMoreLess_Click(object sender, EventArgs e)
		{
			FormViewMode editCaptionViewMode = cs.EditCaptionViewMode;
			if (editCaptionViewMode == FormViewMode.Less)
			{
				cs.EditCaptionViewMode = FormViewMode.Full;
				btnMoreLess.Text = str_LessViewButtonText;
				gridControl1.Visible = true;
				MinimumSize = minimumSizeMore;
				MaximumSize = maximumSizeMore;
				// heightLess holds the height of the expanded view from before collapsing, so it
				// is restored here and then corrected to fit the screen.
				base.Height = heightLess;
				base.Bounds = GraphicsExtenders.getCorrectedBounds(base.Bounds, BoundsSpecified.Y | BoundsSpecified.Height);
			}
			else if (editCaptionViewMode == FormViewMode.Full)
			{
				cs.EditCaptionViewMode = FormViewMode.Less;
				btnMoreLess.Text = str_MoreViewButtonText;
				gridControl1.Visible = true;
				// The current expanded height is recorded before the limits shrink the form.
				heightLess = base.Height;
				MinimumSize = minimumSizeLess;
				MaximumSize = maximumSizeLess;
			}
		}

		private void cbUseDefaultCaption_CheckedChanged(object sender, EventArgs e)
		{
			tbDefaultCaption.Enabled = cbUseDefaultCaption.Checked;
		}

		private void cbIndSubCaption_CheckedChanged(object sender, EventArgs e)
		{
			tbIndSubCaption.Enabled = cbSubCaption.Checked;
		}

		private void cbUseIndCaption_CheckedChanged(object sender, EventArgs e)
		{
			tbIndCaption.Enabled = cbUseIndCaption.Checked;
			gridControl1.Enabled = cbUseIndCaption.Checked;
		}

		private void gridView1_ValidatingEditor(object sender, BaseContainerValidateEditorEventArgs e)
		{
			// Only the language column is checked for duplicates.
			if (!((GridView)sender).FocusedColumn.FieldName.Equals("language"))
			{
				return;
			}
			string newLng = e.Value != null ? e.Value.ToString() : null;
			bool valid = true;
			for (int i = 0; i < lngList.Count; i++)
			{
				// A row is compared by list index against the focused row handle, which match
				// because sorting, grouping and filtering are off. The new-item row has a negative
				// handle, so it is checked against all rows.
				if (lngList[i].language == newLng && i != ((GridView)sender).FocusedRowHandle)
				{
					valid = false;
					break;
				}
			}
			if (!valid)
			{
				e.Valid = false;
				e.ErrorText = str_DuplicatedLanguageError;
			}
		}

		private void gridView1_BeforeLeaveRow(object sender, RowAllowEventArgs e)
		{
			GridView gridView = (GridView)sender;
			LngItem lngItem = (LngItem)gridView.GetRow(e.RowHandle);
			if (lngItem != null)
			{
				// A row whose language is blank cannot be left; focus returns to its language cell
				// with the editor open.
				if (String.IsNullOrWhiteSpace(lngItem.language))
				{
					gridView.FocusedColumn = colLanguage;
					gridView.ShowEditor();
					e.Allow = false;
				}
			}
		}

		private void SaveFormSize()
		{
			// In Less mode the expanded height is saved, so the next Full view opens at that
			// height.
			cs.EditCaptionSize = new Size(Size.Width, cs.EditCaptionViewMode == FormViewMode.Less ? heightLess : Size.Height);
		}

		private void ConstructorEditCaptionForm_FormClosed(object sender, FormClosedEventArgs e)
		{
			SaveFormSize();
			modified = false;
			if (DialogResult == DialogResult.OK)
			{
				modified = SaveLngToCaption(multiCaption);
			}
		}

		private bool SaveLngToCaption(MultiCaption desc)
		{
			bool res = false;
			// DefaultCaption is never written back; the default-caption radio is implied by the
			// other two flags being false.
			if (desc.UseIndividualCaption != cbUseIndCaption.Checked)
			{
				desc.UseIndividualCaption = cbUseIndCaption.Checked;
				res = true;
			}
			if (headerDesignMode && desc.UseDefaultSubCaption != cbSubCaption.Checked)
			{
				desc.UseDefaultSubCaption = cbSubCaption.Checked;
				res = true;
			}
			if (desc.IndividualCaption != tbIndCaption.Text)
			{
				desc.IndividualCaption = tbIndCaption.Text;
				res = true;
			}
			// Stays null when no row has a language, so an empty table is stored as null.
			SortedDictionary<string, string> sortedDictionary = null;
			foreach (LngItem lng in lngList)
			{
				if (!String.IsNullOrWhiteSpace(lng.language))
				{
					if (sortedDictionary == null)
					{
						sortedDictionary = new SortedDictionary<string, string>();
					}
					// Add throws if two rows share a language; ValidatingEditor rejects such edits
					// in the grid.
					sortedDictionary.Add(lng.language, lng.value);
				}
			}
			bool flag = false;
			// Counts treat null as 0, so a null or empty stored table with no rows counts as
			// unchanged. Pairs are compared by position, so the same pairs in a different order
			// count as a change.
			if (((desc.TranslateTable != null) ? desc.TranslateTable.Count : 0) == ((sortedDictionary != null) ? sortedDictionary.Count : 0))
			{
				int num = (sortedDictionary != null) ? sortedDictionary.Count : 0;
				for (int j = 0; j < num; j++)
				{
					KeyValuePair<string, string> keyValuePair = desc.TranslateTable.ElementAt(j);
					KeyValuePair<string, string> keyValuePair2 = sortedDictionary.ElementAt(j);
					if (keyValuePair.Key != keyValuePair2.Key || keyValuePair.Value != keyValuePair2.Value)
					{
						flag = true;
						break;
					}
				}
			}
			else
			{
				flag = true;
			}
			if (flag)
			{
				desc.TranslateTable = sortedDictionary;
				res = true;
			}
			return res;
		}

		private void grTranslateTable_KeyDown(object sender, KeyEventArgs e)
		{
			switch (e.KeyCode)
			{
			case Keys.Insert:
			{
				grTranslateTable.ClearSelection();
				// Focus moves to the visible index equal to the row count, which lies past the
				// last data row.
				int num = lngList.Count;
				grTranslateTable.FocusedRowHandle = grTranslateTable.GetVisibleRowHandle(num);
				e.Handled = true;
				break;
			}
			case Keys.Delete:
			{
				grTranslateTable.BeginUpdate();
				int visibleIndex = grTranslateTable.GetVisibleIndex(grTranslateTable.FocusedRowHandle);
				int[] selectedRows = grTranslateTable.GetSelectedRows();
				// Rows are deleted from the end of the selection array backwards. Each deleted row
				// above the focus lowers the focus index by one. Example: 5 rows with focus and
				// selection on index 4 give index 4, which is clamped to 3 once 4 rows remain.
				for (int num2 = selectedRows.Length - 1; num2 >= 0; num2--)
				{
					int num3 = selectedRows[num2];
					if (grTranslateTable.GetVisibleIndex(num3) < visibleIndex)
					{
						visibleIndex--;
					}
					grTranslateTable.DeleteRow(num3);
				}
				if (visibleIndex >= lngList.Count)
				{
					visibleIndex = lngList.Count - 1;
				}
				grTranslateTable.FocusedRowHandle = grTranslateTable.GetVisibleRowHandle(visibleIndex);
				grTranslateTable.SelectRow(grTranslateTable.FocusedRowHandle);
				grTranslateTable.EndUpdate();
				e.Handled = true;
				break;
			}
			}
		}

		private void btnDelRow_Click(object sender, ButtonPressedEventArgs e)
		{
			// The lookup editor's buttons go to a shared helper along with the grid's focused view
			// and the kind of button pressed.
			AutoGRAPHShell.UI.Extenders.GridViewExtenders.processDeleteButton((GridView)((GridControl)((ButtonEdit)sender).Parent).FocusedView, e.Button.Kind, null);
		}

		private void grTranslateTable_RowCountChanged(object sender, EventArgs e)
		{
			BindingSource bindingSource = ((GridView)sender).GridControl.DataSource as BindingSource;
			if (!(bindingSource is null))
			{
				LngItem[] array = riLanguage.DataSource as LngItem[];
				List<LngItem> list = bindingSource.DataSource as List<LngItem>;
				// The new-item row is offered only while there are fewer rows than available
				// languages; for example, 3 rows with 3 languages hides it.
				grTranslateTable.OptionsView.NewItemRowPosition = ((list.Count < array.Length) ? NewItemRowPosition.Bottom : NewItemRowPosition.None);
			}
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
		/// cbUseDefaultCaption, cbSubCaption and cbUseIndCaption share RadioGroupIndex 0, so
		/// exactly one is checked. The grid starts disabled and is enabled only with the individual
		/// caption option.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			cbUseDefaultCaption = new DevExpress.XtraEditors.CheckEdit();
			cbUseIndCaption = new DevExpress.XtraEditors.CheckEdit();
			tbDefaultCaption = new DevExpress.XtraEditors.TextEdit();
			tbIndCaption = new DevExpress.XtraEditors.TextEdit();
			btnCancel = new DevExpress.XtraEditors.SimpleButton();
			btnOK = new DevExpress.XtraEditors.SimpleButton();
			btnMoreLess = new DevExpress.XtraEditors.SimpleButton();
			gridControl1 = new DevExpress.XtraGrid.GridControl();
			bindingSource = new System.Windows.Forms.BindingSource(components);
			grTranslateTable = new DevExpress.XtraGrid.Views.Grid.GridView();
			colLanguage = new DevExpress.XtraGrid.Columns.GridColumn();
			riLanguage = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
			colValue = new DevExpress.XtraGrid.Columns.GridColumn();
			tbIndSubCaption = new DevExpress.XtraEditors.TextEdit();
			cbSubCaption = new DevExpress.XtraEditors.CheckEdit();
			((System.ComponentModel.ISupportInitialize)cbUseDefaultCaption.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)cbUseIndCaption.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)tbDefaultCaption.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)tbIndCaption.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)gridControl1).BeginInit();
			((System.ComponentModel.ISupportInitialize)bindingSource).BeginInit();
			((System.ComponentModel.ISupportInitialize)grTranslateTable).BeginInit();
			((System.ComponentModel.ISupportInitialize)riLanguage).BeginInit();
			((System.ComponentModel.ISupportInitialize)tbIndSubCaption.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)cbSubCaption.Properties).BeginInit();
			SuspendLayout();
			cbUseDefaultCaption.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			cbUseDefaultCaption.EditValue = true;
			cbUseDefaultCaption.Location = new System.Drawing.Point(9, 9);
			cbUseDefaultCaption.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
			cbUseDefaultCaption.Name = "cbUseDefaultCaption";
			cbUseDefaultCaption.Properties.Caption = "Индивидуальное наименование";
			cbUseDefaultCaption.Properties.CheckStyle = CheckStyles.Radio;
			cbUseDefaultCaption.Properties.RadioGroupIndex = 0;
			cbUseDefaultCaption.Size = new System.Drawing.Size(454, 19);
			cbUseDefaultCaption.TabIndex = 0;
			cbUseDefaultCaption.CheckedChanged += new System.EventHandler(cbUseDefaultCaption_CheckedChanged);
			cbUseIndCaption.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			cbUseIndCaption.Location = new System.Drawing.Point(9, 113);
			cbUseIndCaption.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
			cbUseIndCaption.Name = "cbUseIndCaption";
			cbUseIndCaption.Properties.Caption = "Индивидуальное обозначение";
			cbUseIndCaption.Properties.CheckStyle = CheckStyles.Radio;
			cbUseIndCaption.Properties.RadioGroupIndex = 0;
			cbUseIndCaption.Size = new System.Drawing.Size(454, 19);
			cbUseIndCaption.TabIndex = 4;
			cbUseIndCaption.TabStop = false;
			cbUseIndCaption.CheckedChanged += new System.EventHandler(cbUseIndCaption_CheckedChanged);
			tbDefaultCaption.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			tbDefaultCaption.Location = new System.Drawing.Point(25, 32);
			tbDefaultCaption.Margin = new System.Windows.Forms.Padding(0, 0, 0, 9);
			tbDefaultCaption.Name = "tbDefaultCaption";
			tbDefaultCaption.Properties.ReadOnly = true;
			tbDefaultCaption.Size = new System.Drawing.Size(438, 20);
			tbDefaultCaption.TabIndex = 1;
			tbIndCaption.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			tbIndCaption.Enabled = false;
			tbIndCaption.Location = new System.Drawing.Point(25, 136);
			tbIndCaption.Margin = new System.Windows.Forms.Padding(0, 0, 0, 9);
			tbIndCaption.Name = "tbIndCaption";
			tbIndCaption.Size = new System.Drawing.Size(438, 20);
			tbIndCaption.TabIndex = 5;
			btnCancel.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
			btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			btnCancel.Location = new System.Drawing.Point(383, 326);
			btnCancel.Margin = new System.Windows.Forms.Padding(0);
			btnCancel.Name = "btnCancel";
			btnCancel.Size = new System.Drawing.Size(80, 23);
			btnCancel.TabIndex = 9;
			btnCancel.Text = "Отмена";
			btnOK.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
			btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			btnOK.Location = new System.Drawing.Point(299, 326);
			btnOK.Margin = new System.Windows.Forms.Padding(0, 0, 4, 0);
			btnOK.Name = "btnOK";
			btnOK.Size = new System.Drawing.Size(80, 23);
			btnOK.TabIndex = 8;
			btnOK.Text = "OK";
			btnMoreLess.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
			btnMoreLess.Location = new System.Drawing.Point(383, 165);
			btnMoreLess.Margin = new System.Windows.Forms.Padding(0, 0, 0, 9);
			btnMoreLess.Name = "btnMoreLess";
			btnMoreLess.Size = new System.Drawing.Size(80, 23);
			btnMoreLess.TabIndex = 6;
			btnMoreLess.Click += new System.EventHandler(btnMoreLess_Click);
			gridControl1.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
			gridControl1.Cursor = System.Windows.Forms.Cursors.Default;
			gridControl1.DataSource = bindingSource;
			gridControl1.Enabled = false;
			gridControl1.Location = new System.Drawing.Point(25, 197);
			gridControl1.MainView = grTranslateTable;
			gridControl1.Margin = new System.Windows.Forms.Padding(0, 0, 0, 9);
			gridControl1.Name = "gridControl1";
			gridControl1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] { riLanguage });
			gridControl1.Size = new System.Drawing.Size(438, 120);
			gridControl1.TabIndex = 7;
			gridControl1.ViewCollection.AddRange(new BaseView[] { grTranslateTable });
			grTranslateTable.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] { colLanguage, colValue });
			grTranslateTable.FocusRectStyle = DrawFocusRectStyle.None;
			grTranslateTable.GridControl = gridControl1;
			grTranslateTable.Name = "grTranslateTable";
			grTranslateTable.OptionsBehavior.AllowAddRows = DefaultBoolean.True;
			grTranslateTable.OptionsBehavior.AllowDeleteRows = DefaultBoolean.True;
			grTranslateTable.OptionsBehavior.EditorShowMode = EditorShowMode.MouseDownFocused;
			grTranslateTable.OptionsBehavior.FocusLeaveOnTab = true;
			grTranslateTable.OptionsCustomization.AllowColumnMoving = false;
			grTranslateTable.OptionsCustomization.AllowFilter = false;
			grTranslateTable.OptionsCustomization.AllowGroup = false;
			grTranslateTable.OptionsCustomization.AllowQuickHideColumns = false;
			grTranslateTable.OptionsCustomization.AllowSort = false;
			grTranslateTable.OptionsMenu.EnableColumnMenu = false;
			grTranslateTable.OptionsMenu.EnableFooterMenu = false;
			grTranslateTable.OptionsMenu.EnableGroupPanelMenu = false;
			grTranslateTable.OptionsMenu.ShowAutoFilterRowItem = false;
			grTranslateTable.OptionsMenu.ShowDateTimeGroupIntervalItems = false;
			grTranslateTable.OptionsMenu.ShowGroupSortSummaryItems = false;
			grTranslateTable.OptionsNavigation.UseTabKey = false;
			grTranslateTable.OptionsSelection.EnableAppearanceFocusedCell = false;
			grTranslateTable.OptionsSelection.MultiSelect = true;
			grTranslateTable.OptionsView.NewItemRowPosition = NewItemRowPosition.Bottom;
			grTranslateTable.OptionsView.ShowGroupPanel = false;
			grTranslateTable.OptionsView.ShowHorizontalLines = DefaultBoolean.False;
			grTranslateTable.OptionsView.ShowVerticalLines = DefaultBoolean.False;
			grTranslateTable.OptionsView.ShowViewCaption = true;
			grTranslateTable.ViewCaption = "Таблица перевода";
			grTranslateTable.BeforeLeaveRow += new DevExpress.XtraGrid.Views.Base.RowAllowEventHandler(gridView1_BeforeLeaveRow);
			grTranslateTable.KeyDown += new System.Windows.Forms.KeyEventHandler(grTranslateTable_KeyDown);
			grTranslateTable.ValidatingEditor += new DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventHandler(gridView1_ValidatingEditor);
			grTranslateTable.RowCountChanged += new System.EventHandler(grTranslateTable_RowCountChanged);
			colLanguage.AppearanceHeader.Options.UseTextOptions = true;
			colLanguage.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			colLanguage.Caption = "Язык";
			colLanguage.ColumnEdit = riLanguage;
			colLanguage.FieldName = "language";
			colLanguage.Name = "colLanguage";
			colLanguage.OptionsColumn.AllowSize = false;
			colLanguage.OptionsColumn.FixedWidth = true;
			colLanguage.Visible = true;
			colLanguage.VisibleIndex = 0;
			riLanguage.AllowNullInput = DefaultBoolean.False;
			riLanguage.AutoHeight = false;
			riLanguage.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[]
			{
				new EditorButton(ButtonPredefines.Combo),
				new EditorButton(ButtonPredefines.Delete)
			});
			riLanguage.Columns.AddRange(new LookUpColumnInfo[]
			{
				new LookUpColumnInfo("value", "Язык")
			});
			riLanguage.DisplayMember = "value";
			riLanguage.Name = "riLanguage";
			riLanguage.NullText = "";
			riLanguage.PopupFormMinSize = new System.Drawing.Size(20, 0);
			riLanguage.ShowFooter = false;
			riLanguage.ShowHeader = false;
			riLanguage.ValueMember = "language";
			riLanguage.ButtonPressed += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(btnDelRow_Click);
			colValue.AppearanceHeader.Options.UseTextOptions = true;
			colValue.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			colValue.Caption = "Обозначение";
			colValue.FieldName = "value";
			colValue.Name = "colValue";
			colValue.Visible = true;
			colValue.VisibleIndex = 1;
			tbIndSubCaption.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			tbIndSubCaption.Enabled = false;
			tbIndSubCaption.Location = new System.Drawing.Point(25, 84);
			tbIndSubCaption.Margin = new System.Windows.Forms.Padding(0, 0, 0, 9);
			tbIndSubCaption.Name = "tbIndSubCaption";
			tbIndSubCaption.Properties.ReadOnly = true;
			tbIndSubCaption.Size = new System.Drawing.Size(438, 20);
			tbIndSubCaption.TabIndex = 3;
			cbSubCaption.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			cbSubCaption.Location = new System.Drawing.Point(9, 61);
			cbSubCaption.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
			cbSubCaption.Name = "cbSubCaption";
			cbSubCaption.Properties.Caption = "";
			cbSubCaption.Properties.CheckStyle = CheckStyles.Radio;
			cbSubCaption.Properties.RadioGroupIndex = 0;
			cbSubCaption.Size = new System.Drawing.Size(454, 19);
			cbSubCaption.TabIndex = 2;
			cbSubCaption.TabStop = false;
			cbSubCaption.CheckedChanged += new System.EventHandler(cbIndSubCaption_CheckedChanged);
			base.AcceptButton = btnOK;
			base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			base.CancelButton = btnCancel;
			base.ClientSize = new System.Drawing.Size(472, 358);
			base.Controls.Add(btnCancel);
			base.Controls.Add(btnOK);
			base.Controls.Add(gridControl1);
			base.Controls.Add(btnMoreLess);
			base.Controls.Add(tbIndCaption);
			base.Controls.Add(cbUseIndCaption);
			base.Controls.Add(tbIndSubCaption);
			base.Controls.Add(cbSubCaption);
			base.Controls.Add(tbDefaultCaption);
			base.Controls.Add(cbUseDefaultCaption);
			base.MaximizeBox = false;
			MaximumSize = new System.Drawing.Size(1000, 1000);
			base.MinimizeBox = false;
			MinimumSize = new System.Drawing.Size(480, 340);
			base.Name = "ConstructorEditCaptionForm";
			base.ShowIcon = false;
			base.ShowInTaskbar = false;
			base.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			Text = "Обозначение";
			base.FormClosed += new System.Windows.Forms.FormClosedEventHandler(ConstructorEditCaptionForm_FormClosed);
			base.Load += new System.EventHandler(ConstructorEditCaptionForm_Load);
			((System.ComponentModel.ISupportInitialize)cbUseDefaultCaption.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)cbUseIndCaption.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)tbDefaultCaption.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)tbIndCaption.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)gridControl1).EndInit();
			((System.ComponentModel.ISupportInitialize)bindingSource).EndInit();
			((System.ComponentModel.ISupportInitialize)grTranslateTable).EndInit();
			((System.ComponentModel.ISupportInitialize)riLanguage).EndInit();
			((System.ComponentModel.ISupportInitialize)tbIndSubCaption.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)cbSubCaption.Properties).EndInit();
			ResumeLayout(false);
		}
	}
}
