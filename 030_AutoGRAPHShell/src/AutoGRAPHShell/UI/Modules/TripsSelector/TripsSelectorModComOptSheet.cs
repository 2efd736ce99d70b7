/*
 * Shows a grid of three trip colour entries, grouped and sorted by one column, above a panel
 * holding a label, a text box, a checkbox and a lookup, all bound through bs. On load, the grid
 * gets colorItems and the lookup gets colorPrmTypeLookUpEditItems. The SetControlSettings handler
 * copies each entry's Color into the settings object's colors array by position. The
 * GetControlSettings handler copies that array back into the entries. Both handlers therefore
 * depend on colorItems keeping its order and length.
 */
namespace AutoGRAPHShell.UI.Modules.TripsSelector
{
	/// <summary>
	/// Options sheet control of the TripsSelector module.
	/// </summary>
	public class TripsSelectorModComOptSheet : AGInterfaces.UI.ModuleControl, AGInterfaces.IWebLookups
	{
		private System.ComponentModel.IContainer components;
		private DevExpress.XtraGrid.GridControl grdControl;
		private DevExpress.XtraGrid.Views.Grid.GridView grdView;
		private DevExpress.XtraGrid.Columns.GridColumn grdcFre;
		private DevExpress.XtraGrid.Columns.GridColumn grdcItsTyp;
		private DevExpress.XtraGrid.Columns.GridColumn grdcClr;
		/// <summary>
		/// Editor for the colour column; it stores colours as integers and hides system colours.
		/// </summary>
		private DevExpress.XtraEditors.Repository.RepositoryItemColorEdit repositoryItemClrEdt;
		private System.Windows.Forms.TableLayoutPanel tbpAnyCtl;
		private DevExpress.XtraEditors.TextEdit txtSrvObjAnyScn;
		private DevExpress.XtraEditors.LabelControl lblSrvObjAnyScn;
		private DevExpress.XtraEditors.CheckEdit chkFrcVhiCrcStr;
		/// <summary>
		/// Shows each item's Lbl and writes its Val through the bs binding.
		/// </summary>
		private DevExpress.XtraEditors.LookUpEdit uckClrPrmTyp;

		/// <summary>
		/// Possible colors data.
		/// </summary>
		[AGInterfaces.Translatable()]
		public
		ColorItem[] colorItems = new
		ColorItem[]{
			new ColorItem(StringResolver.Decode("", 59597),StringResolver.Decode("", 60431),AutoGRAPHShell.Modules.TripsSelector.ModComSettings.ColorType.MainBackward),
			new ColorItem(StringResolver.Decode("", 59597),StringResolver.Decode("", 61523),AutoGRAPHShell.Modules.TripsSelector.ModComSettings.ColorType.MainForward),
			new ColorItem(StringResolver.Decode("", 61118),StringResolver.Decode("", 59075),AutoGRAPHShell.Modules.TripsSelector.ModComSettings.ColorType.SelectedForAnimationCalculations)};

		/// <summary>
		/// Possible color parameter option types.
		/// </summary>
		[AGInterfaces.Translatable()]
		public
		AGInterfaces.LookUpEditItem[] colorPrmTypeLookUpEditItems = new
		AGInterfaces.LookUpEditItem[]{
			new AGInterfaces.LookUpEditItem(AGInterfaces.AddValueType.None,StringResolver.Decode("", 60801)),
			new AGInterfaces.LookUpEditItem(AGInterfaces.AddValueType.Twice,StringResolver.Decode("", 59893)),
			new AGInterfaces.LookUpEditItem(AGInterfaces.AddValueType.Comparator,StringResolver.Decode("", 61557))};

		/// <summary>
		/// Initializes a new instance of the TripsSelectorModComOptSheet control.
		/// </summary>
		public
		TripsSelectorModComOptSheet()
		{
			// Wires Load and both settings events; data sources are attached later in handleLoad.
			InitializeComponent();
		}

		/// <summary>
		/// Handles load of the control.
		/// </summary>
		private
		void handleLoad(object sender, System.EventArgs e)
		{
			//----
			uckClrPrmTyp.Properties.DataSource=colorPrmTypeLookUpEditItems;
			//----
			grdControl.DataSource=
				colorItems;
			//----
			uckClrPrmTyp.Properties.DropDownRows=
				colorPrmTypeLookUpEditItems.Length;
			//----
		}

