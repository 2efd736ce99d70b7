/*
 * Edits a MultiCaption in a dialog: radio buttons pick the default caption, the default
 * sub-caption (only when headerDesignMode is set), or an individual caption with a grid of
 * per-language translations. On Load the form rearranges its layout, restores the saved size and
 * view mode from ConstructorSettings, fills its fields from multiCaption, and builds the language
 * lookup list. Grid handlers keep each language unique and non-empty, handle the Insert and Delete
 * keys, and hide the new-item row once every language is in use. On close the size is always
 * stored, and modified takes saveFormFields's result only when DialogResult is OK.
 */
using AGInterfaces;
using AGInterfaces.UI.Extenders;
using AutoGRAPHShell.Classes;
using AutoGRAPHShell.UI.Extenders;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;


namespace AutoGRAPHShell.UI
{
	public partial class ConstructorEditCaptionForm : DevExpress.XtraEditors.XtraForm
	{
		/// <summary>
		/// Rows bound to the grid through bindingSource1. Validation, key handling and the Insert
		/// target all treat a row handle as an index into this list, which holds because sorting,
		/// grouping and filtering are disabled.
		/// </summary>
		private readonly List<LngItem> lngItems = new List<LngItem>();

		/// <summary>
		/// Must be set before the form loads, because Load reads it without a null check.
		/// </summary>
		public MultiCaption multiCaption;

		public bool modified;

		private ConstructorSettings constructorSettings = new ConstructorSettings();

		/// <summary>
		/// The expanded limits share one height (form height minus grid height minus grid bottom
		/// margin), so in Expanded mode the form cannot be resized vertically.
		/// </summary>
		private Size minSizeExpanded;

		private Size minSizeShrinked;

		private Size maxSizeExpanded;

		private Size maxSizeShrinked;

		/// <summary>
		/// Full form height, kept so it can be restored when switching back to Shrinked and saved
		/// while the height is pinned.
		/// </summary>
		private int expandedHeight;

		/// <summary>
		/// Must be set before Load, which decides whether the sub-caption row is shown.
		/// </summary>
		public bool headerDesignMode = false;

		private System.ComponentModel.IContainer components = null;

		private CheckEdit checkEdit1;

		private CheckEdit checkEdit3;

		private TextEdit textEdit1;

		private TextEdit textEdit2;

		private SimpleButton simpleButton1;

		private SimpleButton simpleButton2;

		private SimpleButton simpleButton3;

		private GridControl gridControl1;

		private GridView gridView1;

		private GridColumn gridColumn1;

		private GridColumn gridColumn2;

		private RepositoryItemLookUpEdit repositoryItemLookUpEdit2;

		private BindingSource bindingSource1;

		private TextEdit textEdit3;

		private CheckEdit checkEdit2;


		public ConstructorSettings ConstructorSettings
		{
			get
			{
				return constructorSettings;
			}
			private set
			{
				constructorSettings = value;
			}
		}

		[TranslatableAttribute]
		public string str_GroupNameByDefault = "";

		[TranslatableAttribute]
		public string str_ParameterNameByDefault = "";

		[TranslatableAttribute]
		public string str_LessViewButtonText = "";

		[TranslatableAttribute]
		public string str_MoreViewButtonText = "";

		[TranslatableAttribute]
		public string str_DuplicatedLanguageError = "";


		public ConstructorEditCaptionForm()
		{
			InitializeComponent();

			ConstructorSettings = ConstructorSettings;
		}

