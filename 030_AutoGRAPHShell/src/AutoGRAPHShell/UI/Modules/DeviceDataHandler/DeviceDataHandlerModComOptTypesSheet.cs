/*
 * Shows a grid sheet for editing a list of type descriptions (id, image, multi-language
 * description) belonging to ModComSettings. The settings handlers copy one of three arrays on the
 * settings object into the shared types list, or write the list back sorted by id.
 * CurrentElementType picks the array and must be set before either handler runs. Load fills the
 * image picker and binds types to the grid. The grid handlers keep ids unique, give new rows a
 * free id, and cap the list size.
 */
using AGInterfaces.UI;
using AutoGRAPHShell.Modules.DeviceDataHandler;
using AutoGRAPHShell.UI.Extenders;
using Maler.Properties;
using System;
using System.Windows.Forms;
using AGInterfaces;
using System.Collections.Generic;
using DevExpress.XtraGrid.Views.Base;
using System.Linq;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraEditors.Repository;

namespace AutoGRAPHShell.UI.Modules.DeviceDataHandler
{
    public class DeviceDataHandlerModComOptTypesSheet : ModuleControl
    {
        private string shellFolder;

        /// <summary>
        /// Chooses which settings array (types, routeTypes or implementTypes) this sheet reads and
        /// writes; any other value leaves the settings untouched.
        /// </summary>
        internal ElementType CurrentElementType;

        private System.ComponentModel.IContainer components;
        private GridControl mainGridControl;
        private GridView mainGridView;
        private GridColumn descriptionColumn;
        private RepositoryItemButtonEdit descriptionButtonEdit;
        private GridColumn idEditColumn;
        private RepositoryItemSpinEdit idSpinEdit;
        private BindingSource typeBindingSource;
        private GridColumn imageColumn;
        private RepositoryItemImageComboBox imageComboBox;
        private GridColumn browseColumn;

        /// <summary>
        /// Error text shown in the id cell when the entered id is already used by another row.
        /// </summary>
        [Translatable]
        public string str_DuplicatedIdError = Resources.Str_DuplicatedIdError;

        /// <summary>
        /// Backing list for the grid and the single source both settings handlers read from or
        /// fill.
        /// </summary>
        private List<AutoGRAPHShell.Modules.DeviceDataHandler.GFTypeDescription> types = new List<AutoGRAPHShell.Modules.DeviceDataHandler.GFTypeDescription>();

        public DeviceDataHandlerModComOptTypesSheet()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Copies the edited list back into the settings array chosen by CurrentElementType; does
        /// nothing when the settings object is not ModComSettings.
        /// </summary>
        private void DeviceDataHandlerModComOptTypesSheet_GetControlSettings(object sender, ControlSettingsEventArgs e)
        {
            if (!(e.SettingsObject is ModComSettings settings))
            {
                return;
            }

            shellFolder = ((IAutoGRAPHShell)e.ShellProvider).ShellFolder;

            switch (CurrentElementType)
            {
                case ElementType.Protocol:
                    // OrderBy builds a new ascending-by-id sequence, so the stored array is sorted
                    // whatever order rows were edited in, e.g. ids 5, 2, 9 are saved as 2, 5, 9.
                    settings.types = types.OrderBy(t => t.id).ToArray();
                    break;
                case ElementType.GPSRouteLogger:
                    settings.routeTypes = types.OrderBy(t => t.id).ToArray();
                    break;
                case ElementType.Implement:
                    settings.implementTypes = types.OrderBy(t => t.id).ToArray();
                    break;
            }
        }

