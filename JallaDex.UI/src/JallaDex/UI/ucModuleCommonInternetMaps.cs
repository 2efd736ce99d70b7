/*
 * Shows the online map providers as a grouped grid, with a download thread count and a
 * write-to-disk option below it. When the base raises GetControlSettings,
 * HandlerSetParameterModule copies the incoming setModuleCommon, rebuilds its map list for the
 * shell's language, gives each map a provider icon index and binds the list to the grid. When
 * SetControlSettings is raised, HandlerGetParameterModule writes the list and both options back
 * and saves the license keys. Between those two calls, grid edits go straight into the bound map
 * objects, and the group rows show per-provider counts of maps in use.
 */
namespace JallaDex.UI;

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using AGInterfaces;
using AGInterfaces.UI;
using IAutoGRAPHShell = AGInterfaces.UI.IAutoGRAPHShell;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

public partial class ucModuleCommonInternetMaps : ModuleControl
{
	/// <summary>
	/// Owns imageCollection, so Dispose releases it along with the control.
	/// </summary>
	private IContainer components;
	private GridControl gridControl;
	private GridView gridView;
	private GridColumn colUseMap;
	private RepositoryItemCheckEdit riceUseMap;
	private GridColumn colAddedIco;
	private GridColumn colDescription;
	private GridColumn colTypeOnLineMap;
	private RepositoryItemLookUpEdit repLkTypeOnLineMap;
	private RepositoryItemPictureEdit gridRepImages;
	private GridColumn colLink;
	private RepositoryItemHyperLinkEdit repHyperLink;
	private GridColumn colTileAddress;
	private LabelControl lbView;
	private SpinEdit spNumberOfThreads;
	private CheckEdit chbxWriteToHDD;
	private GridColumn colIndexIco;
	private ImageCollection imageCollection;
	private RepositoryItemImageComboBox repIndexIco;
	internal SplitContainerControl splitContainer;
	private RepositoryItemTextEdit repTxtAddress;

	/// <summary>
	/// Starts with an empty instance so the handlers have an object to work on before any settings
	/// arrive.
	/// </summary>
	private setModuleCommon nalOptions = new setModuleCommon();

	public ucModuleCommonInternetMaps()
	{
		this.InitializeComponent();
	}

	private void HandlerSetParameterModule(object sender, ControlSettingsEventArgs e)
	{
		if (!(e.SettingsObject is setModuleCommon))
		{
			return;
		}
		// The grid is bound to this instance's list, and that same list is what
		// HandlerGetParameterModule hands back.
		nalOptions = new setModuleCommon((setModuleCommon) e.SettingsObject);
		nalOptions.OnLineListMap = MapTileLoader.BuildMapList(nalOptions.OnLineListMap, ((IAutoGRAPHShell) e.ShellProvider).TwoLetterLang);
		List<ClassWithGeneralInformationMap> onLineListMap = nalOptions.OnLineListMap;
		ImageComboBoxItemCollection items = repIndexIco.Items;
		// Matches each map to a combo item by MasterName, and unknown providers get a new item.
		// With items for A and B at 0 and 1, a map named B gets 1, and a new provider C gets 2.
		// Maps from one provider share one index, which the grid groups and sorts on.
		for (int mapIndex = 0; mapIndex < onLineListMap.Count; mapIndex++)
		{
			ClassWithGeneralInformationMap mapInfo = onLineListMap[mapIndex];
			bool notFound = true;
			for (int itemIndex = 0; itemIndex < items.Count; itemIndex++)
			{
				if (items[itemIndex].Description == mapInfo.MasterName)
				{
					mapInfo.IndexImageMap = itemIndex;
					notFound = false;
					break;
				}
			}
			if (notFound)
			{
				imageCollection.AddImage(mapInfo.imageMap);
				// The new index equals the count before Add, so item value and position agree; the
				// image index is that of the image just added. With 3 items, the new provider gets 3.
				int newItemIndex = items.Count;
				items.Add(new ImageComboBoxItem(mapInfo.MasterName, (object) newItemIndex, imageCollection.Images.Count - 1));
				mapInfo.IndexImageMap = newItemIndex;
			}
		}
		this.gridControl.DataSource = this.nalOptions.OnLineListMap;
		this.spNumberOfThreads.Value = (decimal) this.nalOptions.numberOfThreadsDownload;
		this.chbxWriteToHDD.Checked = this.nalOptions.IsEnabledWriteToHdd;
	}