		private void EditCaptionForm_Load(object sender, EventArgs e)
		{
			if (headerDesignMode)
			{
				checkEdit1.Text = str_GroupNameByDefault;
				checkEdit2.Text = str_ParameterNameByDefault;
			}
			else
			{
				checkEdit2.Visible = false;
				textEdit3.Visible = false;
				// With the designer values, 19 + 4 + 20 = 43, plus the 9 margin gives 52, so
				// checkEdit3 moves from 113 to 61 and textEdit2 from 136 to 84, which are the
				// hidden controls' own positions.
				int hiddenEditsHeight = (checkEdit2.Height + checkEdit2.Margin.Bottom + textEdit3.Height);
				int hiddenEditsSpace = hiddenEditsHeight + textEdit3.Margin.Bottom;
				checkEdit3.Top -= (hiddenEditsSpace);
				textEdit2.Top -= (hiddenEditsSpace);
				simpleButton3.Top -= (hiddenEditsSpace);
				// The grid's top moves up and it grows by the same amount, so its bottom edge does
				// not move.
				gridControl1.SetBounds(gridControl1.Left, (gridControl1.Top - hiddenEditsSpace), gridControl1.Width, (gridControl1.Height + hiddenEditsSpace));
			}

			Size editCaptionSize = ConstructorSettings.EditCaptionSize;
			// An empty size means nothing was saved, so the designer size is kept.
			if (!editCaptionSize.IsEmpty) Size = ConstructorSettings.EditCaptionSize;

			minSizeShrinked = new Size(MinimumSize.Width, MinimumSize.Height);
			maxSizeShrinked = new Size(MaximumSize.Width, MaximumSize.Height);

			// Worked out after the saved size is applied, so it uses the restored height. For
			// example, a height of 400 gives 400 - 120 - 9 = 271 for the pinned expanded height.
			int heightOfExpanded = Height - gridControl1.Height;
			int maxHeight = (heightOfExpanded - gridControl1.Margin.Bottom);

			minSizeExpanded = new Size(MinimumSize.Width, maxHeight);

			maxSizeExpanded = new Size(MaximumSize.Width, maxHeight);

			expandedHeight = Height;

			FormViewMode viewMode = ConstructorSettings.EditCaptionViewMode;
			// Any other mode leaves the grid visible and the designer limits in place.
			if (viewMode == FormViewMode.Expanded)
			{
				simpleButton3.Text = str_MoreViewButtonText;
				gridControl1.Visible = false;
				MinimumSize = minSizeExpanded;
				MaximumSize = maxSizeExpanded;
			}
			else if (viewMode == FormViewMode.Shrinked)
				simpleButton3.Text = str_LessViewButtonText;

			this.CenterToParent();

			this.fillCaptionFormFields(multiCaption);

			// A null result is treated as no languages.
			string[] languageNames = AppState.MainWindow.GetLanguageNames();
			if (languageNames == null)
				languageNames = new string[0];

			var languageItems = languageNames
				.Select(name => new LngItem(name, name))
				.ToList();

			// Languages already in the translate table but not offered by the main window are
			// appended, so existing rows can still show their value. The comparison is
			// culture-sensitive and case-sensitive.
			if (multiCaption.TranslateTable != null)
			{
				using (var enumerator = multiCaption.TranslateTable.Keys.GetEnumerator())
				{
					while (enumerator.MoveNext())
					{
						var key = enumerator.Current;
						if (languageItems.All(i => string.Compare(i.language, key) != 0))
							languageItems.Add(new LngItem(key, key));
					}
				}
			}

			repositoryItemLookUpEdit2.DataSource = languageItems.ToArray();
			repositoryItemLookUpEdit2.DropDownRows = languageItems.Count;
		}

		/// <summary>
		/// The radios are checked in priority order: individual caption, then the sub-caption (only
		/// in header design mode), then the default. Checking a radio fires its CheckedChanged
		/// handler, which enables the matching editor.
		/// </summary>
		private void fillCaptionFormFields(MultiCaption multiCaption)
		{
			textEdit1.Text = multiCaption.DefaultCaption;
			textEdit2.Text = multiCaption.IndividualCaption;

			if (multiCaption.UseIndividualCaption)
			{
				checkEdit3.Checked = true;
			}
			else if (headerDesignMode && multiCaption.UseDefaultSubCaption)
			{
				checkEdit2.Checked = true;
			}
			else
			{
				checkEdit1.Checked = true;
			}

			if (headerDesignMode)
				textEdit3.Text = multiCaption.DefaultSubCaption;


			// Translations are appended to lngItems, not put in place of what is there.
			if (multiCaption.TranslateTable != null)
			{
				foreach (var item in multiCaption.TranslateTable)
				{
					lngItems.Add(new LngItem(item.Key, item.Value));
				}
			}
			this.bindingSource1.DataSource = lngItems;
		}