        /// <summary>
        /// Loads the chosen settings array into types and sets the lowest id the spin editor
        /// accepts for that element type.
        /// </summary>
        private void DeviceDataHandlerModComOptTypesSheet_SetControlSettings(object sender, ControlSettingsEventArgs e)
        {
            if (!(e.SettingsObject is ModComSettings settings))
            {
                return;
            }

            shellFolder = ((IAutoGRAPHShell)e.ShellProvider).ShellFolder;

            switch (CurrentElementType)
            {
                case ElementType.Protocol:
                    // Protocol and Implement ids start at 1, while GPSRouteLogger allows 0.
                    idSpinEdit.MinValue = 1;
                    // A null or empty array adds nothing, leaving types as it was.
                    if (settings.types == null || settings.types.Length == 0)
                    {
                        break;
                    }

                    types.AddRange(settings.types);

                    break;
                case ElementType.GPSRouteLogger:
                    idSpinEdit.MinValue = 0;
                    if (settings.routeTypes == null || settings.routeTypes.Length == 0)
                    {
                        break;
                    }

                    types.AddRange(settings.routeTypes);

                    break;
                case ElementType.Implement:
                    idSpinEdit.MinValue = 1;

                    if (settings.implementTypes == null || settings.implementTypes.Length == 0)
                    {
                        break;
                    }

                    types.AddRange(settings.implementTypes);

                    break;
            }
        }

        /// <summary>
        /// Stage images, when present, become picker items, and the grid is then bound to types.
        /// </summary>
        private void DeviceDataHandlerModComOptTypesSheet_Load(object sender, EventArgs e)
        {
            if (AppStartup.ImageResources.StageImages != null)
            {
                imageComboBox.LargeImages = AppStartup.ImageResources.StageImages;

                // First item has image index -1, letting a row have no image.
                imageComboBox.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem(string.Empty, -1));

                for (int i = 0; i < AppStartup.ImageResources.StageImages.Images.Count; i++)
                {
                    // Caption is the image key without its extension (for example "truck.png"
                    // shows as "truck"); the value stored in the row is the full key.
                    imageComboBox.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem(
                        System.IO.Path.ChangeExtension(AppStartup.ImageResources.StageImages.Images.Keys[i], null), AppStartup.ImageResources.StageImages.Images.Keys[i], i));
                }
            }

