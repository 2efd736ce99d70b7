/*
 * Edits the address display priority and a list of .aga2 address base files held in a
 * ModComSettings object. On GetControlSettings the matching radio is checked, and each stored path
 * is resolved against the shell's common data folder and appended to a local list bound to the
 * grid. On SetControlSettings the checked radio becomes the priority, and the stored list is
 * rebuilt from the local one with relative paths. The Add and Delete buttons only change the local
 * list, so their edits reach the settings object through SetControlSettings.
 */
using AGInterfaces;
using AGInterfaces.UI;
using AutoGRAPHShell.Classes;
using AutoGRAPHShell.Modules.DeviceDataHandler;
using AutoGRAPHShell.Properties;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;

namespace AutoGRAPHShell.UI.Modules.DeviceDataHandler
{
    /// <summary>
    /// Mod Com settings UC
    /// </summary>
    public class DeviceDataHandlerModComABaseSheet : ModuleControl
    {

        #region Construction

        public DeviceDataHandlerModComABaseSheet()
        {
            InitializeComponent();
            // GetControlSettings copies the settings into the controls, and SetControlSettings
            // copies the controls back into the settings.
            SetControlSettings += DeviceDataHandlerModComABaseSheet_SetControlSettings;
            GetControlSettings += DeviceDataHandlerModComABaseSheet_GetControlSettings;
        }

        #endregion Construction

        #region Properties
        #endregion Properties

        /// <summary>
        /// Working copy of the address base list shown in the grid; while the sheet is open its
        /// entries hold absolute paths.
        /// </summary>
        private List<AddrSettings> addrSettings = new List<AddrSettings>();

        #region UI settings

        private void DeviceDataHandlerModComABaseSheet_GetControlSettings(object sender, ControlSettingsEventArgs e)
        {
            // Both handlers do nothing for a settings object that is not a ModComSettings.
            if (!(e.SettingsObject is ModComSettings settings)) return;

            // A priority outside these four cases leaves every radio button as it was.
            switch (settings.ADisplayPriority)
            {
                case AddressDisplayPriority.AAAA:
                    rBtnDiaplayPriority1.Checked = true;
                    break;

                case AddressDisplayPriority.AABB:
                    rBtnDiaplayPriority2.Checked = true;
                    break;

                case AddressDisplayPriority.BBAA:
                    rBtnDiaplayPriority3.Checked = true;
                    break;

                case AddressDisplayPriority.BBBB:
                    rBtnDiaplayPriority4.Checked = true;
                    break;
            }

            IAutoGRAPHShell shell = e.ShellProvider;

            string fileName = null;
            // Entries are appended to whatever the working list already holds; it is not cleared
            // here.
            for (int i = 0; i < settings.addrSettings.Count; i++)
            {
                fileName = shell.GetAbsoluteFileName(shell.CommonDataFolder, settings.addrSettings[i].Aga2Location, false);

                addrSettings.Add(new AddrSettings(fileName));
            }
            addrSettingsBindingSource.DataSource = addrSettings;
        }

        private void DeviceDataHandlerModComABaseSheet_SetControlSettings(object sender, ControlSettingsEventArgs e)
        {
            if (!(e.SettingsObject is ModComSettings settings)) return;

            // If no radio is checked, the stored priority keeps its previous value.
            if (rBtnDiaplayPriority1.Checked)
                settings.ADisplayPriority = AddressDisplayPriority.AAAA;
            else if (rBtnDiaplayPriority2.Checked)
                settings.ADisplayPriority = AddressDisplayPriority.AABB;
            else if (rBtnDiaplayPriority3.Checked)
                settings.ADisplayPriority = AddressDisplayPriority.BBAA;
            else if (rBtnDiaplayPriority4.Checked)
                settings.ADisplayPriority = AddressDisplayPriority.BBBB;

            IAutoGRAPHShell shell = e.ShellProvider;

            // Clearing first makes the stored list mirror the working list exactly, so rows
            // deleted in the grid stay deleted.
            settings.addrSettings.Clear();
            for (int i = 0; i < addrSettings.Count; i++)
            {
                settings.addrSettings.Add(new AddrSettings(
                    shell.GetRelativeFileName(shell.CommonDataFolder, addrSettings[i].Aga2Location, true)));
            }
        }