		private void simpleButton3_Click(object sender, EventArgs e)
		{
			// Going to Expanded stores the current height before pinning the limits. Going back
			// restores that height and passes only Y and Height to getCorrectedBounds.
			FormViewMode viewMode = this.ConstructorSettings.EditCaptionViewMode;
			if (viewMode == FormViewMode.Shrinked)
			{
				this.ConstructorSettings.EditCaptionViewMode = FormViewMode.Expanded;
				this.gridControl1.Visible = true;
				this.simpleButton3.Text = this.str_MoreViewButtonText;
				this.expandedHeight = this.Height;
				this.MinimumSize = minSizeExpanded;
				this.MaximumSize = maxSizeExpanded;
			}
			else if (viewMode == FormViewMode.Expanded)
			{
				this.ConstructorSettings.EditCaptionViewMode = FormViewMode.Shrinked;
				this.gridControl1.Visible = true;
				this.simpleButton3.Text = this.str_LessViewButtonText;
				this.MinimumSize = this.minSizeShrinked;
				this.MaximumSize = this.maxSizeShrinked;
				this.Height = this.expandedHeight;
				this.Bounds = this.Bounds.getCorrectedBounds(BoundsSpecified.Y | BoundsSpecified.Height);
			}
		}

		private void checkEdit1_CheckedChanged(object sender, EventArgs e)
		{
			textEdit1.Enabled = checkEdit1.Checked;
		}

		private void textEdit2_CheckedChanged(object sender, EventArgs e)
		{
			textEdit3.Enabled = checkEdit2.Checked;
		}

		private void checkEdit3_CheckedChanged(object sender, EventArgs e)
		{
			// The translation grid is editable only when the individual caption is chosen.
			textEdit2.Enabled = checkEdit3.Checked;
			gridControl1.Enabled = checkEdit3.Checked;
		}

		private void repositoryItemLookUpEdit2_Validating(object sender, BaseContainerValidateEditorEventArgs e)
		{
			// Hooked to gridView1.ValidatingEditor, so the sender is the view, not the lookup
			// editor.
			GridView grid = (GridView)sender;
			bool isLanguageColumn = grid.FocusedColumn.FieldName == "language";
			if (isLanguageColumn)
			{
				string s = (e.Value != null) ? e.Value.ToString() : null;
				bool isDuplicate = false;
				int rowIndex = 0;
				// For example, with rows "en" and "de", choosing "en" on row 1 matches row 0, and
				// 0 != 1, so the value is rejected. On the new-item row the handle is negative, so
				// any match counts.
				while (!isDuplicate && rowIndex < lngItems.Count)
				{
					isDuplicate = (lngItems[rowIndex].language == s && rowIndex != grid.FocusedRowHandle);
					rowIndex++;
				}
				bool duplicateFound = isDuplicate;
				if (duplicateFound)
				{
					e.Valid = false;
					e.ErrorText = str_DuplicatedLanguageError;
				}
			}
		}

		private void gridView1_BeforeLeaveRow(object sender, RowAllowEventArgs e)
		{
			GridView gridView = (GridView)sender;
			LngItem lngItem = (LngItem)gridView.GetRow(e.RowHandle);
			LngItem rowItem = lngItem;
			// A null row is let go without checks.
			bool rowMissing = rowItem == null;
			if (!rowMissing)
			{
				bool languageEmpty = string.IsNullOrWhiteSpace(lngItem.language);
				if (languageEmpty)
				{
					gridView.FocusedColumn = gridColumn1;
					gridView.ShowEditor();
					// Keeps focus on a row whose language is blank and reopens the language
					// editor.
					e.Allow = false;
				}
			}
		}

		private void ConstructorEditCaptionForm_FormClosed(object sender, FormClosedEventArgs e)
		{
			this.saveFormSize();
			bool notAccepted = base.DialogResult != DialogResult.OK;
			if (!notAccepted)
			{
				this.modified = this.saveFormFields(multiCaption);
			}
			else this.modified = false;
		}

		private void saveFormSize()
		{
			// In Expanded mode the full expandedHeight is saved instead of the pinned height, so
			// the next Load restores the full size.
			this.ConstructorSettings.EditCaptionSize = new Size(this.Size.Width,
				(this.ConstructorSettings.EditCaptionViewMode == FormViewMode.Expanded) ? expandedHeight : Size.Height);
		}

