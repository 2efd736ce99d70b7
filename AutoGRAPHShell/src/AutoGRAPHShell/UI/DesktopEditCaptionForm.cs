/*
 * A modal editor for one caption and its per-language translations, held in a StoreMultiCaption
 * passed to the constructor. On Load it restores the saved size and view mode, fills the caption
 * box and copies TranslateTable into a LngItem list bound to the grid. Grid handlers keep each
 * language unique and non-blank and hide the new-row line once every language is used. On close
 * with OK, the edited text and a freshly built table are written back only when they differ, and
 * CaptionModified reports whether anything was written. The size is saved on any close.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using AutoGRAPHShell.Classes;
using AutoGRAPHShell.UI.Extenders;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace AutoGRAPHShell.UI
{
    public class DesktopEditCaptionForm : XtraForm
    {
        private readonly AGInterfaces.StoreMultiCaption storeMultiCaption;

        /// <summary>
        /// Reset to false on every close; set true only on OK when the caption text or the
        /// translation table was replaced.
        /// </summary>
        internal bool CaptionModified;

        /// <summary>
        /// Size limits for the collapsed view without the grid. They are captured in Load and
        /// swapped in and out by viewModeButton_Click.
        /// </summary>
        private System.Drawing.Size simplifiedMinimumSize;

        private System.Drawing.Size fullMinimumSize;

        private System.Drawing.Size simplifiedMaximumSize;

        private System.Drawing.Size fullMaximumSize;

        /// <summary>
        /// Form height to use when the full view is shown again. It is kept while collapsed so
        /// SaveSize can store it instead of the shorter height.
        /// </summary>
        private int fullHeight;

        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.TextEdit captionTextEdit;
        private DevExpress.XtraEditors.SimpleButton cancelButton;
        private DevExpress.XtraEditors.SimpleButton okButton;
        private DevExpress.XtraEditors.SimpleButton viewModeButton;
        private DevExpress.XtraGrid.GridControl translationsGridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView translationsGridView;
        private DevExpress.XtraGrid.Columns.GridColumn valueGridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn languageGridColumn;
        private System.Windows.Forms.BindingSource translationsBindingSource;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit languageLookUpEdit;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit columnLookUpEdit3;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit columnLookUpEdit4;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit columnLookUpEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit columnLookUpEdit2;

        [AGInterfaces.TranslatableAttribute]
        public string StrLessViewButtonText = "< Less";

        [AGInterfaces.TranslatableAttribute]
        public string StrMoreViewButtonText = "More >";

        [AGInterfaces.TranslatableAttribute]
        public string StrDuplicatedLanguageError = "Duplicated language";

        /// <summary>
        /// Backing list for translationsBindingSource. The validation, delete and close handlers
        /// index it directly.
        /// </summary>
        private readonly List<LngItem> translations = new List<LngItem>();

        [Obsolete("Use constructor with parameters", true)]
        public DesktopEditCaptionForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Load reads storeMultiCaption when the form is shown, so it must be set here before the
        /// form is displayed.
        /// </summary>
        public DesktopEditCaptionForm(AGInterfaces.StoreMultiCaption multiCaption)
        {
            StrLessViewButtonText = "< Less";
            StrMoreViewButtonText = "More >";
            StrDuplicatedLanguageError = "Duplicated language";
            translations = new System.Collections.Generic.List<LngItem>();

            InitializeComponent();
            storeMultiCaption = multiCaption;
        }

        private void DesktopEditCaptionForm_Load(object sender, System.EventArgs e)
        {
            System.Drawing.Size savedSize = global::AppState.EditCaptionSettings.EditCaptionSize;
            // An empty saved size means nothing was stored yet, so the designer size is kept.
            if (!savedSize.IsEmpty)
            {
                Size = global::AppState.EditCaptionSettings.EditCaptionSize;
            }

            fullMinimumSize = new System.Drawing.Size(MinimumSize.Width, MinimumSize.Height);
            fullMaximumSize = new System.Drawing.Size(MaximumSize.Width, MaximumSize.Height);

            // The grid is anchored top and bottom, so its height tracks the form height.
            // Subtracting it and its bottom margin leaves the height of everything else. For
            // example, Height 300 with a 150-pixel grid and a margin of 9 gives 141.
            int simplifiedHeight = Height - translationsGridControl.Height - translationsGridControl.Margin.Bottom;
            simplifiedMinimumSize = new System.Drawing.Size(MinimumSize.Width, simplifiedHeight);
            simplifiedMaximumSize = new System.Drawing.Size(MaximumSize.Width, simplifiedHeight);
            fullHeight = Height;

            AutoGRAPHShell.Classes.FormViewMode viewMode = global::AppState.EditCaptionSettings.EditCaptionViewMode;
            if (viewMode == FormViewMode.Simplified)
            {
                viewModeButton.Text = StrMoreViewButtonText;
                translationsGridControl.Visible = false;
                MinimumSize = simplifiedMinimumSize;
                MaximumSize = simplifiedMaximumSize;
            }
            else if (viewMode == FormViewMode.Full)
            {
                viewModeButton.Text = StrLessViewButtonText;
            }

            CenterToParent();

            captionTextEdit.Text = storeMultiCaption.IndividualCaption;

            string[] languages = global::AppState.MainWindow.GetLanguageNames();
            if (languages == null)
            {
                languages = new string[0];
            }

            // Each language name serves as both fields of its lookup item.
            List<LngItem> languageItems = languages.Select((language) =>
                           new LngItem(language, language)).ToList();
            if (storeMultiCaption.TranslateTable != null)
            {
                foreach (System.Collections.Generic.KeyValuePair<string, string> translation in storeMultiCaption.TranslateTable)
                {
                    string translationLanguage = translation.Key;
                    // Languages present in the table but missing from the application list are
                    // added, so the lookup can still display them. The comparison is
                    // string.Compare's default, which is culture-sensitive and case-sensitive.
                    if (languageItems.All(item => string.Compare(item.language, translationLanguage) != 0))
                    {
                        languageItems.Add(new LngItem(translationLanguage, translationLanguage));
                    }

                    translations.Add(new LngItem(translationLanguage, translation.Value));
                }
            }

            translationsBindingSource.DataSource = translations;

            languageLookUpEdit.DataSource = languageItems.ToArray();
            // One drop-down row per language, so the whole list shows at once.
            languageLookUpEdit.DropDownRows = languageItems.Count;
        }

        private void viewModeButton_Click(object sender, System.EventArgs e)
        {
            AutoGRAPHShell.Classes.FormViewMode viewMode = global::AppState.EditCaptionSettings.EditCaptionViewMode;
            if (viewMode == FormViewMode.Simplified)
            {
                global::AppState.EditCaptionSettings.EditCaptionViewMode = FormViewMode.Full;

                viewModeButton.Text = StrLessViewButtonText;

                translationsGridControl.Visible = true;

                // The limits are restored before Height is set, because the simplified MaximumSize
                // would otherwise clamp the height back down.
                MinimumSize = fullMinimumSize;
                MaximumSize = fullMaximumSize;

                Height = fullHeight;

                Bounds = AGInterfaces.UI.Extenders.GraphicsExtenders.getCorrectedBounds(Bounds, System.Windows.Forms.BoundsSpecified.Y | System.Windows.Forms.BoundsSpecified.Height);
            }
            else if (viewMode == FormViewMode.Full)
            {
                global::AppState.EditCaptionSettings.EditCaptionViewMode = FormViewMode.Simplified;

                viewModeButton.Text = StrMoreViewButtonText;
                translationsGridControl.Visible = false;

                // The current height is remembered before the simplified limits shrink the form.
                fullHeight = Height;

                MinimumSize = simplifiedMinimumSize;
                MaximumSize = simplifiedMaximumSize;
            }
        }

        private void translationsGridView_ValidatingEditor(object sender, DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventArgs e)
        {
            var view = (GridView)sender;
            // Only the "Lang" column is checked. Other cells pass without validation.
            if (view.FocusedColumn.FieldName != "Lang")
            {
                return;
            }

            string language = e.Value != null ? e.Value.ToString() : null;
            bool duplicated = false;
            for (int index = 0; index < translations.Count; index++)
            {
                // The row being edited is skipped by treating FocusedRowHandle as an index into
                // translations. A null value is still rejected if another row also has a null
                // language.
                if (index == view.FocusedRowHandle)
                {
                    continue;
                }

                if (translations[index].language == language)
                {
                    duplicated = true;
                    break;
                }
            }

            if (duplicated)
            {
                e.Valid = false;
                e.ErrorText = StrDuplicatedLanguageError;
            }
        }

        private void translationsGridView_BeforeLeaveRow(object sender, DevExpress.XtraGrid.Views.Base.RowAllowEventArgs e)
        {
            var view = (GridView)sender;
            LngItem item = (LngItem)view.GetRow(e.RowHandle);
            if (item == null)
            {
                return;
            }

            if (!string.IsNullOrWhiteSpace(item.language))
            {
                return;
            }

            // A row with a blank language cannot be left. Focus returns to the "Lang" column with
            // its editor open.
            view.FocusedColumn = valueGridColumn;
            view.ShowEditor();
            e.Allow = false;
        }

        private void SaveSize()
        {
            // While collapsed, the stored height is fullHeight, so the next open in full view gets
            // the expanded height.
            global::AppState.EditCaptionSettings.EditCaptionSize = new System.Drawing.Size(Size.Width, global::AppState.EditCaptionSettings.EditCaptionViewMode == FormViewMode.Simplified ? fullHeight : Size.Height);
        }

        private void DesktopEditCaptionForm_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
        {
            SaveSize();

            CaptionModified = false;
            if (DialogResult != System.Windows.Forms.DialogResult.OK)
            {
                return;
            }

            if (storeMultiCaption.IndividualCaption != captionTextEdit.Text)
            {
                storeMultiCaption.IndividualCaption = captionTextEdit.Text;
                CaptionModified = true;
            }

            // The table stays null when no row has a language. Add rejects a duplicate key, so
            // this step depends on the uniqueness enforced in ValidatingEditor.
            SortedDictionary<string, string> translateTable = null;
            foreach (LngItem item in translations)
            {
                if (string.IsNullOrWhiteSpace(item.language))
                {
                    continue;
                }

                if (translateTable == null)
                {
                    translateTable = new System.Collections.Generic.SortedDictionary<string, string>();
                }

                translateTable.Add(item.language, item.value);
            }

            bool changed = false;
            int oldCount = storeMultiCaption.TranslateTable == null ? 0 : storeMultiCaption.TranslateTable.Count;
            int newCount = translateTable == null ? 0 : translateTable.Count;
            // Pairs are compared by position in enumeration order, and the new table enumerates
            // sorted by key. Different counts always count as a change. For example, clearing
            // every row of a two-entry table gives 2 versus 0, so TranslateTable becomes null.
            if (oldCount == newCount)
            {
                for (int index = 0; index < newCount; index++)
                {
                    var oldPair = storeMultiCaption.TranslateTable.ElementAt(index);
                    var newPair = translateTable.ElementAt(index);
                    if (oldPair.Key != newPair.Key || oldPair.Value != newPair.Value)
                    {
                        changed = true;
                        break;
                    }
                }
            }
            else
            {
                changed = true;
            }

            if (changed)
            {
                storeMultiCaption.TranslateTable = translateTable;
                CaptionModified = true;
            }
        }

        private void translationsGridView_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case System.Windows.Forms.Keys.Insert:
                    translationsGridView.ClearSelection();
                    // This moves focus to the visible position just after the last translation
                    // row.
                    translationsGridView.FocusedRowHandle = translationsGridView.GetVisibleRowHandle(translations.Count);

                    e.Handled = true;

                    break;

                case System.Windows.Forms.Keys.Delete:
                    translationsGridView.BeginUpdate();
                    int focusedIndex = translationsGridView.GetVisibleIndex(translationsGridView.FocusedRowHandle);
                    int[] selectedRows = translationsGridView.GetSelectedRows();
                    // Rows are deleted from last to first, so each deletion does not shift the
                    // handles of rows still waiting to be deleted. focusedIndex drops by one for
                    // each deleted row above it. For example, with rows 0 to 4, row 3 focused and
                    // rows 1 and 3 selected, focusedIndex ends at 2, which is the row that was
                    // originally 4.
                    for (int index = selectedRows.Length - 1; index >= 0; index--)
                    {
                        int rowHandle = selectedRows[index];
                        if (translationsGridView.GetVisibleIndex(rowHandle) < focusedIndex)
                        {
                            focusedIndex--;
                        }

                        translationsGridView.DeleteRow(rowHandle);
                    }

                    // The index is clamped to the last remaining row, which gives -1 when the list
                    // is now empty.
                    if (focusedIndex >= translations.Count)
                    {
                        focusedIndex = translations.Count - 1;
                    }

                    translationsGridView.FocusedRowHandle = translationsGridView.GetVisibleRowHandle(focusedIndex);
                    translationsGridView.SelectRow(translationsGridView.FocusedRowHandle);
                    translationsGridView.EndUpdate();

                    e.Handled = true;

                    break;
            }
        }

        private void languageLookUpEdit_ButtonPressed(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            ((GridView)((DevExpress.XtraGrid.GridControl)((DevExpress.XtraEditors.ButtonEdit)sender).Parent).FocusedView).processDeleteButton(e.Button.Kind, null);
        }

        private void translationsGridView_RowCountChanged(object sender, System.EventArgs e)
        {
            BindingSource bindingSource = ((BaseView)sender).GridControl.DataSource as BindingSource;
            if (bindingSource == null)
            {
                return;
            }

            LngItem[] languageItems = languageLookUpEdit.DataSource as LngItem[];
            if (languageItems == null)
            {
                return;
            }

            System.Collections.Generic.List<LngItem> items = bindingSource.DataSource as System.Collections.Generic.List<LngItem>;
            if (items == null)
            {
                return;
            }

            // Each language can appear once, so the new-item row is hidden when the rows reach the
            // number of lookup languages. For example, 3 languages and 3 rows gives None.
            translationsGridView.OptionsView.NewItemRowPosition = items.Count < languageItems.Length ? DevExpress.XtraGrid.Views.Grid.NewItemRowPosition.Bottom : DevExpress.XtraGrid.Views.Grid.NewItemRowPosition.None;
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
        /// Builds and wires the controls. languageLookUpEdit is the editor for the "Lang" column,
        /// and its value member is "value". StartPosition is Manual, and Load calls CenterToParent.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.languageLookUpEdit = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.captionTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.cancelButton = new DevExpress.XtraEditors.SimpleButton();
            this.okButton = new DevExpress.XtraEditors.SimpleButton();
            this.viewModeButton = new DevExpress.XtraEditors.SimpleButton();
            this.translationsGridControl = new DevExpress.XtraGrid.GridControl();
            this.translationsBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.translationsGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.valueGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.languageGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.columnLookUpEdit3 = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.columnLookUpEdit4 = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.columnLookUpEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.columnLookUpEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            ((System.ComponentModel.ISupportInitialize)(this.languageLookUpEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.captionTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.translationsGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.translationsBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.translationsGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnLookUpEdit3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnLookUpEdit4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnLookUpEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnLookUpEdit2)).BeginInit();
            this.SuspendLayout();

            this.languageLookUpEdit.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.languageLookUpEdit.AutoHeight = false;
            this.languageLookUpEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.languageLookUpEdit.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Lang", "Language")});
            this.languageLookUpEdit.DisplayMember = "Lang";
            this.languageLookUpEdit.Name = "ColumnLookUpEdit";
            this.languageLookUpEdit.NullText = "";
            this.languageLookUpEdit.PopupFormMinSize = new System.Drawing.Size(20, 0);
            this.languageLookUpEdit.ShowFooter = false;
            this.languageLookUpEdit.ShowHeader = false;
            this.languageLookUpEdit.ValueMember = "value";
            this.languageLookUpEdit.ButtonPressed += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.languageLookUpEdit_ButtonPressed);

            this.captionTextEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.captionTextEdit.Location = new System.Drawing.Point(12, 9);
            this.captionTextEdit.Margin = new System.Windows.Forms.Padding(0, 0, 0, 9);
            this.captionTextEdit.Name = "textEdit";
            this.captionTextEdit.Size = new System.Drawing.Size(452, 20);
            this.captionTextEdit.TabIndex = 5;

            this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(384, 229);
            this.cancelButton.Margin = new System.Windows.Forms.Padding(0);
            this.cancelButton.Name = "cancelBtn";
            this.cancelButton.Size = new System.Drawing.Size(80, 23);
            this.cancelButton.TabIndex = 9;
            this.cancelButton.Text = "Cancel";

            this.okButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Location = new System.Drawing.Point(300, 229);
            this.okButton.Margin = new System.Windows.Forms.Padding(0, 0, 4, 0);
            this.okButton.Name = "okBtn";
            this.okButton.Size = new System.Drawing.Size(80, 23);
            this.okButton.TabIndex = 8;
            this.okButton.Text = "OK";

            this.viewModeButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.viewModeButton.Location = new System.Drawing.Point(384, 38);
            this.viewModeButton.Margin = new System.Windows.Forms.Padding(0, 0, 0, 9);
            this.viewModeButton.Name = "simpleButtonClosePreprunSave";
            this.viewModeButton.Size = new System.Drawing.Size(80, 23);
            this.viewModeButton.TabIndex = 6;
            this.viewModeButton.Click += new System.EventHandler(this.viewModeButton_Click);

            this.translationsGridControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top
                        | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.translationsGridControl.Cursor = System.Windows.Forms.Cursors.Default;
            this.translationsGridControl.DataSource = this.translationsBindingSource;
            this.translationsGridControl.Location = new System.Drawing.Point(12, 70);
            this.translationsGridControl.MainView = this.translationsGridView;
            this.translationsGridControl.Margin = new System.Windows.Forms.Padding(0, 0, 0, 9);
            this.translationsGridControl.Name = "typeGroupAttributesGridControl";
            this.translationsGridControl.Size = new System.Drawing.Size(452, 150);
            this.translationsGridControl.TabIndex = 7;
            this.translationsGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.translationsGridView});

            this.translationsGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.valueGridColumn,
            this.languageGridColumn});
            this.translationsGridView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
            this.translationsGridView.GridControl = this.translationsGridControl;
            this.translationsGridView.Name = "Simple";
            this.translationsGridView.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.True;
            this.translationsGridView.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.True;
            this.translationsGridView.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseDownFocused;
            this.translationsGridView.OptionsBehavior.FocusLeaveOnTab = true;
            this.translationsGridView.OptionsCustomization.AllowColumnMoving = false;
            this.translationsGridView.OptionsCustomization.AllowFilter = false;
            this.translationsGridView.OptionsCustomization.AllowGroup = false;
            this.translationsGridView.OptionsCustomization.AllowQuickHideColumns = false;
            this.translationsGridView.OptionsCustomization.AllowSort = false;
            this.translationsGridView.OptionsMenu.EnableColumnMenu = false;
            this.translationsGridView.OptionsMenu.EnableFooterMenu = false;
            this.translationsGridView.OptionsMenu.EnableGroupPanelMenu = false;
            this.translationsGridView.OptionsMenu.ShowAutoFilterRowItem = false;
            this.translationsGridView.OptionsMenu.ShowDateTimeGroupIntervalItems = false;
            this.translationsGridView.OptionsMenu.ShowGroupSortSummaryItems = false;
            this.translationsGridView.OptionsNavigation.UseTabKey = false;
            this.translationsGridView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.translationsGridView.OptionsSelection.MultiSelect = true;
            this.translationsGridView.OptionsView.NewItemRowPosition = DevExpress.XtraGrid.Views.Grid.NewItemRowPosition.Bottom;
            this.translationsGridView.OptionsView.ShowGroupPanel = false;
            this.translationsGridView.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
            this.translationsGridView.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
            this.translationsGridView.OptionsView.ShowViewCaption = true;
            this.translationsGridView.ViewCaption = "Translations";
            this.translationsGridView.BeforeLeaveRow += new DevExpress.XtraGrid.Views.Base.RowAllowEventHandler(this.translationsGridView_BeforeLeaveRow);
            this.translationsGridView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.translationsGridView_KeyDown);
            this.translationsGridView.ValidatingEditor += new DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventHandler(this.translationsGridView_ValidatingEditor);
            this.translationsGridView.RowCountChanged += new System.EventHandler(this.translationsGridView_RowCountChanged);

            this.valueGridColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.valueGridColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.valueGridColumn.Caption = "Language";
            this.valueGridColumn.ColumnEdit = this.languageLookUpEdit;
            this.valueGridColumn.FieldName = "Lang";
            this.valueGridColumn.Name = "gridColumn1";
            this.valueGridColumn.OptionsColumn.AllowSize = false;
            this.valueGridColumn.OptionsColumn.FixedWidth = true;
            this.valueGridColumn.Visible = true;
            this.valueGridColumn.VisibleIndex = 0;

            this.languageGridColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.languageGridColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.languageGridColumn.Caption = "Language";
            this.languageGridColumn.FieldName = "value";
            this.languageGridColumn.Name = "gridColumnLang";
            this.languageGridColumn.Visible = true;
            this.languageGridColumn.VisibleIndex = 1;

            this.columnLookUpEdit3.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.columnLookUpEdit3.AutoHeight = false;
            this.columnLookUpEdit3.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.columnLookUpEdit3.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Lang", "Language")});
            this.columnLookUpEdit3.DisplayMember = "Lang";
            this.columnLookUpEdit3.Name = "ColumnLookUpEdit3";
            this.columnLookUpEdit3.NullText = "";
            this.columnLookUpEdit3.PopupFormMinSize = new System.Drawing.Size(20, 0);
            this.columnLookUpEdit3.ShowFooter = false;
            this.columnLookUpEdit3.ShowHeader = false;
            this.columnLookUpEdit3.ValueMember = "value";

            this.columnLookUpEdit4.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.columnLookUpEdit4.AutoHeight = false;
            this.columnLookUpEdit4.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.columnLookUpEdit4.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Lang", "Language")});
            this.columnLookUpEdit4.DisplayMember = "Lang";
            this.columnLookUpEdit4.Name = "ColumnLookUpEdit4";
            this.columnLookUpEdit4.NullText = "";
            this.columnLookUpEdit4.PopupFormMinSize = new System.Drawing.Size(20, 0);
            this.columnLookUpEdit4.ShowFooter = false;
            this.columnLookUpEdit4.ShowHeader = false;
            this.columnLookUpEdit4.ValueMember = "value";

            this.columnLookUpEdit1.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.columnLookUpEdit1.AutoHeight = false;
            this.columnLookUpEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.columnLookUpEdit1.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Lang", "Language")});
            this.columnLookUpEdit1.DisplayMember = "Lang";
            this.columnLookUpEdit1.Name = "ColumnLookUpEdit1";
            this.columnLookUpEdit1.NullText = "";
            this.columnLookUpEdit1.PopupFormMinSize = new System.Drawing.Size(20, 0);
            this.columnLookUpEdit1.ShowFooter = false;
            this.columnLookUpEdit1.ShowHeader = false;
            this.columnLookUpEdit1.ValueMember = "value";

            this.columnLookUpEdit2.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.columnLookUpEdit2.AutoHeight = false;
            this.columnLookUpEdit2.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.columnLookUpEdit2.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Lang", "Language")});
            this.columnLookUpEdit2.DisplayMember = "Lang";
            this.columnLookUpEdit2.Name = "ColumnLookUpEdit2";
            this.columnLookUpEdit2.NullText = "";
            this.columnLookUpEdit2.PopupFormMinSize = new System.Drawing.Size(20, 0);
            this.columnLookUpEdit2.ShowFooter = false;
            this.columnLookUpEdit2.ShowHeader = false;
            this.columnLookUpEdit2.ValueMember = "value";

            this.AcceptButton = this.okButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(473, 261);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.translationsGridControl);
            this.Controls.Add(this.viewModeButton);
            this.Controls.Add(this.captionTextEdit);
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(1000, 1000);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(480, 300);
            this.Name = "GroupsShellDesktopEditCaptionForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Nazwa we właściwościach";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.DesktopEditCaptionForm_FormClosed);
            this.Load += new System.EventHandler(this.DesktopEditCaptionForm_Load);

            ((System.ComponentModel.ISupportInitialize)(this.languageLookUpEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.captionTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.translationsGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.translationsBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.translationsGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnLookUpEdit3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnLookUpEdit4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnLookUpEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnLookUpEdit2)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