	private void HandlerGetParameterModule(object sender, ControlSettingsEventArgs e)
	{
		// Goes on only when the settings object is a setModuleCommon.
		if (!(!(e.SettingsObject is setModuleCommon)))
		{
			setModuleCommon settings = (setModuleCommon) e.SettingsObject;
			if (this.nalOptions.OnLineListMap != null)
			{
				settings.OnLineListMap = this.nalOptions.OnLineListMap;
			}
			// The N0 mask and the range of 1 to 20 keep this a whole number.
			settings.numberOfThreadsDownload = Convert.ToInt32(this.spNumberOfThreads.Value);
			settings.IsEnabledWriteToHdd = this.chbxWriteToHDD.Checked;
			// The keys are copied from the edited list first, and then the key file is written to
			// the user data folder.
			MapTileLoader.CopyLicenseKeys(this.nalOptions.OnLineListMap);
			MapTileLoader.SaveApiKeyFile(((IAutoGRAPHShell) e.ShellProvider).UserDataFolder, (IAutoGRAPHShell) e.ShellProvider);
		}
	}

	/// <summary>
	/// usedBaseMapCount counts used base maps, usedAddedMapCount used added maps, addedMapCount all added maps. With 2 base and 1
	/// added in use out of 3 added, the text reads "(total: 2   added: 1)". With nothing in use,
	/// only the indented name shows.
	/// </summary>
	private void CustomDrawGridRow(object sender, RowObjectCustomDrawEventArgs e)
	{
		GridView gridView = (GridView) sender;
		GridGroupRowInfo gridGroupRowInfo = (GridGroupRowInfo) e.Info;
		int childRowCount = gridView.GetChildRowCount(gridGroupRowInfo.RowHandle);
		ClassWithGeneralInformationMap classWithGeneralInformationMap = null;
		int usedBaseMapCount = 0;
		int usedAddedMapCount = 0;
		int addedMapCount = 0;
		int i = 0;
		// Counts only the child rows of this group. Maps that are not parent types count as added
		// whether or not they are in use.
		while (i < childRowCount)
		{
			classWithGeneralInformationMap = gridView.GetRow(gridView.GetChildRowHandle(gridGroupRowInfo.RowHandle, i)) as ClassWithGeneralInformationMap;
			if (classWithGeneralInformationMap.bUseMap)
			{
				if (MapTileLoader.IsParentMapType(classWithGeneralInformationMap.TypeOnLineMap))
				{
					usedBaseMapCount++;
				}
				else
				{
					usedAddedMapCount++;
					addedMapCount++;
				}
			}
			else if (!MapTileLoader.IsParentMapType(classWithGeneralInformationMap.TypeOnLineMap))
			{
				addedMapCount++;
			}
			i++;
		}
		// The label takes MasterName from the last child read. All children share one provider
		// because the grid groups by IndexImageMap.
		if (usedBaseMapCount + usedAddedMapCount <= 0)
		{
			gridGroupRowInfo.GroupText = "  " + classWithGeneralInformationMap.MasterName;
		}
		else if (addedMapCount > 0)
		{
			gridGroupRowInfo.GroupText = $"{classWithGeneralInformationMap.MasterName} (total: {usedBaseMapCount}   added: {usedAddedMapCount})";
		}
		else
		{
			gridGroupRowInfo.GroupText = $"{classWithGeneralInformationMap.MasterName} (total: {usedBaseMapCount})";
		}
	}

	/// <summary>
	/// Runs from CellValueChanging, so it fires while the check box changes, before the grid posts
	/// the value.
	/// </summary>
	private void ValueChangedUseMap(object sender, CellValueChangedEventArgs e)
	{
		if (e.Column == this.colUseMap)
		{
			GridView gridView = (GridView) sender;
			ClassWithGeneralInformationMap changedMap = (ClassWithGeneralInformationMap) gridView.GetRow(e.RowHandle);
			// Writes the flag into the object at once so that the group recount below sees the new
			// state.
			changedMap.bUseMap = (bool) e.Value;
			// Redraws the parent group row so that CustomDrawGridRow recounts its totals.
			gridView.RefreshRow(gridView.GetParentRowHandle(e.RowHandle));
		}
	}