		/// <summary>
		/// Hooked to gridView1.KeyDown. Insert focuses visible index lngItems.Count, the position
		/// just past the last data row.
		/// </summary>
		private void ConstructorEditCaptionForm_KeyDown(object sender, KeyEventArgs e)
		{
			Keys keyCode = e.KeyCode;
			int[] selectedRows;
			int visibleIndex;
			int i;

			if (keyCode == Keys.Insert)
			{
				gridView1.ClearSelection();

				gridView1.FocusedRowHandle = gridView1.GetVisibleRowHandle(lngItems.Count);

				e.Handled = true;
				return;
			}
			if (keyCode == Keys.Delete)
			{
				gridView1.BeginUpdate();
				selectedRows = gridView1.GetSelectedRows();
				i = selectedRows.Length - 1;
				visibleIndex = gridView1.GetVisibleIndex(gridView1.FocusedRowHandle);

				// Selected rows are deleted from last to first, so the handles still waiting to be
				// deleted stay valid. Each deleted row above the focus shifts the focus index down
				// by one. For example, with rows 0 to 4, focus on 3 and {1, 3} selected, the index
				// ends at 2, which is the former row 4.
				while (i >= 0)
				{
					int rowHandle = selectedRows[i];
					if (gridView1.GetVisibleIndex(rowHandle) < visibleIndex)
						visibleIndex--;
					gridView1.DeleteRow(rowHandle);
					i--;
				}
				// Clamped to the last row. When no rows remain the index becomes -1.
				if (visibleIndex >= lngItems.Count)
					visibleIndex = lngItems.Count - 1;


				gridView1.FocusedRowHandle = gridView1.GetVisibleRowHandle(visibleIndex);
				gridView1.SelectRow(gridView1.FocusedRowHandle);
				gridView1.EndUpdate();
				e.Handled = true;
			}
		}

		private void buttonEdit1_ButtonPressed(object sender, ButtonPressedEventArgs e)
		{
			ButtonEdit editor = (ButtonEdit)sender;
			GridView view = (GridView)((GridControl)editor.Parent).FocusedView;
			ButtonPredefines buttonKind = e.Button.Kind;

			// Passes the button kind of the lookup's buttons (Combo or Delete) to
			// processDeleteButton on the focused view.
			view.processDeleteButton(buttonKind, null);
		}