        #endregion UI settings

        #region Buttons

        private void btAdd_Click(object sender, System.EventArgs e)
        {
            AddrSettings currDesc = gview.GetFocusedRow() as AddrSettings;

            // With no focused row, the dialog opens in the scheme descriptions folder under the
            // common data folder with no file preselected; otherwise it opens in the focused
            // file's folder with that file preselected.
            string currLocation = currDesc == null ? string.Empty : currDesc.Aga2Location;

            aga2OpenDialog.InitialDirectory = string.IsNullOrEmpty(currLocation)
                ? Path.Combine(GlobalSettings.commonDataFolder,
                    Resources.CommonDataFolders_SchemeBinaryDescriptions_Folder)
                : Path.GetDirectoryName(currLocation);
            aga2OpenDialog.FileName = Path.GetFileName(currLocation);

            if (aga2OpenDialog.ShowDialog() == DialogResult.OK)
            { 
                // The grid is refreshed only when at least one new file was added.
                if (ProcessAga2Files(aga2OpenDialog.FileNames)) 
                    gview.RefreshData();
            }
        }

        private void btDelete_Click(object sender, System.EventArgs e)
        {
            AddrSettings currDesc = gview.GetFocusedRow() as AddrSettings;
            if(currDesc != null)
            {
                // Remove returns false when the entry is no longer in the list, and then the grid
                // is not refreshed.
                if (addrSettings.Remove(currDesc)) 
                    gview.RefreshData();
            }
        }

        #endregion Buttons

        #region Methods

        /// <summary>
        /// Adds each selected path that is not yet listed, comparing lowercase forms, and returns
        /// true if any was added; null input returns false. The list grows inside the loop, so a
        /// repeat within one selection is skipped too. Example: with C:\Data\a.aga2 listed,
        /// selecting c:\data\A.AGA2 and C:\Data\b.aga2 adds only b.aga2, keeping its original case.
        /// </summary>
        private bool ProcessAga2Files(string[] fileNames)
        {
            bool result = false;

            if (fileNames == null)
                return result;

            //Обработка всех выбранных файлов
            for (int fileNum = 0; fileNum < fileNames.Length; fileNum++)
            {
                //Ищем файл с таким именем в источнике данных
                var fileName = fileNames[fileNum].ToLower();
                int count = 0;
                // The loop breaks on a match, so count equals addrSettings.Count only when nothing
                // matched.
                for (count = 0; count < addrSettings.Count; count++)
                {
                    if (addrSettings[count].Aga2Location.ToLower() == fileName)
                        break;
                }

                //Если такого файла нет в источнике - создаем новую запись для него
                if (count == addrSettings.Count)
                {
                    addrSettings.Add(new AddrSettings(fileNames[fileNum]));

                    result = true;
                }

            }

            return result;
        }

        #endregion Methods

        #region Component Designer generated code

        private IContainer components;
        private OpenFileDialog openFileDialog;
        private DevExpress.XtraLayout.LayoutControl layoutControl;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup;
        /// <summary>
        /// Whole-number editor bound to the Value member of bs, limited to 50 through 100000 in
        /// steps of 10.
        /// </summary>
        private DevExpress.XtraEditors.SpinEdit spinEdit;
        private DevExpress.XtraLayout.LayoutControlItem layoutItemSpinEdit;
        /// <summary>
        /// Multiselect lets one Add click return several .aga2 files through FileNames.
        /// </summary>
        private OpenFileDialog aga2OpenDialog;
        private DevExpress.XtraGrid.GridControl gridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView gview;
        private DevExpress.XtraLayout.LayoutControlItem layoutItemGrid;
        private BindingSource addrSettingsBindingSource;
        private DevExpress.XtraGrid.Columns.GridColumn colAga2Location;
        private DevExpress.XtraEditors.SimpleButton btDelete;
        private DevExpress.XtraEditors.SimpleButton btAdd;
        private DevExpress.XtraLayout.LayoutControlItem layoutItemAdd;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem;
        private DevExpress.XtraLayout.LayoutControlItem layoutItemDelete;
        private DevExpress.XtraEditors.GroupControl groupDisplayPriority;
        /// <summary>
        /// The four priority editors share RadioGroupIndex 0, so checking one clears the others.
        /// </summary>
        private DevExpress.XtraEditors.CheckEdit rBtnDiaplayPriority3;
        private DevExpress.XtraEditors.CheckEdit rBtnDiaplayPriority2;
        private DevExpress.XtraEditors.CheckEdit rBtnDiaplayPriority1;
        private DevExpress.XtraLayout.LayoutControlItem layoutItemGroup;
        /// <summary>
        /// Bound to the Enabled member of bs.
        /// </summary>
        private DevExpress.XtraEditors.CheckEdit chkOption;
        private DevExpress.XtraLayout.LayoutControlItem layoutItemCheck;
        private DevExpress.XtraEditors.CheckEdit rBtnDiaplayPriority4;