            typeBindingSource.DataSource = types;
        }

        /// <summary>
        /// More than 255 items removes the new-item row so no further rows can be added; at 255 or
        /// fewer it is shown at the bottom.
        /// </summary>
        private void GridView_RowCountChanged(object sender, EventArgs e)
        {
            GridView view = (GridView)sender;

            if (!(view.GridControl.DataSource is BindingSource bindingSource))
            {
                return;
            }

            List<AutoGRAPHShell.Modules.DeviceDataHandler.GFTypeDescription> items = bindingSource.DataSource as List<AutoGRAPHShell.Modules.DeviceDataHandler.GFTypeDescription>;

            mainGridView.OptionsView.NewItemRowPosition = items.Count > 255 ? NewItemRowPosition.None : NewItemRowPosition.Bottom;
        }

        /// <summary>
        /// When the user starts a new row from the id cell, the id they type is kept; otherwise the
        /// row gets the lowest unused id.
        /// </summary>
        private void GridView_InitNewRow(object sender, DevExpress.XtraGrid.Views.Grid.InitNewRowEventArgs e)
        {
            GridView view = (GridView)sender;

            if (view.FocusedColumn == idEditColumn)
            {
                return;
            }

            ((AutoGRAPHShell.Modules.DeviceDataHandler.GFTypeDescription)view.GetRow(e.RowHandle)).id = GetDefaultId();
        }

        /// <summary>
        /// Scans 1 to 999 and returns the first id not used in types, e.g. with ids 1, 2, 4 it
        /// returns 3; if all are taken it returns 0.
        /// </summary>
        private int GetDefaultId()
        {
            for (int id = 1; id < 1000; id++)
            {
                bool exists = types.Any(t => t.id == id);

                if (!exists)
                {
                    return id;
                }
            }

            return 0;
        }

        /// <summary>
        /// Passes the pressed key and the bound list to the grid's row-deletion helper.
        /// </summary>
        private void GridView_KeyDown(object sender, KeyEventArgs e)
        {
            GridView view = (GridView)sender;

            if (!(view.GridControl.DataSource is BindingSource bindingSource))
				return;

            view.DeleteSelectedRowsOnKey(bindingSource.DataSource as List<AutoGRAPHShell.Modules.DeviceDataHandler.GFTypeDescription>, e, null);
        }

        /// <summary>
        /// Handles the id spin editor's buttons, passing the button kind to the grid helper along
        /// with the focused view.
        /// </summary>
        private void DeleteButtonEdit_ButtonPressed(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            ((GridView)((GridControl)((ButtonEdit)sender).Parent).FocusedView).processDeleteButton(e.Button.Kind, null);
        }

        /// <summary>
        /// Only the ellipsis button opens the caption dialog; any other button or having no focused
        /// row does nothing.
        /// </summary>
        private void BrowseButtonEdit_ButtonPressed(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            if (e.Button.Kind != DevExpress.XtraEditors.Controls.ButtonPredefines.Ellipsis)
            {
                return;
            }

            GridView view = (GridView)((GridControl)((ButtonEdit)sender).Parent).FocusedView;
            AutoGRAPHShell.Modules.DeviceDataHandler.GFTypeDescription desc = (AutoGRAPHShell.Modules.DeviceDataHandler.GFTypeDescription)view.GetFocusedRow();

            if (desc == null)
            {
                return;
            }

            // Commits and closes the open cell editor first so a pending edit is saved and the
            // editor cannot later overwrite the description set by the dialog.
            view.PostEditor();
            view.HideEditor();

            DeviceMultiCaption multiCaption = new DeviceMultiCaption(string.Empty);
            // The stored description is parsed into a multi-caption object that the dialog edits
            // in place.
            multiCaption.LoadMultiCaption(desc.description);

            ConstructorEditCaptionForm cecf = new ConstructorEditCaptionForm()
            {
                RightToLeft = RightToLeft
            };
            cecf.TranslateForm();

            cecf.multiCaption = multiCaption;

            cecf.ShowDialog(this);

            // The row changes only when the dialog reports a change; cancelling keeps the old
            // value.
            if (cecf.modified)
            {
                desc.description = multiCaption.CreateStore();
            }
        }

        /// <summary>
        /// Rejects an id already held by another entry; entries at the index equal to the focused
        /// row handle are skipped so a row does not clash with itself.
        /// </summary>
        private void View_ValidatingEditor(object sender, DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventArgs e)
        {
            GridView view = (GridView)sender;

            if (view.FocusedColumn != idEditColumn)
            {
                return;
            }

            int id = Convert.ToInt32(e.Value);
            bool exists = false;

            for (int i = 0; i < types.Count; i++)
            {
                if (types[i].id != id || i == view.FocusedRowHandle)
                {
                    continue;
                }

                exists = true;
                break;
            }

            if (exists)
            {
                e.Valid = false;
                e.ErrorText = str_DuplicatedIdError;
            }
        }

        /// <summary>
        /// The browse column opens its editor in the default way; every other column opens its
        /// editor on a click in an already focused cell.
        /// </summary>
        private void View_FocusedColumnChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedColumnChangedEventArgs e)
        {
            mainGridView.OptionsBehavior.EditorShowMode =
                e.FocusedColumn == browseColumn ? DevExpress.Utils.EditorShowMode.Default : DevExpress.Utils.EditorShowMode.MouseDownFocused;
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
        /// Builds the grid bound to typeBindingSource, sorted ascending by id, with multi-select,
        /// adding and deleting rows, and an integer id editor capped at 255.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            mainGridControl = new GridControl();
            typeBindingSource = new BindingSource(components);
            mainGridView = new GridView();
            browseColumn = new GridColumn();
            idEditColumn = new GridColumn();
            idSpinEdit = new RepositoryItemSpinEdit();
            imageColumn = new GridColumn();
            imageComboBox = new RepositoryItemImageComboBox();
            descriptionColumn = new GridColumn();
            descriptionButtonEdit = new RepositoryItemButtonEdit();
            ((System.ComponentModel.ISupportInitialize)bs).BeginInit();
            ((System.ComponentModel.ISupportInitialize)mainGridControl).BeginInit();
            ((System.ComponentModel.ISupportInitialize)typeBindingSource).BeginInit();
            ((System.ComponentModel.ISupportInitialize)mainGridView).BeginInit();
            ((System.ComponentModel.ISupportInitialize)idSpinEdit).BeginInit();
            ((System.ComponentModel.ISupportInitialize)imageComboBox).BeginInit();
            ((System.ComponentModel.ISupportInitialize)descriptionButtonEdit).BeginInit();
            SuspendLayout();
            // 
            // mainGridControl
            // 
            mainGridControl.DataSource = typeBindingSource;
            mainGridControl.Dock = DockStyle.Fill;
            mainGridControl.Location = new System.Drawing.Point(0, 0);
            mainGridControl.MainView = mainGridView;
            mainGridControl.Name = "mainGridControl";
            mainGridControl.RepositoryItems.AddRange(new RepositoryItem[] { descriptionButtonEdit, idSpinEdit, imageComboBox });
            mainGridControl.Size = new System.Drawing.Size(360, 231);
            mainGridControl.TabIndex = 0;
            mainGridControl.ViewCollection.AddRange(new BaseView[] { mainGridView });
            // 
            // mainGridView
            // 
            mainGridView.Columns.AddRange(new GridColumn[] { browseColumn, idEditColumn, imageColumn, descriptionColumn });
            mainGridView.FocusRectStyle = DrawFocusRectStyle.None;
            mainGridView.GridControl = mainGridControl;
            mainGridView.Name = "mainGridView";
            mainGridView.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.True;
            mainGridView.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.True;
            mainGridView.OptionsBehavior.FocusLeaveOnTab = true;
            mainGridView.OptionsCustomization.AllowColumnMoving = false;
            mainGridView.OptionsCustomization.AllowFilter = false;
            mainGridView.OptionsCustomization.AllowGroup = false;
            mainGridView.OptionsCustomization.AllowQuickHideColumns = false;
            mainGridView.OptionsMenu.EnableColumnMenu = false;
            mainGridView.OptionsMenu.EnableFooterMenu = false;
            mainGridView.OptionsMenu.EnableGroupPanelMenu = false;
            mainGridView.OptionsMenu.ShowAutoFilterRowItem = false;
            mainGridView.OptionsMenu.ShowDateTimeGroupIntervalItems = false;
            mainGridView.OptionsMenu.ShowGroupSortSummaryItems = false;
            mainGridView.OptionsNavigation.UseTabKey = false;
            mainGridView.OptionsSelection.EnableAppearanceFocusedCell = false;
            mainGridView.OptionsSelection.MultiSelect = true;
            mainGridView.OptionsView.NewItemRowPosition = NewItemRowPosition.Bottom;
            mainGridView.OptionsView.ShowGroupPanel = false;
            mainGridView.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
            mainGridView.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
            mainGridView.SortInfo.AddRange(new GridColumnSortInfo[] { new GridColumnSortInfo(idEditColumn, DevExpress.Data.ColumnSortOrder.Ascending) });
            mainGridView.InitNewRow += GridView_InitNewRow;
            mainGridView.FocusedColumnChanged += View_FocusedColumnChanged;
            mainGridView.KeyDown += GridView_KeyDown;
            mainGridView.ValidatingEditor += View_ValidatingEditor;
            mainGridView.RowCountChanged += GridView_RowCountChanged;
            // 
            // browseColumn
            // 
            browseColumn.FieldName = "browse";
            browseColumn.Name = "browseColumn";
            browseColumn.OptionsColumn.AllowSize = false;
            browseColumn.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            browseColumn.OptionsColumn.FixedWidth = true;
            browseColumn.OptionsColumn.ShowCaption = false;
            browseColumn.Visible = true;
            browseColumn.VisibleIndex = 0;
            browseColumn.Width = 20;
            // 
            // idEditColumn
            // 
            idEditColumn.AppearanceHeader.Options.UseTextOptions = true;
            idEditColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            idEditColumn.Caption = "ID";
            idEditColumn.ColumnEdit = idSpinEdit;
            idEditColumn.FieldName = "id";
            idEditColumn.Name = "idEditColumn";
            idEditColumn.OptionsColumn.AllowSize = false;
            idEditColumn.OptionsColumn.FixedWidth = true;
            idEditColumn.ShowButtonMode = ShowButtonModeEnum.ShowForFocusedRow;
            idEditColumn.Visible = true;
            idEditColumn.VisibleIndex = 1;
            idEditColumn.Width = 60;
            // 
            // idSpinEdit
            // 
            idSpinEdit.AutoHeight = false;
            idSpinEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo),
                new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete)});
            idSpinEdit.IsFloatValue = false;
            idSpinEdit.Mask.EditMask = "d";
            idSpinEdit.MaxValue = new decimal(new int[] { 255, 0, 0, 0 });
            idSpinEdit.Name = "idSpinEdit";
            idSpinEdit.ButtonPressed += DeleteButtonEdit_ButtonPressed;
            // 
            // imageColumn
            // 
            imageColumn.AppearanceHeader.Options.UseTextOptions = true;
            imageColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            imageColumn.Caption = "Image";
            imageColumn.ColumnEdit = imageComboBox;
            imageColumn.FieldName = "image";
            imageColumn.Name = "imageColumn";
            imageColumn.OptionsColumn.AllowSize = false;
            imageColumn.OptionsColumn.FixedWidth = true;
            imageColumn.Visible = true;
            imageColumn.VisibleIndex = 2;
            imageColumn.Width = 60;
            // 
            // imageComboBox
            // 
            imageComboBox.AutoHeight = false;
            imageComboBox.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            imageComboBox.DropDownRows = 15;
            imageComboBox.GlyphAlignment = DevExpress.Utils.HorzAlignment.Center;
            imageComboBox.Name = "imageComboBox";
            // 
            // descriptionColumn
            // 
            descriptionColumn.AppearanceHeader.Options.UseTextOptions = true;
            descriptionColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            descriptionColumn.Caption = "Description";
            descriptionColumn.ColumnEdit = descriptionButtonEdit;
            descriptionColumn.FieldName = "description";
            descriptionColumn.Name = "descriptionColumn";
            descriptionColumn.Visible = true;
            descriptionColumn.VisibleIndex = 3;
            // 
            // descriptionButtonEdit
            // 
            descriptionButtonEdit.AutoHeight = false;
            descriptionButtonEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton()});
            descriptionButtonEdit.Name = "descriptionButtonEdit";
            descriptionButtonEdit.ButtonClick += BrowseButtonEdit_ButtonPressed;
            // 
            // DeviceDataHandlerModComOptTypesSheet
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            Controls.Add(mainGridControl);
            Name = "DeviceDataHandlerModComOptTypesSheet";
            SettingsGroupIndex = 1;
            Size = new System.Drawing.Size(360, 231);
            Text = "Types";
            SetControlSettings += DeviceDataHandlerModComOptTypesSheet_GetControlSettings;
            GetControlSettings += DeviceDataHandlerModComOptTypesSheet_SetControlSettings;
            Load += DeviceDataHandlerModComOptTypesSheet_Load;
            ((System.ComponentModel.ISupportInitialize)bs).EndInit();
            ((System.ComponentModel.ISupportInitialize)mainGridControl).EndInit();
            ((System.ComponentModel.ISupportInitialize)typeBindingSource).EndInit();
            ((System.ComponentModel.ISupportInitialize)mainGridView).EndInit();
            ((System.ComponentModel.ISupportInitialize)idSpinEdit).EndInit();
            ((System.ComponentModel.ISupportInitialize)imageComboBox).EndInit();
            ((System.ComponentModel.ISupportInitialize)descriptionButtonEdit).EndInit();
            ResumeLayout(false);
        }
    }
}