		private void gridView1_RowCountChanged(object sender, EventArgs e)
		{
			BindingSource bs = ((GridView)sender).GridControl.DataSource as BindingSource;
			if (bs == null) return;

			LngItem[] languageItems = repositoryItemLookUpEdit2.DataSource as LngItem[];
			List<LngItem> lngItems = bs.DataSource as List<LngItem>;

			// The new-item row is shown only while there are fewer rows than lookup languages. For
			// example, with 3 languages and 3 rows it is hidden.
			gridView1.OptionsView.NewItemRowPosition = (lngItems.Count < languageItems.Length) ?
				NewItemRowPosition.Bottom : NewItemRowPosition.None;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.checkEdit1 = new CheckEdit();
			this.checkEdit3 = new CheckEdit();
			this.textEdit1 = new TextEdit();
			this.textEdit2 = new TextEdit();
			this.simpleButton1 = new SimpleButton();
			this.simpleButton2 = new SimpleButton();
			this.simpleButton3 = new SimpleButton();
			this.gridControl1 = new GridControl();
			this.bindingSource1 = new BindingSource(this.components);
			this.gridView1 = new GridView();
			this.gridColumn1 = new GridColumn();
			this.repositoryItemLookUpEdit2 = new RepositoryItemLookUpEdit();
			this.gridColumn2 = new GridColumn();
			this.textEdit3 = new TextEdit();
			this.checkEdit2 = new CheckEdit();
			((ISupportInitialize)(this.checkEdit1.Properties)).BeginInit();
			((ISupportInitialize)(this.checkEdit3.Properties)).BeginInit();
			((ISupportInitialize)(this.textEdit1.Properties)).BeginInit();
			((ISupportInitialize)(this.textEdit2.Properties)).BeginInit();
			((ISupportInitialize)(this.gridControl1)).BeginInit();
			((ISupportInitialize)(this.bindingSource1)).BeginInit();
			((ISupportInitialize)(this.gridView1)).BeginInit();
			((ISupportInitialize)(this.repositoryItemLookUpEdit2)).BeginInit();
			((ISupportInitialize)(this.textEdit3.Properties)).BeginInit();
			((ISupportInitialize)(this.checkEdit2.Properties)).BeginInit();
			this.SuspendLayout();

			this.checkEdit1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.checkEdit1.EditValue = true;
			this.checkEdit1.Location = new Point(9, 9);
			this.checkEdit1.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
			this.checkEdit1.Name = "checkEdit1";
			this.checkEdit1.Properties.Caption = "";
			this.checkEdit1.Properties.CheckStyle = CheckStyles.Radio;
			this.checkEdit1.Properties.RadioGroupIndex = 0;
			this.checkEdit1.Size = new Size(454, 19);
			this.checkEdit1.TabIndex = 0;
			this.checkEdit1.CheckedChanged += new EventHandler(this.checkEdit1_CheckedChanged);

			this.checkEdit3.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.checkEdit3.Location = new Point(9, 113);
			this.checkEdit3.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
			this.checkEdit3.Name = "checkEdit3";
			this.checkEdit3.Properties.Caption = "";
			this.checkEdit3.Properties.CheckStyle = CheckStyles.Radio;
			this.checkEdit3.Properties.RadioGroupIndex = 0;
			this.checkEdit3.Size = new Size(454, 19);
			this.checkEdit3.TabIndex = 4;
			this.checkEdit3.TabStop = false;
			this.checkEdit3.CheckedChanged += new EventHandler(this.checkEdit3_CheckedChanged);

			this.textEdit1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.textEdit1.Location = new Point(25, 32);
			this.textEdit1.Margin = new System.Windows.Forms.Padding(0, 0, 0, 9);
			this.textEdit1.Name = "textEdit1";
			this.textEdit1.Properties.ReadOnly = true;
			this.textEdit1.Size = new Size(438, 20);
			this.textEdit1.TabIndex = 1;

			this.textEdit2.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.textEdit2.Enabled = false;
			this.textEdit2.Location = new Point(25, 136);
			this.textEdit2.Margin = new System.Windows.Forms.Padding(0, 0, 0, 9);
			this.textEdit2.Name = "textEdit2";
			this.textEdit2.Size = new Size(438, 20);
			this.textEdit2.TabIndex = 5;

			this.simpleButton1.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.simpleButton1.DialogResult = DialogResult.Cancel;
			this.simpleButton1.Location = new Point(383, 326);
			this.simpleButton1.Margin = new System.Windows.Forms.Padding(0);
			this.simpleButton1.Name = "simpleButton1";
			this.simpleButton1.Size = new Size(80, 23);
			this.simpleButton1.TabIndex = 9;
			this.simpleButton1.Text = "";

			this.simpleButton2.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.simpleButton2.DialogResult = DialogResult.OK;
			this.simpleButton2.Location = new Point(299, 326);
			this.simpleButton2.Margin = new System.Windows.Forms.Padding(0, 0, 4, 0);
			this.simpleButton2.Name = "simpleButton2";
			this.simpleButton2.Size = new Size(80, 23);
			this.simpleButton2.TabIndex = 8;
			this.simpleButton2.Text = "";

			this.simpleButton3.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.simpleButton3.Location = new Point(383, 165);
			this.simpleButton3.Margin = new System.Windows.Forms.Padding(0, 0, 0, 9);
			this.simpleButton3.Name = "simpleButton3";
			this.simpleButton3.Size = new Size(80, 23);
			this.simpleButton3.TabIndex = 6;
			this.simpleButton3.Click += new EventHandler(this.simpleButton3_Click);

			this.gridControl1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.gridControl1.Cursor = Cursors.Default;
			this.gridControl1.DataSource = this.bindingSource1;
			this.gridControl1.Enabled = false;
			this.gridControl1.Location = new Point(25, 197);
			this.gridControl1.MainView = this.gridView1;
			this.gridControl1.Margin = new System.Windows.Forms.Padding(0, 0, 0, 9);
			this.gridControl1.Name = "gridControl1";
			this.gridControl1.RepositoryItems.AddRange(new RepositoryItem[] { this.repositoryItemLookUpEdit2 });
			this.gridControl1.Size = new Size(438, 120);
			this.gridControl1.TabIndex = 7;
			this.gridControl1.ViewCollection.AddRange(new BaseView[] { this.gridView1 });

			this.gridView1.Columns.AddRange(new GridColumn[] { this.gridColumn1, this.gridColumn2 });
			this.gridView1.FocusRectStyle = DrawFocusRectStyle.None;
			this.gridView1.GridControl = this.gridControl1;
			this.gridView1.Name = "gridView1";
			this.gridView1.OptionsBehavior.AllowAddRows = DefaultBoolean.True;
			this.gridView1.OptionsBehavior.AllowDeleteRows = DefaultBoolean.True;
			this.gridView1.OptionsBehavior.EditorShowMode = EditorShowMode.MouseDownFocused;
			this.gridView1.OptionsBehavior.FocusLeaveOnTab = true;
			this.gridView1.OptionsCustomization.AllowColumnMoving = false;
			this.gridView1.OptionsCustomization.AllowFilter = false;
			this.gridView1.OptionsCustomization.AllowGroup = false;
			this.gridView1.OptionsCustomization.AllowQuickHideColumns = false;
			this.gridView1.OptionsCustomization.AllowSort = false;
			this.gridView1.OptionsMenu.EnableColumnMenu = false;
			this.gridView1.OptionsMenu.EnableFooterMenu = false;
			this.gridView1.OptionsMenu.EnableGroupPanelMenu = false;
			this.gridView1.OptionsMenu.ShowAutoFilterRowItem = false;
			this.gridView1.OptionsMenu.ShowDateTimeGroupIntervalItems = false;
			this.gridView1.OptionsMenu.ShowGroupSortSummaryItems = false;
			this.gridView1.OptionsNavigation.UseTabKey = false;
			this.gridView1.OptionsSelection.EnableAppearanceFocusedCell = false;
			this.gridView1.OptionsSelection.MultiSelect = true;
			this.gridView1.OptionsView.NewItemRowPosition = NewItemRowPosition.Bottom;
			this.gridView1.OptionsView.ShowGroupPanel = false;
			this.gridView1.OptionsView.ShowHorizontalLines = DefaultBoolean.False;
			this.gridView1.OptionsView.ShowVerticalLines = DefaultBoolean.False;
			this.gridView1.OptionsView.ShowViewCaption = true;
			this.gridView1.ViewCaption = "";
			this.gridView1.BeforeLeaveRow += new RowAllowEventHandler(this.gridView1_BeforeLeaveRow);
			this.gridView1.KeyDown += new KeyEventHandler(this.ConstructorEditCaptionForm_KeyDown);
			this.gridView1.ValidatingEditor += new BaseContainerValidateEditorEventHandler(this.repositoryItemLookUpEdit2_Validating);
			this.gridView1.RowCountChanged += new EventHandler(this.gridView1_RowCountChanged);

			this.gridColumn1.AppearanceHeader.Options.UseTextOptions = true;
			this.gridColumn1.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
			this.gridColumn1.Caption = "";
			this.gridColumn1.ColumnEdit = this.repositoryItemLookUpEdit2;
			this.gridColumn1.FieldName = "language";
			this.gridColumn1.Name = "gridColumn1";
			this.gridColumn1.OptionsColumn.AllowSize = false;
			this.gridColumn1.OptionsColumn.FixedWidth = true;
			this.gridColumn1.Visible = true;
			this.gridColumn1.VisibleIndex = 0;

			this.repositoryItemLookUpEdit2.AllowNullInput = DefaultBoolean.False;
			this.repositoryItemLookUpEdit2.AutoHeight = false;
			this.repositoryItemLookUpEdit2.Buttons.AddRange(new EditorButton[] {
				new EditorButton(ButtonPredefines.Combo),
				new EditorButton(ButtonPredefines.Delete)});
			this.repositoryItemLookUpEdit2.Columns.AddRange(new LookUpColumnInfo[] {
				new LookUpColumnInfo("", "")});
			this.repositoryItemLookUpEdit2.DisplayMember = "";
			this.repositoryItemLookUpEdit2.Name = "repositoryItemLookUpEdit2";
			this.repositoryItemLookUpEdit2.NullText = "";
			this.repositoryItemLookUpEdit2.PopupFormMinSize = new Size(20, 0);
			this.repositoryItemLookUpEdit2.ShowFooter = false;
			this.repositoryItemLookUpEdit2.ShowHeader = false;
			this.repositoryItemLookUpEdit2.ValueMember = "language";
			this.repositoryItemLookUpEdit2.ButtonPressed += new ButtonPressedEventHandler(this.buttonEdit1_ButtonPressed);

			this.gridColumn2.AppearanceHeader.Options.UseTextOptions = true;
			this.gridColumn2.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
			this.gridColumn2.Caption = "";
			this.gridColumn2.FieldName = "";
			this.gridColumn2.Name = "gridColumn2";
			this.gridColumn2.Visible = true;
			this.gridColumn2.VisibleIndex = 1;

			this.textEdit3.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.textEdit3.Enabled = false;
			this.textEdit3.Location = new Point(25, 84);
			this.textEdit3.Margin = new System.Windows.Forms.Padding(0, 0, 0, 9);
			this.textEdit3.Name = "textEdit3";
			this.textEdit3.Properties.ReadOnly = true;
			this.textEdit3.Size = new Size(438, 20);
			this.textEdit3.TabIndex = 3;

			this.checkEdit2.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.checkEdit2.Location = new Point(9, 61);
			this.checkEdit2.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
			this.checkEdit2.Name = "checkEdit2";
			this.checkEdit2.Properties.Caption = "";
			this.checkEdit2.Properties.CheckStyle = CheckStyles.Radio;
			this.checkEdit2.Properties.RadioGroupIndex = 0;
			this.checkEdit2.Size = new Size(454, 19);
			this.checkEdit2.TabIndex = 2;
			this.checkEdit2.TabStop = false;
			this.checkEdit2.CheckedChanged += new EventHandler(this.textEdit2_CheckedChanged);

			this.AcceptButton = this.simpleButton2;
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.CancelButton = this.simpleButton1;
			this.ClientSize = new Size(472, 358);
			this.Controls.Add(this.simpleButton1);
			this.Controls.Add(this.simpleButton2);
			this.Controls.Add(this.gridControl1);
			this.Controls.Add(this.simpleButton3);
			this.Controls.Add(this.textEdit2);
			this.Controls.Add(this.checkEdit3);
			this.Controls.Add(this.textEdit3);
			this.Controls.Add(this.checkEdit2);
			this.Controls.Add(this.textEdit1);
			this.Controls.Add(this.checkEdit1);
			this.MaximizeBox = false;
			this.MaximumSize = new Size(1000, 1000);
			this.MinimizeBox = false;
			this.MinimumSize = new Size(480, 340);
			this.Name = "ConstructorEditCaptionForm";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.Manual;
			this.Text = "";
			this.FormClosed += new FormClosedEventHandler(this.ConstructorEditCaptionForm_FormClosed);
			this.Load += new EventHandler(this.EditCaptionForm_Load);
			((ISupportInitialize)(this.checkEdit1.Properties)).EndInit();
			((ISupportInitialize)(this.checkEdit3.Properties)).EndInit();
			((ISupportInitialize)(this.textEdit1.Properties)).EndInit();
			((ISupportInitialize)(this.textEdit2.Properties)).EndInit();
			((ISupportInitialize)(this.gridControl1)).EndInit();
			((ISupportInitialize)(this.bindingSource1)).EndInit();
			((ISupportInitialize)(this.gridView1)).EndInit();
			((ISupportInitialize)(this.repositoryItemLookUpEdit2)).EndInit();
			((ISupportInitialize)(this.textEdit3.Properties)).EndInit();
			((ISupportInitialize)(this.checkEdit2.Properties)).EndInit();
			this.ResumeLayout(false);
		}
	}
}
