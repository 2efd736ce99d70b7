/*
 * A dialog for editing a StoreMultiCaption: one individual caption plus a table of translations
 * keyed by language. On load it restores the saved size and view mode, fills the text box, and
 * binds the grid to ChongTranslates, a list of language/value items. Grid handlers keep each
 * language unique and non-blank, and hide the new-item row once every offered language is used.
 * The view button shows or hides the grid and stores the mode in settings. On close the size is
 * always saved, but the caption and a rebuilt table are written back only on OK, and
 * CaptionChanged records whether anything differed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using AGInterfaces;
using AutoGRAPHShell.Classes;
using AutoGRAPHShell.UI.Extenders;
using AGInterfaces.UI.Extenders;
using DevExpress.XtraGrid.Views.Grid;

namespace AutoGRAPHShell.UI
{
    public class DesktopEditCaptionForm : XtraForm
    {
        /// <summary>
        /// The caption object is kept and only read in Load; it is written only from FormClosed
        /// after OK.
        /// </summary>
        public DesktopEditCaptionForm(StoreMultiCaption multiCaption)
        {
            InitializeComponent();
            _multiCaption = multiCaption;
        }

        /// <summary>
        /// Passing true to Obsolete makes any call a compile error, so callers must go through the
        /// constructor that supplies a caption; this one leaves _multiCaption null.
        /// </summary>
        [Obsolete("Use constructor with parameters", true)]
        public DesktopEditCaptionForm()
        {
            InitializeComponent();
        }

        [Translatable] public string StrLessViewButtonText = "Скрыть переводы";
        [Translatable] public string StrMoreViewButtonText = "Показать переводы";
        [Translatable] public string StrDuplicatedLanguageError = "Этот язык уже существует";

        /// <summary>
        /// Working copy of the translations, edited in place through gridBindingSource; validation,
        /// row deletion and the final commit all read this list rather than the grid.
        /// </summary>
        private readonly List<LngItem> ChongTranslates = new List<LngItem>();
        /// <summary>
        /// False after any close; true only when OK was pressed and the title or the translation
        /// table actually changed.
        /// </summary>
        internal bool CaptionChanged;
        readonly StoreMultiCaption _multiCaption;
        /// <summary>
        /// Holds the designer minimum size (full mode); _changedFormSize is the same width with the
        /// collapsed height.
        /// </summary>
        System.Drawing.Size _originalFormSize;
        System.Drawing.Size _changedFormSize;

        System.Drawing.Size _origianalFormMaxSize;
        System.Drawing.Size _defaultTranslateViewFormMaxSize;

        /// <summary>
        /// Height of the form with the grid shown; kept while collapsed so expanding or closing can
        /// restore it.
        /// </summary>
        int _fullWindowModeHeight;

        private IContainer components;
        private TextEdit TextBoxTitle;
        private SimpleButton ButtonCancel;
        private SimpleButton ButtonOK;
        private SimpleButton ButtonView;
        private GridControl GridControl;
        private GridView gridView1;
        private GridColumn columnLanguage;
        private GridColumn columnValue;
        private BindingSource gridBindingSource;
        private RepositoryItemLookUpEdit repositoryItemLookUpEditLanguages;
        private RepositoryItemLookUpEdit repositoryItemLookUpEdit1;
        private RepositoryItemLookUpEdit repositoryItemLookUpEdit2;
        private RepositoryItemLookUpEdit repositoryItemLookUpEdit3;
        private RepositoryItemLookUpEdit repositoryItemLookUpEdit4;

        private void DesktopEditCaptionForm_Load(object sender, EventArgs e)
        {
            // The saved size is applied before any size is captured, so the full-mode height below
            // reflects the restored window.
            var savedSize = Properties.Settings.Default.EditCaptionSize;
            if (!savedSize.IsEmpty)
                Size = Properties.Settings.Default.EditCaptionSize;

            _originalFormSize = new Size(MinimumSize.Width, MinimumSize.Height);
            _origianalFormMaxSize = new Size(MaximumSize.Width, MaximumSize.Height);

            // The collapsed height is derived while the grid is still laid out; e.g. Height 300,
            // grid 150, bottom margin 9 gives 141.
            int collapsedHeight = Height - GridControl.Height - GridControl.Margin.Bottom;
            _changedFormSize = new Size(MinimumSize.Width, collapsedHeight);
            _defaultTranslateViewFormMaxSize = new Size(MaximumSize.Width, collapsedHeight);
            _fullWindowModeHeight = Height;

            var viewMode = Properties.Settings.Default.EditCaptionViewMode;
            if (viewMode == FormViewMode.Simple)
            {
                ButtonView.Text = StrMoreViewButtonText;

                GridControl.Visible = false;
                MinimumSize = _changedFormSize;
                MaximumSize = _defaultTranslateViewFormMaxSize;
            }
            else if (viewMode == FormViewMode.Extended)
            {
                ButtonView.Text = StrLessViewButtonText;
            }

            CenterToParent();

            TextBoxTitle.Text = _multiCaption.IndividualCaption;
            // Offered languages are the combined resource languages plus any key already in the
            // table, so existing translations stay selectable even when not in the resource list.
            var languages = AppStartup.ImageResources.LanguagesCombine() ?? new string[0];
            var addedLng = languages.Select(x => new LngItem(x, x)).ToList();
            if (_multiCaption.TranslateTable != null)
            {
                foreach (var pair in _multiCaption.TranslateTable)
                {
                    if (addedLng.All(x => string.Compare(x.language, pair.Key) != 0))
                        addedLng.Add(new LngItem(pair.Key, pair.Key));
                    ChongTranslates.Add(new LngItem(pair.Key, pair.Value));
                }
            }
            gridBindingSource.DataSource = ChongTranslates;

            repositoryItemLookUpEditLanguages.DataSource = addedLng.ToArray();
            // One drop-down row per language, so the whole list shows without scrolling.
            repositoryItemLookUpEditLanguages.DropDownRows = addedLng.Count;
        }

        private void ButtonView_Click(object sender, EventArgs e)
        {
            if (Properties.Settings.Default.EditCaptionViewMode == FormViewMode.Simple)
            {
                ButtonView.Text = StrLessViewButtonText;

                // The mode is switched in settings, and that setting, not the grid's visibility,
                // decides the next click and the size saved on close.
                Properties.Settings.Default.EditCaptionViewMode = FormViewMode.Extended;
                GridControl.Visible = true;
                MinimumSize = _originalFormSize;
                MaximumSize = _origianalFormMaxSize;
                // The limits are widened before the height is restored, otherwise the collapsed
                // maximum would clip it.
                Height = _fullWindowModeHeight;
                Bounds = GraphicsExtenders.getCorrectedBounds(Bounds, BoundsSpecified.Y | BoundsSpecified.Height);
            }
            else if (Properties.Settings.Default.EditCaptionViewMode == FormViewMode.Extended)
            {
                ButtonView.Text = StrMoreViewButtonText;

                Properties.Settings.Default.EditCaptionViewMode = FormViewMode.Simple;
                GridControl.Visible = false;
                // The current height is remembered before the limits shrink the form.
                _fullWindowModeHeight = Height;
                MinimumSize = _changedFormSize;
                MaximumSize = _defaultTranslateViewFormMaxSize;
            }
        }

        private void gridView1_ValidatingEditor(object sender, BaseContainerValidateEditorEventArgs e)
        {
            GridView grid_view = (GridView)sender;

            // Only the language column is checked; values may repeat freely.
            if (grid_view.FocusedColumn.FieldName == "language")
            {
                object text = e.Value;

                string lng = text != null ? (e.Value).ToString() : null;

                bool hasAny = false;
                for (int i = 0; i < ChongTranslates.Count; i++)
                {
                    // Row handles are used as list indices here, skipping the row being edited so
                    // that re-selecting its own language is not reported as a duplicate.
                    if (i == grid_view.FocusedRowHandle) continue;

                    if (ChongTranslates[i].language == lng)
                    {
                        hasAny = true;
                        break;
                    }
                }
                if (hasAny)
                {
                    e.Valid = false;
                    e.ErrorText = StrDuplicatedLanguageError;
                }
            }
        }

        private void gridView1_BeforeLeaveRow(object sender, RowAllowEventArgs e)
        {
            var grid_view = (GridView)sender;
            var item = (LngItem)grid_view.GetRow(e.RowHandle);

            // No item behind the row handle, so there is nothing to check.
            if (item == null) return;

            // language is set
            if (!string.IsNullOrWhiteSpace(item.language)) return;

            grid_view.FocusedColumn = columnLanguage;
            grid_view.ShowEditor();
            // A row with a blank language cannot be left; focus goes back to its language editor
            // instead.
            e.Allow = false;
        }

        private void CloseForm()
        {
            Properties.Settings.Default.EditCaptionSize = new Size(
                Size.Width, Properties.Settings.Default.EditCaptionViewMode != FormViewMode.Simple ? Height : _fullWindowModeHeight);
        }

        private void DesktopEditCaptionForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            CloseForm();
            // Reset first so that a cancelled dialog always reports no change.
            CaptionChanged = false;

            if (DialogResult != DialogResult.OK) return;
            {
                if (_multiCaption.IndividualCaption != TextBoxTitle.Text)
                {
                    _multiCaption.IndividualCaption = TextBoxTitle.Text;
                    CaptionChanged = true;
                }

                SortedDictionary<string, string> dict = null;

                foreach (var item in ChongTranslates)
                {
                    // if language is empty, then skip it
                    if (string.IsNullOrWhiteSpace(item.language))
                        continue;

                    // Created lazily: if no row has a language, dict stays null and the table
                    // becomes null when it is saved.
                    if (dict == null) dict = new SortedDictionary<string, string>();

                    dict.Add(item.language, item.value);
                }

                bool hasChanges = false;
                int oldCount = _multiCaption.TranslateTable != null ? _multiCaption.TranslateTable.Count : 0;
                // An absent old table and an empty new one both count as zero, so that case
                // reports no change.
                int newCount = dict != null ? dict.Count : 0;
                // if count is different
                if (oldCount == newCount)
                {
                    // Entries are compared by position, so the same pairs in a different order
                    // count as a change.
                    for (int i = 0; i < newCount; i++)
                    {
                        KeyValuePair<string, string> item1 = _multiCaption.TranslateTable.ElementAt(i);
                        KeyValuePair<string, string> item2 = dict.ElementAt(i);
                        if (item1.Key != item2.Key || item1.Value != item2.Value)
                        {
                            hasChanges = true;
                            break;
                        }
                    }
                }
                else
                    hasChanges = true;

                // if sorted dictionaries is not equals, then save result
                if (hasChanges)
                {
                    _multiCaption.TranslateTable = dict;
                    CaptionChanged = true;
                }
            }
        }

        private void gridView1_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Insert:
                    gridView1.ClearSelection();
                    // The visible index equal to the row count lies one past the last data row,
                    // which focuses the new-item row at the bottom.
                    gridView1.FocusedRowHandle = gridView1.GetVisibleRowHandle(ChongTranslates.Count);
                    e.Handled = true;
                    break;
                case Keys.Delete:
                    {
                        gridView1.BeginUpdate();

                        int focusedIndex = gridView1.GetVisibleIndex(gridView1.FocusedRowHandle);
                        int[] selectedIndexs = gridView1.GetSelectedRows();
                        // Rows are deleted from the last selected to the first, and focusedIndex
                        // drops by one for each deleted row above it; e.g. five rows, focus on 3,
                        // rows 1 and 3 selected: deleting 3 leaves it at 3, deleting 1 moves it to
                        // 2.
                        for (int i = selectedIndexs.Length - 1; i >= 0; i--)
                        {
                            Int32 index = Convert.ToInt32(selectedIndexs[i]);
                            if (gridView1.GetVisibleIndex(index) < focusedIndex) focusedIndex--;
                            gridView1.DeleteRow(index);
                        }

                        // Clamps to the last remaining row; an empty list gives -1.
                        if (focusedIndex >= ChongTranslates.Count) focusedIndex = ChongTranslates.Count - 1;
                        gridView1.FocusedRowHandle = gridView1.GetVisibleRowHandle(focusedIndex);
                        gridView1.SelectRow(gridView1.FocusedRowHandle);

                        gridView1.EndUpdate();
                        e.Handled = true;
                    }
                    break;
            }

        }

        private void repositoryItemLookUpEditLanguagesButton_ButtonPressed(object sender, ButtonPressedEventArgs e)
        {
            // The in-place editor's parent is taken as the grid so its focused view can be passed
            // on with the pressed button's kind.
            GridControl grid = ((ButtonEdit)sender).Parent as GridControl;
            GridViewExtenders.processDeleteButton((GridView)grid.FocusedView, e.Button.Kind, null);
        }

        private void OnLanguageView_RowCountChanged(object sender, EventArgs e)
        {
            if (!(((GridView)sender).GridControl.DataSource is BindingSource source)) return;
            if (!(repositoryItemLookUpEditLanguages.DataSource is LngItem[] arrayCountry)) return;
            if (!(source.DataSource is List<LngItem> list_already_use)) return;

            // The new-item row is hidden once the rows use as many languages as are offered, e.g.
            // three languages and three rows.
            gridView1.OptionsView.NewItemRowPosition =
                list_already_use.Count < arrayCountry.Length ? NewItemRowPosition.Bottom : NewItemRowPosition.None;
        }

        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container, which owns gridBindingSource.
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.repositoryItemLookUpEditLanguages = new RepositoryItemLookUpEdit();
            this.TextBoxTitle = new TextEdit();
            this.ButtonCancel = new SimpleButton();
            this.ButtonOK = new SimpleButton();
            this.ButtonView = new SimpleButton();
            this.GridControl = new GridControl();
            this.gridBindingSource = new BindingSource(this.components);
            this.gridView1 = new GridView();
            this.columnLanguage = new GridColumn();
            this.columnValue = new GridColumn();
            this.repositoryItemLookUpEdit1 = new RepositoryItemLookUpEdit();
            this.repositoryItemLookUpEdit2 = new RepositoryItemLookUpEdit();
            this.repositoryItemLookUpEdit3 = new RepositoryItemLookUpEdit();
            this.repositoryItemLookUpEdit4 = new RepositoryItemLookUpEdit();
            ((ISupportInitialize)(this.repositoryItemLookUpEditLanguages)).BeginInit();
            ((ISupportInitialize)(this.TextBoxTitle.Properties)).BeginInit();
            ((ISupportInitialize)(this.GridControl)).BeginInit();
            ((ISupportInitialize)(this.gridBindingSource)).BeginInit();
            ((ISupportInitialize)(this.gridView1)).BeginInit();
            ((ISupportInitialize)(this.repositoryItemLookUpEdit1)).BeginInit();
            ((ISupportInitialize)(this.repositoryItemLookUpEdit2)).BeginInit();
            ((ISupportInitialize)(this.repositoryItemLookUpEdit3)).BeginInit();
            ((ISupportInitialize)(this.repositoryItemLookUpEdit4)).BeginInit();
            this.SuspendLayout();
            // 
            // repositoryItemLookUpEditLanguages
            // 
            this.repositoryItemLookUpEditLanguages.AllowNullInput = DefaultBoolean.False;
            this.repositoryItemLookUpEditLanguages.AutoHeight = false;
            this.repositoryItemLookUpEditLanguages.Buttons.AddRange(new EditorButton[] {
                new EditorButton((ButtonPredefines)(-5)),
                new EditorButton((ButtonPredefines)2)});
            this.repositoryItemLookUpEditLanguages.Columns.AddRange(new LookUpColumnInfo[] {
                new LookUpColumnInfo(StringResolver.Decode("", 60261), StringResolver.Decode("", 58519))});
            this.repositoryItemLookUpEditLanguages.DisplayMember = StringResolver.Decode("", 60261);
            this.repositoryItemLookUpEditLanguages.Name = StringResolver.Decode("", 61222);
            this.repositoryItemLookUpEditLanguages.NullText = "";
            this.repositoryItemLookUpEditLanguages.PopupFormMinSize = new System.Drawing.Size(20, 0);
            this.repositoryItemLookUpEditLanguages.ShowFooter = false;
            this.repositoryItemLookUpEditLanguages.ShowHeader = false;
            this.repositoryItemLookUpEditLanguages.ValueMember = StringResolver.Decode("", 61450);
            this.repositoryItemLookUpEditLanguages.ButtonPressed += new ButtonPressedEventHandler(this.repositoryItemLookUpEditLanguagesButton_ButtonPressed);
            // 
            // TextBoxTitle
            // 
            this.TextBoxTitle.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.TextBoxTitle.Location = new System.Drawing.Point(12, 9);
            this.TextBoxTitle.Margin = new System.Windows.Forms.Padding(0, 0, 0, 9);
            this.TextBoxTitle.Name = StringResolver.Decode("", 60198);
            this.TextBoxTitle.Size = new System.Drawing.Size(452, 20);
            this.TextBoxTitle.TabIndex = 5;
            // 
            // ButtonCancel
            // 
            this.ButtonCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.ButtonCancel.DialogResult = DialogResult.Cancel;
            this.ButtonCancel.Location = new System.Drawing.Point(384, 229);
            this.ButtonCancel.Margin = new System.Windows.Forms.Padding(0);
            this.ButtonCancel.Name = StringResolver.Decode("", 60323);
            this.ButtonCancel.Size = new System.Drawing.Size(80, 23);
            this.ButtonCancel.TabIndex = 9;
            this.ButtonCancel.Text = StringResolver.Decode("", 63589);
            // 
            // ButtonOK
            // 
            this.ButtonOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.ButtonOK.DialogResult = DialogResult.OK;
            this.ButtonOK.Location = new System.Drawing.Point(300, 229);
            this.ButtonOK.Margin = new System.Windows.Forms.Padding(0, 0, 4, 0);
            this.ButtonOK.Name = StringResolver.Decode("", 63069);
            this.ButtonOK.Size = new System.Drawing.Size(80, 23);
            this.ButtonOK.TabIndex = 8;
            this.ButtonOK.Text = StringResolver.Decode("", 60420);
            // 
            // ButtonView
            // 
            this.ButtonView.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.ButtonView.Location = new System.Drawing.Point(384, 38);
            this.ButtonView.Margin = new System.Windows.Forms.Padding(0, 0, 0, 9);
            this.ButtonView.Name = StringResolver.Decode("", 62545);
            this.ButtonView.Size = new System.Drawing.Size(80, 23);
            this.ButtonView.TabIndex = 6;
            this.ButtonView.Click += new EventHandler(this.ButtonView_Click);
            // 
            // GridControl
            // 
            this.GridControl.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.GridControl.Cursor = System.Windows.Forms.Cursors.Default;
            this.GridControl.DataSource = this.gridBindingSource;
            this.GridControl.Location = new System.Drawing.Point(12, 70);
            this.GridControl.MainView = this.gridView1;
            this.GridControl.Margin = new System.Windows.Forms.Padding(0, 0, 0, 9);
            this.GridControl.Name = StringResolver.Decode("", 59225);
            this.GridControl.Size = new System.Drawing.Size(452, 150);
            this.GridControl.TabIndex = 7;
            this.GridControl.ViewCollection.AddRange(new BaseView[] {
                this.gridView1});
            // 
            // gridView1
            // 
            this.gridView1.Columns.AddRange(new GridColumn[] {
                this.columnLanguage,
                this.columnValue});
            this.gridView1.FocusRectStyle = DrawFocusRectStyle.None;
            this.gridView1.GridControl = this.GridControl;
            this.gridView1.Name = StringResolver.Decode("", 60718);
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
            this.gridView1.ViewCaption = StringResolver.Decode("", 62462);
            this.gridView1.BeforeLeaveRow += new RowAllowEventHandler(this.gridView1_BeforeLeaveRow);
            this.gridView1.KeyDown += new KeyEventHandler(this.gridView1_KeyDown);
            this.gridView1.ValidatingEditor += new BaseContainerValidateEditorEventHandler(this.gridView1_ValidatingEditor);
            this.gridView1.RowCountChanged += new EventHandler(this.OnLanguageView_RowCountChanged);
            // 
            // columnLanguage
            // 
            this.columnLanguage.AppearanceHeader.Options.UseTextOptions = true;
            this.columnLanguage.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            this.columnLanguage.Caption = StringResolver.Decode("", 58519);
            this.columnLanguage.ColumnEdit = this.repositoryItemLookUpEditLanguages;
            this.columnLanguage.FieldName = StringResolver.Decode("", 61450);
            this.columnLanguage.Name = StringResolver.Decode("", 60836);
            this.columnLanguage.OptionsColumn.AllowSize = false;
            this.columnLanguage.OptionsColumn.FixedWidth = true;
            this.columnLanguage.Visible = true;
            this.columnLanguage.VisibleIndex = 0;
            // 
            // columnValue
            // 
            this.columnValue.AppearanceHeader.Options.UseTextOptions = true;
            this.columnValue.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            this.columnValue.Caption = StringResolver.Decode("", 60001);
            this.columnValue.FieldName = StringResolver.Decode("", 60261);
            this.columnValue.Name = StringResolver.Decode("", 62893);
            this.columnValue.Visible = true;
            this.columnValue.VisibleIndex = 1;
            // 
            // repositoryItemLookUpEdit1
            // 
            this.repositoryItemLookUpEdit1.AllowNullInput = DefaultBoolean.False;
            this.repositoryItemLookUpEdit1.AutoHeight = false;
            this.repositoryItemLookUpEdit1.Buttons.AddRange(new EditorButton[] {
                new EditorButton((ButtonPredefines)(-5)),
                new EditorButton((ButtonPredefines)2)});
            this.repositoryItemLookUpEdit1.Columns.AddRange(new LookUpColumnInfo[] {
                new LookUpColumnInfo(StringResolver.Decode("", 60261), StringResolver.Decode("", 58519))});
            this.repositoryItemLookUpEdit1.DisplayMember = StringResolver.Decode("", 60261);
            this.repositoryItemLookUpEdit1.Name = StringResolver.Decode("", 59408);
            this.repositoryItemLookUpEdit1.NullText = "";
            this.repositoryItemLookUpEdit1.PopupFormMinSize = new System.Drawing.Size(20, 0);
            this.repositoryItemLookUpEdit1.ShowFooter = false;
            this.repositoryItemLookUpEdit1.ShowHeader = false;
            this.repositoryItemLookUpEdit1.ValueMember = StringResolver.Decode("", 61450);
            // 
            // repositoryItemLookUpEdit2
            // 
            this.repositoryItemLookUpEdit2.AllowNullInput = DefaultBoolean.False;
            this.repositoryItemLookUpEdit2.AutoHeight = false;
            this.repositoryItemLookUpEdit2.Buttons.AddRange(new EditorButton[] {
                new EditorButton((ButtonPredefines)(-5)),
                new EditorButton((ButtonPredefines)2)});
            this.repositoryItemLookUpEdit2.Columns.AddRange(new LookUpColumnInfo[] {
                new LookUpColumnInfo(StringResolver.Decode("", 60261), StringResolver.Decode("", 58519))});
            this.repositoryItemLookUpEdit2.DisplayMember = StringResolver.Decode("", 60261);
            this.repositoryItemLookUpEdit2.Name = StringResolver.Decode("", 60520);
            this.repositoryItemLookUpEdit2.NullText = "";
            this.repositoryItemLookUpEdit2.PopupFormMinSize = new System.Drawing.Size(20, 0);
            this.repositoryItemLookUpEdit2.ShowFooter = false;
            this.repositoryItemLookUpEdit2.ShowHeader = false;
            this.repositoryItemLookUpEdit2.ValueMember = StringResolver.Decode("", 61450);
            // 
            // repositoryItemLookUpEdit3
            // 
            this.repositoryItemLookUpEdit3.AllowNullInput = DefaultBoolean.False;
            this.repositoryItemLookUpEdit3.AutoHeight = false;
            this.repositoryItemLookUpEdit3.Buttons.AddRange(new EditorButton[] {
                new EditorButton((ButtonPredefines)(-5)),
                new EditorButton((ButtonPredefines)2)});
            this.repositoryItemLookUpEdit3.Columns.AddRange(new LookUpColumnInfo[] {
                new LookUpColumnInfo(StringResolver.Decode("", 60261), StringResolver.Decode("", 58519))});
            this.repositoryItemLookUpEdit3.DisplayMember = StringResolver.Decode("", 60261);
            this.repositoryItemLookUpEdit3.Name = StringResolver.Decode("", 59986);
            this.repositoryItemLookUpEdit3.NullText = "";
            this.repositoryItemLookUpEdit3.PopupFormMinSize = new System.Drawing.Size(20, 0);
            this.repositoryItemLookUpEdit3.ShowFooter = false;
            this.repositoryItemLookUpEdit3.ShowHeader = false;
            this.repositoryItemLookUpEdit3.ValueMember = StringResolver.Decode("", 61450);
            // 
            // repositoryItemLookUpEdit4
            // 
            this.repositoryItemLookUpEdit4.AllowNullInput = DefaultBoolean.False;
            this.repositoryItemLookUpEdit4.AutoHeight = false;
            this.repositoryItemLookUpEdit4.Buttons.AddRange(new EditorButton[] {
                new EditorButton((ButtonPredefines)(-5)),
                new EditorButton((ButtonPredefines)2)});
            this.repositoryItemLookUpEdit4.Columns.AddRange(new LookUpColumnInfo[] {
                new LookUpColumnInfo(StringResolver.Decode("", 60261), StringResolver.Decode("", 58519))});
            this.repositoryItemLookUpEdit4.DisplayMember = StringResolver.Decode("", 60261);
            this.repositoryItemLookUpEdit4.Name = StringResolver.Decode("", 60163);
            this.repositoryItemLookUpEdit4.NullText = "";
            this.repositoryItemLookUpEdit4.PopupFormMinSize = new System.Drawing.Size(20, 0);
            this.repositoryItemLookUpEdit4.ShowFooter = false;
            this.repositoryItemLookUpEdit4.ShowHeader = false;
            this.repositoryItemLookUpEdit4.ValueMember = StringResolver.Decode("", 61450);
            // 
            // DesktopEditCaptionForm
            // 
            this.AcceptButton = this.ButtonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.ButtonCancel;
            this.ClientSize = new System.Drawing.Size(473, 261);
            this.Controls.Add(this.ButtonCancel);
            this.Controls.Add(this.ButtonOK);
            this.Controls.Add(this.GridControl);
            this.Controls.Add(this.ButtonView);
            this.Controls.Add(this.TextBoxTitle);
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(1000, 1000);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(480, 300);
            this.Name = StringResolver.Decode("", 60362);
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.Manual;
            this.Text = StringResolver.Decode("", 62494);
            this.FormClosed += new FormClosedEventHandler(this.DesktopEditCaptionForm_FormClosed);
            this.Load += new EventHandler(this.DesktopEditCaptionForm_Load);
            ((ISupportInitialize)(this.repositoryItemLookUpEditLanguages)).EndInit();
            ((ISupportInitialize)(this.TextBoxTitle.Properties)).EndInit();
            ((ISupportInitialize)(this.GridControl)).EndInit();
            ((ISupportInitialize)(this.gridBindingSource)).EndInit();
            ((ISupportInitialize)(this.gridView1)).EndInit();
            ((ISupportInitialize)(this.repositoryItemLookUpEdit1)).EndInit();
            ((ISupportInitialize)(this.repositoryItemLookUpEdit2)).EndInit();
            ((ISupportInitialize)(this.repositoryItemLookUpEdit3)).EndInit();
            ((ISupportInitialize)(this.repositoryItemLookUpEdit4)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