	private void FocusedRowChagedGrid(object sender, FocusedRowChangedEventArgs e)
	{
		// Negative handles are group rows, and these leave AllowEdit as it was.
		if (e.FocusedRowHandle >= 0)
		{
			GridView gridView = (GridView) sender;
			ClassWithGeneralInformationMap classWithGeneralInformationMap = gridView.GetRow(e.FocusedRowHandle) as ClassWithGeneralInformationMap;
			if (classWithGeneralInformationMap != null)
			{
				// Editing of the tile address depends on the row's position in OnLineListMap, not
				// on its position in the sorted grid.
				this.colTileAddress.OptionsColumn.AllowEdit = MapTileLoader.IsLicenseEnabled(this.nalOptions.OnLineListMap.IndexOf(classWithGeneralInformationMap));
			}
			else
			{
				this.colTileAddress.OptionsColumn.AllowEdit = false;
			}
		}
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && this.components != null)
		{
			this.components.Dispose();
		}
		base.Dispose(disposing);
	}

	/// <summary>
	/// Sets up a single grouping level sorted by colIndexIco, so each provider forms one group. It
	/// wires GetControlSettings to HandlerSetParameterModule and SetControlSettings to
	/// HandlerGetParameterModule.
	/// </summary>
	private void InitializeComponent()
	{
		this.components = new Container();
		ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(ucModuleCommonInternetMaps));
		this.gridControl = new GridControl();
		this.gridView = new GridView();
		this.colUseMap = new GridColumn();
		this.riceUseMap = new RepositoryItemCheckEdit();
		this.colAddedIco = new GridColumn();
		this.colDescription = new GridColumn();
		this.colLink = new GridColumn();
		this.repHyperLink = new RepositoryItemHyperLinkEdit();
		this.colTileAddress = new GridColumn();
		this.repTxtAddress = new RepositoryItemTextEdit();
		this.colTypeOnLineMap = new GridColumn();
		this.repLkTypeOnLineMap = new RepositoryItemLookUpEdit();
		this.colIndexIco = new GridColumn();
		this.repIndexIco = new RepositoryItemImageComboBox();
		this.imageCollection = new ImageCollection(this.components);
		this.gridRepImages = new RepositoryItemPictureEdit();
		this.splitContainer = new SplitContainerControl();
		this.chbxWriteToHDD = new CheckEdit();
		this.lbView = new LabelControl();
		this.spNumberOfThreads = new SpinEdit();
		((ISupportInitialize) this.bs).BeginInit();
		((ISupportInitialize) this.gridControl).BeginInit();
		((ISupportInitialize) this.gridView).BeginInit();
		((ISupportInitialize) this.riceUseMap).BeginInit();
		((ISupportInitialize) this.repHyperLink).BeginInit();
		((ISupportInitialize) this.repTxtAddress).BeginInit();
		((ISupportInitialize) this.repLkTypeOnLineMap).BeginInit();
		((ISupportInitialize) this.repIndexIco).BeginInit();
		((ISupportInitialize) this.imageCollection).BeginInit();
		((ISupportInitialize) this.gridRepImages).BeginInit();
		((ISupportInitialize) this.splitContainer).BeginInit();
		this.splitContainer.SuspendLayout();
		((ISupportInitialize) this.chbxWriteToHDD.Properties).BeginInit();
		((ISupportInitialize) this.spNumberOfThreads.Properties).BeginInit();
		base.SuspendLayout();
		this.gridControl.Dock = DockStyle.Fill;
		this.gridControl.Location = new Point(0, 0);
		this.gridControl.MainView = this.gridView;
		this.gridControl.Name = "gridControl";
		this.gridControl.RepositoryItems.AddRange(new RepositoryItem[6]
		{
			this.riceUseMap,
			this.repLkTypeOnLineMap,
			this.gridRepImages,
			this.repHyperLink,
			this.repIndexIco,
			this.repTxtAddress
		});
		this.gridControl.Size = new Size(753, 381);
		this.gridControl.TabIndex = 0;
		this.gridControl.ViewCollection.AddRange(new BaseView[1]
		{
			this.gridView
		});
		this.gridView.Columns.AddRange(new GridColumn[7]
		{
			this.colUseMap,
			this.colAddedIco,
			this.colDescription,
			this.colLink,
			this.colTileAddress,
			this.colTypeOnLineMap,
			this.colIndexIco
		});
		this.gridView.GridControl = this.gridControl;
		this.gridView.GroupCount = 1;
		this.gridView.Name = "gridView";
		this.gridView.OptionsView.ShowGroupPanel = false;
		this.gridView.OptionsView.ShowIndicator = false;
		this.gridView.SortInfo.AddRange(new GridColumnSortInfo[1]
		{
			new GridColumnSortInfo(this.colIndexIco, ColumnSortOrder.Ascending)
		});
		this.gridView.CustomDrawGroupRow += new RowObjectCustomDrawEventHandler(CustomDrawGridRow);
		this.gridView.FocusedRowChanged += new FocusedRowChangedEventHandler(FocusedRowChagedGrid);
		this.gridView.CellValueChanging += new CellValueChangedEventHandler(ValueChangedUseMap);
		this.colUseMap.ColumnEdit = this.riceUseMap;
		this.colUseMap.FieldName = "bUseMap";
		this.colUseMap.Name = "colUseMap";
		this.colUseMap.OptionsColumn.AllowMove = false;
		this.colUseMap.OptionsColumn.AllowSize = false;
		this.colUseMap.OptionsColumn.AllowSort = DefaultBoolean.False;
		this.colUseMap.OptionsColumn.FixedWidth = true;
		this.colUseMap.OptionsColumn.ShowCaption = false;
		this.colUseMap.OptionsFilter.AllowFilter = false;
		this.colUseMap.ToolTip = "Use map";
		this.colUseMap.Visible = true;
		this.colUseMap.VisibleIndex = 0;
		this.colUseMap.Width = 41;
		this.riceUseMap.AutoHeight = false;
		this.riceUseMap.Caption = "enabled";
		this.riceUseMap.Name = "riceUseMap";
		this.colAddedIco.Caption = "Added Ico";
		this.colAddedIco.FieldName = "UnSerializationFileName";
		this.colAddedIco.Name = "colAddedIco";
		this.colAddedIco.OptionsColumn.AllowEdit = false;
		this.colAddedIco.OptionsColumn.AllowMove = false;
		this.colAddedIco.OptionsColumn.AllowSize = false;
		this.colAddedIco.OptionsColumn.FixedWidth = true;
		this.colAddedIco.OptionsFilter.AllowFilter = false;
		this.colAddedIco.ToolTip = "Added Ico";
		this.colAddedIco.Visible = true;
		this.colAddedIco.VisibleIndex = 1;
		this.colAddedIco.Width = 210;
		this.colDescription.Caption = "Description";
		this.colDescription.FieldName = "MasterName";
		this.colDescription.Name = "colDescription";
		this.colDescription.OptionsColumn.AllowEdit = false;
		this.colDescription.OptionsColumn.AllowMove = false;
		this.colDescription.OptionsFilter.AllowFilter = false;
		this.colLink.Caption = "Link";
		this.colLink.ColumnEdit = this.repHyperLink;
		this.colLink.FieldName = "companySite";
		this.colLink.Name = "colLink";
		this.colLink.OptionsColumn.AllowMove = false;
		this.colLink.OptionsColumn.AllowSize = false;
		this.colLink.OptionsColumn.FixedWidth = true;
		this.colLink.OptionsFilter.AllowFilter = false;
		this.colLink.ToolTip = "Link";
		this.colLink.Visible = true;
		this.colLink.VisibleIndex = 2;
		this.colLink.Width = 180;
		this.repHyperLink.AutoHeight = false;
		this.repHyperLink.Name = "repHyperLink";
		this.repHyperLink.ReadOnly = true;
		this.repHyperLink.SingleClick = true;
		this.repHyperLink.TextEditStyle = TextEditStyles.Standard;
		this.colTileAddress.Caption = "Tile address";
		this.colTileAddress.ColumnEdit = this.repTxtAddress;
		this.colTileAddress.FieldName = "strLicense";
		this.colTileAddress.Name = "colTileAddress";
		this.colTileAddress.OptionsColumn.AllowMove = false;
		this.colTileAddress.OptionsFilter.AllowFilter = false;
		this.colTileAddress.ToolTip = "Tile address";
		this.colTileAddress.Visible = true;
		this.colTileAddress.VisibleIndex = 3;
		this.colTileAddress.Width = 179;
		this.repTxtAddress.AutoHeight = false;
		this.repTxtAddress.Name = "repTxtAddress";
		this.colTypeOnLineMap.Caption = "Url-prefix";
		this.colTypeOnLineMap.ColumnEdit = this.repLkTypeOnLineMap;
		this.colTypeOnLineMap.Name = "colTypeOnLineMap";
		this.colTypeOnLineMap.OptionsColumn.AllowMove = false;
		this.colTypeOnLineMap.OptionsColumn.AllowSize = false;
		this.colTypeOnLineMap.OptionsColumn.FixedWidth = true;
		this.colTypeOnLineMap.OptionsFilter.AllowFilter = false;
		this.colTypeOnLineMap.Width = 100;
		this.repLkTypeOnLineMap.AutoHeight = false;
		this.repLkTypeOnLineMap.Buttons.AddRange(new EditorButton[1]
		{
			new EditorButton(ButtonPredefines.Combo)
		});
		this.repLkTypeOnLineMap.Name = "repLkTypeOnLineMap";
		this.repLkTypeOnLineMap.NullText = "(none)";
		this.colIndexIco.ColumnEdit = this.repIndexIco;
		this.colIndexIco.FieldName = "IndexImageMap";
		this.colIndexIco.Name = "colIndexIco";
		this.colIndexIco.OptionsColumn.AllowMove = false;
		this.colIndexIco.OptionsFilter.AllowFilter = false;
		this.colIndexIco.Visible = true;
		this.colIndexIco.VisibleIndex = 7;
		this.repIndexIco.AutoHeight = false;
		this.repIndexIco.Buttons.AddRange(new EditorButton[1]
		{
			new EditorButton(ButtonPredefines.Combo)
		});
		this.repIndexIco.Name = "repIndexIco";
		this.repIndexIco.SmallImages = this.imageCollection;
		this.imageCollection.ImageStream = (ImageCollectionStreamer) componentResourceManager.GetObject("bit.ImageStream");
		this.gridRepImages.Name = "GridRepImages";
		this.gridRepImages.ReadOnly = true;
		this.gridRepImages.ShowMenu = false;
		this.splitContainer.Dock = DockStyle.Fill;
		this.splitContainer.FixedPanel = SplitFixedPanel.Panel2;
		this.splitContainer.Horizontal = false;
		this.splitContainer.IsSplitterFixed = true;
		this.splitContainer.Location = new Point(0, 0);
		this.splitContainer.Name = "scMain";
		this.splitContainer.Panel1.Controls.Add(this.gridControl);
		this.splitContainer.Panel2.Controls.Add(this.chbxWriteToHDD);
		this.splitContainer.Panel2.Controls.Add(this.lbView);
		this.splitContainer.Panel2.Controls.Add(this.spNumberOfThreads);
		this.splitContainer.Panel2.MinSize = 40;
		this.splitContainer.Size = new Size(753, 426);
		this.splitContainer.SplitterPosition = 40;
		this.splitContainer.TabIndex = 1;
		this.chbxWriteToHDD.Location = new Point(297, 10);
		this.chbxWriteToHDD.Name = "chbxWriteToHDD";
		this.chbxWriteToHDD.Properties.Caption = "write to HDD";
		this.chbxWriteToHDD.Size = new Size(257, 19);
		this.chbxWriteToHDD.TabIndex = 4;
		this.lbView.Location = new Point(3, 13);
		this.lbView.Name = "lbView";
		this.lbView.Size = new Size(153, 13);
		this.lbView.TabIndex = 3;
		this.lbView.Text = "number of threads download:";
		this.spNumberOfThreads.EditValue = new decimal(new int[4]
		{
			1,
			0,
			0,
			0
		});
		this.spNumberOfThreads.Location = new Point(162, 10);
		this.spNumberOfThreads.Name = "spNumberOfThreads";
		EditorButton[] buttons = new EditorButton[1]
		{
			new EditorButton(ButtonPredefines.Combo)
		};
		this.spNumberOfThreads.Properties.Buttons.AddRange(buttons);
		this.spNumberOfThreads.Properties.Mask.EditMask = "N0";
		this.spNumberOfThreads.Properties.MaxValue = 20m;
		this.spNumberOfThreads.Properties.MinValue = 1m;
		this.spNumberOfThreads.Size = new Size(100, 20);
		this.spNumberOfThreads.TabIndex = 2;
		base.AutoScaleDimensions = new SizeF(6f, 13f);
		base.AutoScaleMode = AutoScaleMode.Font;
		base.Controls.Add(this.splitContainer);
		base.Name = "ucModuleCommonInternetMaps";
		base.Size = new Size(753, 426);
		this.Text = "Internet maps";
		base.SetControlSettings += HandlerGetParameterModule;
		base.GetControlSettings += HandlerSetParameterModule;
		((ISupportInitialize) this.bs).EndInit();
		((ISupportInitialize) this.gridControl).EndInit();
		((ISupportInitialize) this.gridView).EndInit();
		((ISupportInitialize) this.riceUseMap).EndInit();
		((ISupportInitialize) this.repHyperLink).EndInit();
		((ISupportInitialize) this.repTxtAddress).EndInit();
		((ISupportInitialize) this.repLkTypeOnLineMap).EndInit();
		((ISupportInitialize) this.repIndexIco).EndInit();
		((ISupportInitialize) this.imageCollection).EndInit();
		((ISupportInitialize) this.gridRepImages).EndInit();
		((ISupportInitialize) this.splitContainer).EndInit();
		this.splitContainer.ResumeLayout(false);
		((ISupportInitialize) this.chbxWriteToHDD.Properties).EndInit();
		((ISupportInitialize) this.spNumberOfThreads.Properties).EndInit();
		base.ResumeLayout(false);
	}
}