		/// <summary>
		/// Handles application of settings to the control from
		/// an object.
		/// </summary>
		private
		void handleSettingsApply(object sender,AGInterfaces.UI.ControlSettingsEventArgs e)
		{
			//----
			AutoGRAPHShell.Modules.TripsSelector.ModComSettings
				stt=e.SettingsObject as AutoGRAPHShell.Modules.TripsSelector.ModComSettings;
			//----
			ColorItem[] an_itm;
			ColorItem a_itm;
			int
				i_itm,
				i;
			//----
			if(stt==null)
				return;
			//----
			i=0;
			// Positions follow colorItems order, so MainBackward lands at 0, MainForward at 1 and
			// SelectedForAnimationCalculations at 2.
			an_itm=colorItems;
			// stt.colors needs at least colorItems.Length entries, or the write throws when the
			// index passes its end.
			for(i_itm=0;i_itm<an_itm.Length;i_itm++)
			{
				a_itm=an_itm[i_itm];
				// i advances in step with i_itm, so entry k writes colors[k].
				stt.colors[i++]=
					a_itm.Color;
			}
			//----
		}

		/// <summary>
		/// Handles extraction of settings from the control into
		/// an object.
		/// </summary>
		private
		void handleSettingsExtract(object sender,AGInterfaces.UI.ControlSettingsEventArgs e)
		{
			//----
			AutoGRAPHShell.Modules.TripsSelector.ModComSettings
				stt=e.SettingsObject as AutoGRAPHShell.Modules.TripsSelector.ModComSettings;
			//----
			ColorItem[] an_itm;
			int
				i_itm,
				i;
			//----
			if(stt==null)
				return;
			//----
			i=0;
			// Reads back in the same order the other handler writes, so a colour returns to the
			// entry it came from.
			an_itm=colorItems;
			for(i_itm=0;i_itm<an_itm.Length;i_itm++)
			{
				// Assigns through the array element, so the grid's data source sees the new
				// colour.
				an_itm[i_itm].Color=
					stt.colors[i++];
			}
			//----
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			//----
			if(disposing)
			{
				// components is only disposed when it exists; nothing in InitializeComponent
				// creates it.
				if(components!=null)
				{
					components.Dispose();
				}
			}
			//----
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.grdControl = new DevExpress.XtraGrid.GridControl();
			this.grdView = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.grdcFre = new DevExpress.XtraGrid.Columns.GridColumn();
			this.grdcItsTyp = new DevExpress.XtraGrid.Columns.GridColumn();
			this.grdcClr = new DevExpress.XtraGrid.Columns.GridColumn();
			this.repositoryItemClrEdt = new DevExpress.XtraEditors.Repository.RepositoryItemColorEdit();
			this.tbpAnyCtl = new System.Windows.Forms.TableLayoutPanel();
			this.chkFrcVhiCrcStr = new DevExpress.XtraEditors.CheckEdit();
			this.txtSrvObjAnyScn = new DevExpress.XtraEditors.TextEdit();
			this.lblSrvObjAnyScn = new DevExpress.XtraEditors.LabelControl();
			this.uckClrPrmTyp = new DevExpress.XtraEditors.LookUpEdit();
			((System.ComponentModel.ISupportInitialize)(this.bs)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.grdControl)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.grdView)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemClrEdt)).BeginInit();
			this.tbpAnyCtl.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.chkFrcVhiCrcStr.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtSrvObjAnyScn.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.uckClrPrmTyp.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// grdControl
			// 
			this.grdControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.grdControl.Location = new System.Drawing.Point(0, 0);
			this.grdControl.MainView = this.grdView;
			this.grdControl.Name = "grdControl";
			this.grdControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemClrEdt});
			this.grdControl.Size = new System.Drawing.Size(400, 152);
			this.grdControl.TabIndex = 0;
			this.grdControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.grdView});
			// 
			// grdView
			// 
			this.grdView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.grdcFre,
            this.grdcItsTyp,
            this.grdcClr});
			this.grdView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
			this.grdView.GridControl = this.grdControl;
			this.grdView.GroupCount = 1;
			this.grdView.GroupFormat = StringResolver.Decode("", 62755);
			this.grdView.Name = "grdView";
			this.grdView.OptionsBehavior.AutoExpandAllGroups = true;
			this.grdView.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseDown;
			this.grdView.OptionsMenu.EnableFooterMenu = false;
			this.grdView.OptionsMenu.EnableGroupPanelMenu = false;
			this.grdView.OptionsMenu.ShowAutoFilterRowItem = false;
			this.grdView.OptionsMenu.ShowDateTimeGroupIntervalItems = false;
			this.grdView.OptionsMenu.ShowGroupSortSummaryItems = false;
			this.grdView.OptionsNavigation.UseTabKey = false;
			this.grdView.OptionsSelection.EnableAppearanceFocusedCell = false;
			this.grdView.OptionsSelection.MultiSelect = true;
			this.grdView.OptionsView.ShowGroupPanel = false;
			this.grdView.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
			this.grdView.OptionsView.ShowIndicator = false;
			this.grdView.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
			this.grdView.OptionsBehavior.FocusLeaveOnTab = true;
			this.grdView.OptionsCustomization.AllowColumnMoving = false;
			this.grdView.OptionsCustomization.AllowFilter = false;
			this.grdView.OptionsCustomization.AllowGroup = false;
			this.grdView.OptionsCustomization.AllowQuickHideColumns = false;
			this.grdView.OptionsCustomization.AllowSort = false;
			this.grdView.OptionsMenu.EnableColumnMenu = false;
			this.grdView.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.grdcFre, DevExpress.Data.ColumnSortOrder.Ascending)});
			// 
			// grdcFre
			// 
			this.grdcFre.Name = "grdcFre";
			this.grdcFre.OptionsColumn.AllowEdit = false;
			this.grdcFre.OptionsColumn.AllowSize = false;
			this.grdcFre.Visible = true;
			this.grdcFre.VisibleIndex = 0;
			this.grdcFre.FieldName = StringResolver.Decode("", 62454);
			// 
			// grdcItsTyp
			// 
			this.grdcItsTyp.AppearanceHeader.Options.UseTextOptions = true;
			this.grdcItsTyp.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.grdcItsTyp.Caption = StringResolver.Decode("", 60408);
			this.grdcItsTyp.FieldName = StringResolver.Decode("", 60408);
			this.grdcItsTyp.Name = "grdcItsTyp";
			this.grdcItsTyp.OptionsColumn.AllowEdit = false;
			this.grdcItsTyp.OptionsColumn.AllowSize = false;
			this.grdcItsTyp.Visible = true;
			this.grdcItsTyp.VisibleIndex = 0;
			this.grdcItsTyp.Width = 278;
			// 
			// grdcClr
			// 
			this.grdcClr.AppearanceHeader.Options.UseTextOptions = true;
			this.grdcClr.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.grdcClr.Caption = StringResolver.Decode("", 59418);
			this.grdcClr.ColumnEdit = this.repositoryItemClrEdt;
			this.grdcClr.FieldName = StringResolver.Decode("", 59418);
			this.grdcClr.Name = "grdcClr";
			this.grdcClr.OptionsColumn.AllowSize = false;
			this.grdcClr.OptionsColumn.FixedWidth = true;
			this.grdcClr.Visible = true;
			this.grdcClr.VisibleIndex = 1;
			this.grdcClr.Width = 120;
			// 
			// repositoryItemClrEdt
			// 
			this.repositoryItemClrEdt.AutoHeight = false;
			this.repositoryItemClrEdt.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.repositoryItemClrEdt.Name = "repositoryItemClrEdt";
			this.repositoryItemClrEdt.ShowSystemColors = false;
			this.repositoryItemClrEdt.StoreColorAsInteger = true;
			// 
			// tbpAnyCtl
			// 
			this.tbpAnyCtl.ColumnCount = 3;
			this.tbpAnyCtl.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tbpAnyCtl.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 140F));
			this.tbpAnyCtl.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 76F));
			this.tbpAnyCtl.Controls.Add(this.chkFrcVhiCrcStr, 0, 1);
			this.tbpAnyCtl.Controls.Add(this.uckClrPrmTyp, 2, 0);
			this.tbpAnyCtl.Controls.Add(this.txtSrvObjAnyScn, 1, 0);
			this.tbpAnyCtl.Controls.Add(this.lblSrvObjAnyScn, 0, 0);
			this.tbpAnyCtl.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.tbpAnyCtl.Location = new System.Drawing.Point(0, 152);
			this.tbpAnyCtl.Name = "tbpAnyCtl";
			this.tbpAnyCtl.RowCount = 2;
			this.tbpAnyCtl.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
			this.tbpAnyCtl.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tbpAnyCtl.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.tbpAnyCtl.Size = new System.Drawing.Size(400, 48);
			this.tbpAnyCtl.TabIndex = 1;
			// 
			// chkFrcVhiCrcStr
			// 
			this.chkFrcVhiCrcStr.DataBindings.Add(new System.Windows.Forms.Binding(StringResolver.Decode("", 60185), this.bs, StringResolver.Decode("", 61493), true));
			this.chkFrcVhiCrcStr.Dock = System.Windows.Forms.DockStyle.Top;
			this.chkFrcVhiCrcStr.Location = new System.Drawing.Point(0, 28);
			this.chkFrcVhiCrcStr.Margin = new System.Windows.Forms.Padding(0, 4, 0, 0);
			this.chkFrcVhiCrcStr.Name = "chkFrcVhiCrcStr";
			this.chkFrcVhiCrcStr.Properties.Caption = StringResolver.Decode("", 59905);
			this.chkFrcVhiCrcStr.Size = new System.Drawing.Size(400, 19);
			this.chkFrcVhiCrcStr.TabIndex = 3;
			this.tbpAnyCtl.SetColumnSpan(this.chkFrcVhiCrcStr, 3);
			// 
			// txtSrvObjAnyScn
			// 
			this.txtSrvObjAnyScn.DataBindings.Add(new System.Windows.Forms.Binding(StringResolver.Decode("", 60185), this.bs, StringResolver.Decode("", 58731), true));
			this.txtSrvObjAnyScn.Dock = System.Windows.Forms.DockStyle.Top;
			this.txtSrvObjAnyScn.Location = new System.Drawing.Point(184, 4);
			this.txtSrvObjAnyScn.Margin = new System.Windows.Forms.Padding(0, 4, 0, 0);
			this.txtSrvObjAnyScn.Name = "txtSrvObjAnyScn";
			this.txtSrvObjAnyScn.Size = new System.Drawing.Size(140, 20);
			this.txtSrvObjAnyScn.TabIndex = 1;
			// 
			// lblSrvObjAnyScn
			// 
			this.lblSrvObjAnyScn.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			this.lblSrvObjAnyScn.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblSrvObjAnyScn.Location = new System.Drawing.Point(0, 4);
			this.lblSrvObjAnyScn.Margin = new System.Windows.Forms.Padding(0, 4, 0, 0);
			this.lblSrvObjAnyScn.Name = "lblSrvObjAnyScn";
			this.lblSrvObjAnyScn.Size = new System.Drawing.Size(184, 20);
			this.lblSrvObjAnyScn.TabIndex = 0;
			this.lblSrvObjAnyScn.Text = StringResolver.Decode("", 57998);
			// 
			// uckClrPrmTyp
			// 
			this.uckClrPrmTyp.DataBindings.Add(new System.Windows.Forms.Binding(StringResolver.Decode("", 60185), this.bs, StringResolver.Decode("", 61114), true));
			this.uckClrPrmTyp.Dock = System.Windows.Forms.DockStyle.Top;
			this.uckClrPrmTyp.Location = new System.Drawing.Point(328, 4);
			this.uckClrPrmTyp.Margin = new System.Windows.Forms.Padding(4, 4, 0, 0);
			this.uckClrPrmTyp.Name = "uckClrPrmTyp";
			this.uckClrPrmTyp.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.uckClrPrmTyp.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Lbl", StringResolver.Decode("", 62658))});
			this.uckClrPrmTyp.Properties.DisplayMember = "Lbl";
			this.uckClrPrmTyp.Properties.NullText = "";
			this.uckClrPrmTyp.Properties.PopupFormMinSize = new System.Drawing.Size(20, 0);
			this.uckClrPrmTyp.Properties.ShowFooter = false;
			this.uckClrPrmTyp.Properties.ShowHeader = false;
			this.uckClrPrmTyp.Properties.ValueMember = "Val";
			this.uckClrPrmTyp.Size = new System.Drawing.Size(72, 20);
			this.uckClrPrmTyp.TabIndex = 2;
			// 
			// TripsSelectorModComOptSheet
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.Controls.Add(this.grdControl);
			this.Controls.Add(this.tbpAnyCtl);
			this.Name = StringResolver.Decode("", 62476);
			this.Size = new System.Drawing.Size(400, 200);
			this.Text = StringResolver.Decode("", 58064);
			this.SetControlSettings+=new AGInterfaces.UI.ControlSettingsEventHandler(this.handleSettingsApply);
			this.GetControlSettings+=new AGInterfaces.UI.ControlSettingsEventHandler(this.handleSettingsExtract);
			this.Load+=new System.EventHandler(this.handleLoad);
			((System.ComponentModel.ISupportInitialize)(this.bs)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.grdControl)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.grdView)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemClrEdt)).EndInit();
			this.tbpAnyCtl.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.chkFrcVhiCrcStr.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtSrvObjAnyScn.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.uckClrPrmTyp.Properties)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion
	}
}