        /// <summary>
        /// Disposing the components container also disposes the binding source created in it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out, top to bottom, the priority group, the value editor, the Enabled check box,
        /// the grid with a read-only Aga2Location column, and the Add and Delete buttons.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.layoutControl = new DevExpress.XtraLayout.LayoutControl();
            this.chkOption = new DevExpress.XtraEditors.CheckEdit();
            this.groupDisplayPriority = new DevExpress.XtraEditors.GroupControl();
            this.rBtnDiaplayPriority3 = new DevExpress.XtraEditors.CheckEdit();
            this.rBtnDiaplayPriority2 = new DevExpress.XtraEditors.CheckEdit();
            this.rBtnDiaplayPriority1 = new DevExpress.XtraEditors.CheckEdit();
            this.btDelete = new DevExpress.XtraEditors.SimpleButton();
            this.btAdd = new DevExpress.XtraEditors.SimpleButton();
            this.gridControl = new DevExpress.XtraGrid.GridControl();
            this.addrSettingsBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.gview = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colAga2Location = new DevExpress.XtraGrid.Columns.GridColumn();
            this.spinEdit = new DevExpress.XtraEditors.SpinEdit();
            this.layoutControlGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutItemGrid = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutItemAdd = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutItemDelete = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutItemGroup = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutItemSpinEdit = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutItemCheck = new DevExpress.XtraLayout.LayoutControlItem();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.aga2OpenDialog = new System.Windows.Forms.OpenFileDialog();
            this.rBtnDiaplayPriority4 = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.bs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl)).BeginInit();
            this.layoutControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkOption.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupDisplayPriority)).BeginInit();
            this.groupDisplayPriority.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rBtnDiaplayPriority3.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rBtnDiaplayPriority2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rBtnDiaplayPriority1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.addrSettingsBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gview)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemAdd)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemDelete)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemSpinEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemCheck)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rBtnDiaplayPriority4.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // layoutControl
            // 
            this.layoutControl.AllowCustomization = false;
            this.layoutControl.Controls.Add(this.chkOption);
            this.layoutControl.Controls.Add(this.groupDisplayPriority);
            this.layoutControl.Controls.Add(this.btDelete);
            this.layoutControl.Controls.Add(this.btAdd);
            this.layoutControl.Controls.Add(this.gridControl);
            this.layoutControl.Controls.Add(this.spinEdit);
            this.layoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl.Location = new System.Drawing.Point(0, 0);
            this.layoutControl.Name = "layoutControl";
            this.layoutControl.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(758, 79, 250, 350);
            this.layoutControl.OptionsFocus.EnableAutoTabOrder = false;
            this.layoutControl.Root = this.layoutControlGroup;
            this.layoutControl.Size = new System.Drawing.Size(632, 374);
            this.layoutControl.TabIndex = 0;
            // 
            // chkOption
            // 
            this.chkOption.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, "Enabled", true));
            this.chkOption.Location = new System.Drawing.Point(2, 160);
            this.chkOption.Name = "chkOption";
            this.chkOption.Properties.Caption = "Enabled";
            this.chkOption.Size = new System.Drawing.Size(628, 19);
            this.chkOption.StyleController = this.layoutControl;
            this.chkOption.TabIndex = 2;
            // 
            // groupDisplayPriority
            // 
            this.groupDisplayPriority.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupDisplayPriority.Controls.Add(this.rBtnDiaplayPriority4);
            this.groupDisplayPriority.Controls.Add(this.rBtnDiaplayPriority3);
            this.groupDisplayPriority.Controls.Add(this.rBtnDiaplayPriority2);
            this.groupDisplayPriority.Controls.Add(this.rBtnDiaplayPriority1);
            this.groupDisplayPriority.Location = new System.Drawing.Point(2, 2);
            this.groupDisplayPriority.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.groupDisplayPriority.Name = "groupDisplayPriority";
            this.groupDisplayPriority.Padding = new System.Windows.Forms.Padding(8);
            this.groupDisplayPriority.Size = new System.Drawing.Size(628, 130);
            this.groupDisplayPriority.TabIndex = 0;
            this.groupDisplayPriority.Text = "Address display priority";
            // 
            // rBtnDiaplayPriority3
            // 
            this.rBtnDiaplayPriority3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.rBtnDiaplayPriority3.Location = new System.Drawing.Point(10, 76);
            this.rBtnDiaplayPriority3.Margin = new System.Windows.Forms.Padding(0, 0, 0, 1);
            this.rBtnDiaplayPriority3.Name = "rBtnDiaplayPriority3";
            this.rBtnDiaplayPriority3.Properties.Caption = "BBAA";
            this.rBtnDiaplayPriority3.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.rBtnDiaplayPriority3.Properties.RadioGroupIndex = 0;
            this.rBtnDiaplayPriority3.Size = new System.Drawing.Size(608, 19);
            this.rBtnDiaplayPriority3.TabIndex = 2;
            this.rBtnDiaplayPriority3.TabStop = false;
            // 
            // rBtnDiaplayPriority2
            // 
            this.rBtnDiaplayPriority2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.rBtnDiaplayPriority2.Location = new System.Drawing.Point(10, 52);
            this.rBtnDiaplayPriority2.Margin = new System.Windows.Forms.Padding(0, 0, 0, 5);
            this.rBtnDiaplayPriority2.Name = "rBtnDiaplayPriority2";
            this.rBtnDiaplayPriority2.Properties.Caption = "AABB";
            this.rBtnDiaplayPriority2.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.rBtnDiaplayPriority2.Properties.RadioGroupIndex = 0;
            this.rBtnDiaplayPriority2.Size = new System.Drawing.Size(608, 19);
            this.rBtnDiaplayPriority2.TabIndex = 1;
            this.rBtnDiaplayPriority2.TabStop = false;
            // 
            // rBtnDiaplayPriority1
            // 
            this.rBtnDiaplayPriority1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.rBtnDiaplayPriority1.Location = new System.Drawing.Point(10, 28);
            this.rBtnDiaplayPriority1.Margin = new System.Windows.Forms.Padding(0, 0, 0, 5);
            this.rBtnDiaplayPriority1.Name = "rBtnDiaplayPriority1";
            this.rBtnDiaplayPriority1.Properties.Caption = "AAAA";
            this.rBtnDiaplayPriority1.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.rBtnDiaplayPriority1.Properties.RadioGroupIndex = 0;
            this.rBtnDiaplayPriority1.Size = new System.Drawing.Size(608, 19);
            this.rBtnDiaplayPriority1.TabIndex = 0;
            this.rBtnDiaplayPriority1.TabStop = false;
            // 
            // btDelete
            // 
            this.btDelete.Location = new System.Drawing.Point(150, 344);
            this.btDelete.Name = "btDelete";
            this.btDelete.Size = new System.Drawing.Size(144, 28);
            this.btDelete.StyleController = this.layoutControl;
            this.btDelete.TabIndex = 5;
            this.btDelete.Text = "Delete";
            this.btDelete.Click += new System.EventHandler(this.btDelete_Click);
            // 
            // btAdd
            // 
            this.btAdd.Location = new System.Drawing.Point(2, 344);
            this.btAdd.Name = "btAdd";
            this.btAdd.Size = new System.Drawing.Size(144, 28);
            this.btAdd.StyleController = this.layoutControl;
            this.btAdd.TabIndex = 4;
            this.btAdd.Text = "Add";
            this.btAdd.Click += new System.EventHandler(this.btAdd_Click);
            // 
            // gridControl
            // 
            this.gridControl.DataSource = this.addrSettingsBindingSource;
            this.gridControl.Location = new System.Drawing.Point(2, 183);
            this.gridControl.MainView = this.gview;
            this.gridControl.Name = "gridControl";
            this.gridControl.Size = new System.Drawing.Size(628, 157);
            this.gridControl.TabIndex = 3;
            this.gridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gview});
            // 
            // gview
            // 
            this.gview.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colAga2Location});
            this.gview.GridControl = this.gridControl;
            this.gview.Name = "gview";
            this.gview.OptionsNavigation.UseTabKey = false;
            this.gview.OptionsView.ShowGroupPanel = false;
            this.gview.OptionsView.ShowIndicator = false;
            // 
            // colAga2Location
            // 
            this.colAga2Location.Caption = "File";
            this.colAga2Location.FieldName = "Aga2Location";
            this.colAga2Location.Name = "colAga2Location";
            this.colAga2Location.OptionsColumn.AllowEdit = false;
            this.colAga2Location.Visible = true;
            this.colAga2Location.VisibleIndex = 0;
            // 
            // spinEdit
            // 
            this.spinEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, "Value", true));
            this.spinEdit.EditValue = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.spinEdit.Location = new System.Drawing.Point(180, 136);
            this.spinEdit.MaximumSize = new System.Drawing.Size(60, 0);
            this.spinEdit.Name = "spinEdit";
            this.spinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.spinEdit.Properties.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.spinEdit.Properties.IsFloatValue = false;
            this.spinEdit.Properties.Mask.EditMask = "d";
            this.spinEdit.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.spinEdit.Properties.MaxValue = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            this.spinEdit.Properties.MinValue = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.spinEdit.Size = new System.Drawing.Size(60, 20);
            this.spinEdit.StyleController = this.layoutControl;
            this.spinEdit.TabIndex = 1;
            // 
            // layoutControlGroup
            // 
            this.layoutControlGroup.CustomizationFormText = "Root";
            this.layoutControlGroup.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup.GroupBordersVisible = false;
            this.layoutControlGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutItemGrid,
            this.layoutItemAdd,
            this.emptySpaceItem,
            this.layoutItemDelete,
            this.layoutItemGroup,
            this.layoutItemSpinEdit,
            this.layoutItemCheck});
            this.layoutControlGroup.Name = "layoutControlGroup";
            this.layoutControlGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroup.Size = new System.Drawing.Size(632, 374);
            this.layoutControlGroup.TextVisible = false;
            // 
            // layoutItemGrid
            // 
            this.layoutItemGrid.Control = this.gridControl;
            this.layoutItemGrid.Location = new System.Drawing.Point(0, 181);
            this.layoutItemGrid.Name = "layoutItemGrid";
            this.layoutItemGrid.Size = new System.Drawing.Size(632, 161);
            this.layoutItemGrid.TextSize = new System.Drawing.Size(0, 0);
            this.layoutItemGrid.TextVisible = false;
            // 
            // layoutItemAdd
            // 
            this.layoutItemAdd.Control = this.btAdd;
            this.layoutItemAdd.Location = new System.Drawing.Point(0, 342);
            this.layoutItemAdd.MaxSize = new System.Drawing.Size(148, 32);
            this.layoutItemAdd.MinSize = new System.Drawing.Size(148, 32);
            this.layoutItemAdd.Name = "layoutItemAdd";
            this.layoutItemAdd.Size = new System.Drawing.Size(148, 32);
            this.layoutItemAdd.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutItemAdd.TextSize = new System.Drawing.Size(0, 0);
            this.layoutItemAdd.TextVisible = false;
            // 
            // emptySpaceItem
            // 
            this.emptySpaceItem.AllowHotTrack = false;
            this.emptySpaceItem.Location = new System.Drawing.Point(296, 342);
            this.emptySpaceItem.Name = "emptySpaceItem";
            this.emptySpaceItem.Size = new System.Drawing.Size(336, 32);
            this.emptySpaceItem.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutItemDelete
            // 
            this.layoutItemDelete.Control = this.btDelete;
            this.layoutItemDelete.Location = new System.Drawing.Point(148, 342);
            this.layoutItemDelete.MaxSize = new System.Drawing.Size(148, 32);
            this.layoutItemDelete.MinSize = new System.Drawing.Size(148, 32);
            this.layoutItemDelete.Name = "layoutItemDelete";
            this.layoutItemDelete.Size = new System.Drawing.Size(148, 32);
            this.layoutItemDelete.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutItemDelete.TextSize = new System.Drawing.Size(0, 0);
            this.layoutItemDelete.TextVisible = false;
            // 
            // layoutItemGroup
            // 
            this.layoutItemGroup.Control = this.groupDisplayPriority;
            this.layoutItemGroup.Location = new System.Drawing.Point(0, 0);
            this.layoutItemGroup.MaxSize = new System.Drawing.Size(0, 134);
            this.layoutItemGroup.MinSize = new System.Drawing.Size(5, 134);
            this.layoutItemGroup.Name = "layoutItemGroup";
            this.layoutItemGroup.Size = new System.Drawing.Size(632, 134);
            this.layoutItemGroup.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutItemGroup.TextSize = new System.Drawing.Size(0, 0);
            this.layoutItemGroup.TextVisible = false;
            // 
            // layoutItemSpinEdit
            // 
            this.layoutItemSpinEdit.Control = this.spinEdit;
            this.layoutItemSpinEdit.Location = new System.Drawing.Point(0, 134);
            this.layoutItemSpinEdit.MaxSize = new System.Drawing.Size(0, 24);
            this.layoutItemSpinEdit.MinSize = new System.Drawing.Size(232, 24);
            this.layoutItemSpinEdit.Name = "layoutItemSpinEdit";
            this.layoutItemSpinEdit.Size = new System.Drawing.Size(632, 24);
            this.layoutItemSpinEdit.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutItemSpinEdit.Text = "Value:";
            this.layoutItemSpinEdit.TextSize = new System.Drawing.Size(175, 13);
            // 
            // layoutItemCheck
            // 
            this.layoutItemCheck.Control = this.chkOption;
            this.layoutItemCheck.Location = new System.Drawing.Point(0, 158);
            this.layoutItemCheck.MaxSize = new System.Drawing.Size(0, 23);
            this.layoutItemCheck.MinSize = new System.Drawing.Size(191, 23);
            this.layoutItemCheck.Name = "layoutItemCheck";
            this.layoutItemCheck.Size = new System.Drawing.Size(632, 23);
            this.layoutItemCheck.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutItemCheck.TextSize = new System.Drawing.Size(0, 0);
            this.layoutItemCheck.TextVisible = false;
            // 
            // openFileDialog
            // 
            this.openFileDialog.Filter = "All files (*.*)|*.*";
            // 
            // aga2OpenDialog
            // 
            this.aga2OpenDialog.Filter = "Address base files (*.aga2)|*.aga2";
            this.aga2OpenDialog.Multiselect = true;
            // 
            // rBtnDiaplayPriority4
            // 
            this.rBtnDiaplayPriority4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.rBtnDiaplayPriority4.Location = new System.Drawing.Point(10, 100);
            this.rBtnDiaplayPriority4.Margin = new System.Windows.Forms.Padding(0, 0, 0, 1);
            this.rBtnDiaplayPriority4.Name = "rBtnDiaplayPriority4";
            this.rBtnDiaplayPriority4.Properties.Caption = "BBBB";
            this.rBtnDiaplayPriority4.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.rBtnDiaplayPriority4.Properties.RadioGroupIndex = 0;
            this.rBtnDiaplayPriority4.Size = new System.Drawing.Size(608, 19);
            this.rBtnDiaplayPriority4.TabIndex = 3;
            this.rBtnDiaplayPriority4.TabStop = false;
            // 
            // DeviceDataHandlerModComABaseSheet
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.layoutControl);
            this.Name = "DeviceDataHandlerModComABaseSheet";
            this.SettingsGroupIndex = 2;
            this.Size = new System.Drawing.Size(632, 374);
            this.Text = "d";
            ((System.ComponentModel.ISupportInitialize)(this.bs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl)).EndInit();
            this.layoutControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chkOption.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupDisplayPriority)).EndInit();
            this.groupDisplayPriority.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.rBtnDiaplayPriority3.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rBtnDiaplayPriority2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rBtnDiaplayPriority1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.addrSettingsBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gview)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemAdd)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemDelete)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemSpinEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemCheck)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rBtnDiaplayPriority4.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion Component Designer generated code
    }
}
