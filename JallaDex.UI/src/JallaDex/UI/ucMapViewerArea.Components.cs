/*
 * Builds the viewer's menus, timers and dialogs, and wires their event handlers.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using DevExpress.XtraBars;
using RasterMaps;

namespace JallaDex.UI
{
	public partial class ucMapViewerArea : UserControl
	{
		/// <summary>
		/// Settings sit between BeginInit and EndInit, so each component applies them together.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			hoverTimer = new System.Windows.Forms.Timer(components);
			scrollTimer = new System.Windows.Forms.Timer(components);
			BarManagerMain = new DevExpress.XtraBars.BarManager(components);
			DockTop = new DevExpress.XtraBars.BarDockControl();
			DockBottom = new DevExpress.XtraBars.BarDockControl();
			DockLeft = new DevExpress.XtraBars.BarDockControl();
			DockRight = new DevExpress.XtraBars.BarDockControl();
			zoomInButton = new DevExpress.XtraBars.BarButtonItem();
			panButton = new DevExpress.XtraBars.BarButtonItem();
			selectButton = new DevExpress.XtraBars.BarButtonItem();
			routeButton = new DevExpress.XtraBars.BarButtonItem();
			layerButton = new DevExpress.XtraBars.BarButtonItem();
			drawNameItem = new DevExpress.XtraBars.BarEditItem();
			opacityTextEdit = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
			viewMenuItem = new DevExpress.XtraBars.BarSubItem();
			scaleItem = new DevExpress.XtraBars.BarEditItem();
			scaleTextEdit = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
			gridButton = new DevExpress.XtraBars.BarButtonItem();
			ObjectMenu = new DevExpress.XtraBars.BarSubItem();
			exportImageButton = new DevExpress.XtraBars.BarButtonItem();
			printMenuItem = new DevExpress.XtraBars.BarSubItem();
			printPreviewButton = new DevExpress.XtraBars.BarButtonItem();
			printButton = new DevExpress.XtraBars.BarButtonItem();
			measureMenuItem = new DevExpress.XtraBars.BarSubItem();
			measureDistanceItem = new DevExpress.XtraBars.BarEditItem();
			measureDistanceSpin = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
			measureAreaButton = new DevExpress.XtraBars.BarButtonItem();
			measureClearButton = new DevExpress.XtraBars.BarButtonItem();
			routeWidthItem = new DevExpress.XtraBars.BarEditItem();
			routeWidthSpin = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
			rotateLeftButton = new DevExpress.XtraBars.BarButtonItem();
			rotateRightButton = new DevExpress.XtraBars.BarButtonItem();
			tilesMenuItem = new DevExpress.XtraBars.BarSubItem();
			coordinatesStatic = new DevExpress.XtraBars.BarStaticItem();
			tileSizeItem = new DevExpress.XtraBars.BarEditItem();
			tileSizeSpin = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
			tileOffsetItem = new DevExpress.XtraBars.BarEditItem();
			tileOffsetSpin = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
			scaleStatic = new DevExpress.XtraBars.BarStaticItem();
			lineWidthItem = new DevExpress.XtraBars.BarEditItem();
			lineWidthSpin = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
			lineColorItem = new DevExpress.XtraBars.BarEditItem();
			lineColorSpin = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
			toolsMenuItem = new DevExpress.XtraBars.BarSubItem();
			zoomItem = new DevExpress.XtraBars.BarEditItem();
			zoomSpin = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
			fitButton = new DevExpress.XtraBars.BarButtonItem();
			centerButton = new DevExpress.XtraBars.BarButtonItem();
			resetButton = new DevExpress.XtraBars.BarButtonItem();
			mapTypeMenuItem = new DevExpress.XtraBars.BarSubItem();
			mapTypeItem = new DevExpress.XtraBars.BarEditItem();
			mapTypeSpin = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
			copyMenuItem = new DevExpress.XtraBars.BarSubItem();
			copyDetailsButton = new DevExpress.XtraBars.BarButtonItem();
			copyCoordinatesButton = new DevExpress.XtraBars.BarButtonItem();
			copyAddressButton = new DevExpress.XtraBars.BarButtonItem();
			copyLinkButton = new DevExpress.XtraBars.BarButtonItem();
			showLabelsItem = new DevExpress.XtraBars.BarCheckItem();
			backColorItem = new DevExpress.XtraBars.BarEditItem();
			backColorEdit = new DevExpress.XtraEditors.Repository.RepositoryItemColorEdit();
			openFileButton = new DevExpress.XtraBars.BarButtonItem();
			copyItemButton = new DevExpress.XtraBars.BarButtonItem();
			saveButton = new DevExpress.XtraBars.BarButtonItem();
			closeButton = new DevExpress.XtraBars.BarButtonItem();
			helpButton = new DevExpress.XtraBars.BarButtonItem();
			aboutButton = new DevExpress.XtraBars.BarButtonItem();
			settingsMenuItem = new DevExpress.XtraBars.BarSubItem();
			gridSettingsButton = new DevExpress.XtraBars.BarButtonItem();
			fontSettingsButton = new DevExpress.XtraBars.BarButtonItem();
			labelSettingsButton = new DevExpress.XtraBars.BarButtonItem();
			colorSettingsButton = new DevExpress.XtraBars.BarButtonItem();
			CopyDetailsButton = new DevExpress.XtraBars.BarButtonItem();
			zoomTrackBar = new DevExpress.XtraEditors.Repository.RepositoryItemZoomTrackBar();
			measureTextEdit = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
			MapPopupMenu = new DevExpress.XtraBars.PopupMenu(components);
			LoadingPanel = new DevExpress.XtraWaitForm.ProgressPanel();
			LayerPopupMenu = new DevExpress.XtraBars.PopupMenu(components);
			animationTimer = new System.Windows.Forms.Timer(components);
			ContextPopupMenu = new DevExpress.XtraBars.PopupMenu(components);
			SaveImageDialog = new System.Windows.Forms.SaveFileDialog();
			SaveDataDialog = new System.Windows.Forms.SaveFileDialog();
			ExportFolderDialog = new System.Windows.Forms.FolderBrowserDialog();
			autoScrollTimer = new System.Windows.Forms.Timer(components);
			((System.ComponentModel.ISupportInitialize)BarManagerMain).BeginInit();
			((System.ComponentModel.ISupportInitialize)opacityTextEdit).BeginInit();
			((System.ComponentModel.ISupportInitialize)scaleTextEdit).BeginInit();
			((System.ComponentModel.ISupportInitialize)measureDistanceSpin).BeginInit();
			((System.ComponentModel.ISupportInitialize)routeWidthSpin).BeginInit();
			((System.ComponentModel.ISupportInitialize)tileSizeSpin).BeginInit();
			((System.ComponentModel.ISupportInitialize)tileOffsetSpin).BeginInit();
			((System.ComponentModel.ISupportInitialize)lineWidthSpin).BeginInit();
			((System.ComponentModel.ISupportInitialize)lineColorSpin).BeginInit();
			((System.ComponentModel.ISupportInitialize)zoomSpin).BeginInit();
			((System.ComponentModel.ISupportInitialize)mapTypeSpin).BeginInit();
			((System.ComponentModel.ISupportInitialize)backColorEdit).BeginInit();
			((System.ComponentModel.ISupportInitialize)zoomTrackBar).BeginInit();
			((System.ComponentModel.ISupportInitialize)measureTextEdit).BeginInit();
			((System.ComponentModel.ISupportInitialize)MapPopupMenu).BeginInit();
			((System.ComponentModel.ISupportInitialize)LayerPopupMenu).BeginInit();
			((System.ComponentModel.ISupportInitialize)ContextPopupMenu).BeginInit();
			this.SuspendLayout();
			hoverTimer.Interval = 3000;
			hoverTimer.Tick += new System.EventHandler(UpdateHoverState);
			scrollTimer.Interval = 300;
			scrollTimer.Tick += new System.EventHandler(ScrollTimerTick);
			BarManagerMain.DockControls.Add(DockTop);
			BarManagerMain.DockControls.Add(DockBottom);
			BarManagerMain.DockControls.Add(DockLeft);
			BarManagerMain.DockControls.Add(DockRight);
			BarManagerMain.Form = this;
			BarManagerMain.Items.AddRange(new DevExpress.XtraBars.BarItem[]
			{
				zoomInButton, panButton, selectButton, routeButton, layerButton, drawNameItem, viewMenuItem, scaleItem, gridButton, ObjectMenu,
				exportImageButton, printMenuItem, printPreviewButton, printButton, measureMenuItem, measureDistanceItem, measureAreaButton, measureClearButton, routeWidthItem, rotateLeftButton,
				rotateRightButton, tilesMenuItem, coordinatesStatic, tileSizeItem, tileOffsetItem, scaleStatic, lineWidthItem, lineColorItem, toolsMenuItem, zoomItem,
				fitButton, centerButton, resetButton, mapTypeMenuItem, mapTypeItem, copyMenuItem, copyDetailsButton, copyCoordinatesButton, copyAddressButton, copyLinkButton,
				openFileButton, copyItemButton, saveButton, closeButton, helpButton, aboutButton, settingsMenuItem, gridSettingsButton, labelSettingsButton, colorSettingsButton,
				fontSettingsButton, backColorItem, showLabelsItem, CopyDetailsButton
			});
			BarManagerMain.MaxItemId = 62;
			BarManagerMain.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[]
			{
				opacityTextEdit, scaleTextEdit, zoomTrackBar, measureDistanceSpin, measureTextEdit, routeWidthSpin, tileSizeSpin, tileOffsetSpin, lineWidthSpin, lineColorSpin,
				zoomSpin, mapTypeSpin, backColorEdit
			});
			DockTop.CausesValidation = false;
			DockTop.Dock = System.Windows.Forms.DockStyle.Top;
			DockTop.Location = new System.Drawing.Point(0, 0);
			DockTop.Manager = BarManagerMain;
			DockTop.Size = new System.Drawing.Size(488, 0);
			DockBottom.CausesValidation = false;
			DockBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
			DockBottom.Location = new System.Drawing.Point(0, 314);
			DockBottom.Manager = BarManagerMain;
			DockBottom.Size = new System.Drawing.Size(488, 0);
			DockLeft.CausesValidation = false;
			DockLeft.Dock = System.Windows.Forms.DockStyle.Left;
			DockLeft.Location = new System.Drawing.Point(0, 0);
			DockLeft.Manager = BarManagerMain;
			DockLeft.Size = new System.Drawing.Size(0, 314);
			DockRight.CausesValidation = false;
			DockRight.Dock = System.Windows.Forms.DockStyle.Right;
			DockRight.Location = new System.Drawing.Point(488, 0);
			DockRight.Manager = BarManagerMain;
			DockRight.Size = new System.Drawing.Size(0, 314);
			zoomInButton.Caption = ResourceStringTable.GetString(12558);
			zoomInButton.Id = 0;
			zoomInButton.Name = ResourceStringTable.GetString(12573);
			zoomInButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(ZoomInButtonClick);
			panButton.Caption = ResourceStringTable.GetString(12578);
			panButton.Id = 1;
			panButton.Name = ResourceStringTable.GetString(12592);
			panButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(PanButtonClick);
			selectButton.Caption = ResourceStringTable.GetString(12608);
			selectButton.Id = 2;
			selectButton.Name = ResourceStringTable.GetString(12617);
			selectButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(SelectButtonClick);
			routeButton.Caption = ResourceStringTable.GetString(12627);
			routeButton.Id = 3;
			routeButton.Name = ResourceStringTable.GetString(12653);
			routeButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(RouteButtonClick);
			layerButton.Caption = ResourceStringTable.GetString(12666);
			layerButton.Id = 4;
			layerButton.Name = ResourceStringTable.GetString(12965);
			layerButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(LayerButtonClick);
			drawNameItem.Caption = ResourceStringTable.GetString(12983);
			drawNameItem.Edit = opacityTextEdit;
			drawNameItem.EditWidth = 100;
			drawNameItem.Id = 5;
			drawNameItem.Name = ResourceStringTable.GetString(12989);
			opacityTextEdit.AutoHeight = false;
			opacityTextEdit.Name = ResourceStringTable.GetString(13000);
			opacityTextEdit.NullText = ResourceStringTable.GetString(13030);
			viewMenuItem.Caption = ResourceStringTable.GetString(13032);
			viewMenuItem.Id = 6;
			viewMenuItem.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[]
			{
				new DevExpress.XtraBars.LinkPersistInfo(scaleItem),
				new DevExpress.XtraBars.LinkPersistInfo(gridButton, true)
			});
			viewMenuItem.Name = ResourceStringTable.GetString(12800);
			scaleItem.Caption = ResourceStringTable.GetString(12983);
			scaleItem.Edit = scaleTextEdit;
			scaleItem.EditWidth = 200;
			scaleItem.Id = 7;
			scaleItem.Name = ResourceStringTable.GetString(12827);
			scaleTextEdit.AutoHeight = false;
			scaleTextEdit.Name = ResourceStringTable.GetString(12849);
			gridButton.Caption = ResourceStringTable.GetString(11133);
			gridButton.Id = 10;
			gridButton.Name = ResourceStringTable.GetString(12878);
			gridButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(GridButtonClick);
			ObjectMenu.Caption = ResourceStringTable.GetString(12897);
			ObjectMenu.Id = 13;
			ObjectMenu.Name = ResourceStringTable.GetString(12916);
			exportImageButton.Caption = ResourceStringTable.GetString(12920);
			exportImageButton.Id = 14;
			exportImageButton.Name = ResourceStringTable.GetString(13199);
			exportImageButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(ExportImageButtonClick);
			printMenuItem.Caption = ResourceStringTable.GetString(12920);
			printMenuItem.Id = 15;
			printMenuItem.Name = ResourceStringTable.GetString(13212);
			printMenuItem.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
			printPreviewButton.Caption = ResourceStringTable.GetString(13229);
			printPreviewButton.Id = 16;
			printPreviewButton.Name = ResourceStringTable.GetString(14028);
			printPreviewButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(PrintPreviewButtonClick);
			printButton.Caption = ResourceStringTable.GetString(14036);
			printButton.Id = 17;
			printButton.Name = ResourceStringTable.GetString(14034);
			printButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(PrintButtonClick);
			measureMenuItem.Caption = ResourceStringTable.GetString(14053);
			measureMenuItem.Id = 18;
			measureMenuItem.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[]
			{
				new DevExpress.XtraBars.LinkPersistInfo(measureDistanceItem),
				new DevExpress.XtraBars.LinkPersistInfo(measureAreaButton, true)
			});
			measureMenuItem.Name = ResourceStringTable.GetString(14079);
			measureDistanceItem.Caption = ResourceStringTable.GetString(13841);
			measureDistanceItem.Edit = measureDistanceSpin;
			measureDistanceItem.EditValue = 5;
			measureDistanceItem.Id = 19;
			measureDistanceItem.Name = ResourceStringTable.GetString(13849);
			measureDistanceItem.EditValueChanged += new System.EventHandler(MeasureDistanceItemChanged);
			measureDistanceSpin.AutoHeight = false;
			measureDistanceSpin.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[]
			{
				new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)
			});
			measureDistanceSpin.Mask.EditMask = ResourceStringTable.GetString(13531);
			measureDistanceSpin.MaxValue = new decimal(new int[] { 600, 0, 0, 0 });
			measureDistanceSpin.MinValue = new decimal(new int[] { 3, 0, 0, 0 });
			measureDistanceSpin.Name = ResourceStringTable.GetString(11112);
			measureAreaButton.Caption = ResourceStringTable.GetString(11133);
			measureAreaButton.Id = 20;
			measureAreaButton.Name = ResourceStringTable.GetString(13445);
			measureAreaButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(MeasureAreaButtonClick);
			measureClearButton.Caption = ResourceStringTable.GetString(13471);
			measureClearButton.Id = 22;
			measureClearButton.Name = ResourceStringTable.GetString(13485);
			measureClearButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(MeasureClearButtonClick);
			routeWidthItem.Caption = ResourceStringTable.GetString(13501);
			routeWidthItem.Edit = routeWidthSpin;
			routeWidthItem.EditValue = 4;
			routeWidthItem.Id = 24;
			routeWidthItem.Name = ResourceStringTable.GetString(13517);
			routeWidthItem.EditValueChanged += new System.EventHandler(RouteWidthItemChanged);
			routeWidthSpin.AutoHeight = false;
			routeWidthSpin.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[]
			{
				new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)
			});
			routeWidthSpin.Mask.EditMask = ResourceStringTable.GetString(13531);
			routeWidthSpin.MaxValue = new decimal(new int[] { 10, 0, 0, 0 });
			routeWidthSpin.MinValue = new decimal(new int[] { 1, 0, 0, 0 });
			routeWidthSpin.Name = ResourceStringTable.GetString(13540);
			rotateLeftButton.Caption = ResourceStringTable.GetString(12348);
			rotateLeftButton.Id = 25;
			rotateLeftButton.Name = ResourceStringTable.GetString(12344);
			rotateLeftButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(RotateLeftButtonClick);
			rotateRightButton.Caption = ResourceStringTable.GetString(12353);
			rotateRightButton.Id = 26;
			rotateRightButton.Name = ResourceStringTable.GetString(12368);
			rotateRightButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(RotateRightButtonClick);
			tilesMenuItem.Caption = ResourceStringTable.GetString(12386);
			tilesMenuItem.Id = 27;
			tilesMenuItem.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[]
			{
				new DevExpress.XtraBars.LinkPersistInfo(coordinatesStatic),
				new DevExpress.XtraBars.LinkPersistInfo(tileSizeItem),
				new DevExpress.XtraBars.LinkPersistInfo(tileOffsetItem),
				new DevExpress.XtraBars.LinkPersistInfo(scaleStatic, true),
				new DevExpress.XtraBars.LinkPersistInfo(lineWidthItem),
				new DevExpress.XtraBars.LinkPersistInfo(lineColorItem)
			});
			tilesMenuItem.Name = ResourceStringTable.GetString(12415);
			coordinatesStatic.Caption = ResourceStringTable.GetString(12695);
			coordinatesStatic.Id = 30;
			coordinatesStatic.Name = ResourceStringTable.GetString(12697);
			tileSizeItem.Caption = ResourceStringTable.GetString(12717);
			tileSizeItem.Edit = tileSizeSpin;
			tileSizeItem.EditValue = 0D;
			tileSizeItem.EditWidth = 85;
			tileSizeItem.Id = 31;
			tileSizeItem.Name = ResourceStringTable.GetString(12714);
			tileSizeItem.EditValueChanged += new System.EventHandler(CoordinateItem_EditValueChanged);
			tileSizeSpin.AutoHeight = false;
			tileSizeSpin.IsFloatValue = false;
			tileSizeSpin.Mask.EditMask = ResourceStringTable.GetString(13859);
			tileSizeSpin.MaxValue = new decimal(new int[] { 85, 0, 0, 0 });
			tileSizeSpin.MinValue = new decimal(new int[] { 85, 0, 0, -2147483648 });
			tileSizeSpin.Name = ResourceStringTable.GetString(13299);
			tileOffsetItem.Caption = ResourceStringTable.GetString(12762);
			tileOffsetItem.Edit = tileOffsetSpin;
			tileOffsetItem.EditValue = 0D;
			tileOffsetItem.Id = 32;
			tileOffsetItem.Name = ResourceStringTable.GetString(13059);
			tileOffsetItem.EditValueChanged += new System.EventHandler(CoordinateItem_EditValueChanged);
			tileOffsetSpin.AutoHeight = false;
			tileOffsetSpin.Mask.EditMask = ResourceStringTable.GetString(12786);
			tileOffsetSpin.MaxValue = new decimal(new int[] { 59999999, 0, 0, 393216 });
			tileOffsetSpin.Name = ResourceStringTable.GetString(13072);
			scaleStatic.Caption = ResourceStringTable.GetString(13088);
			scaleStatic.Id = 33;
			scaleStatic.Name = ResourceStringTable.GetString(13109);
			lineWidthItem.Caption = ResourceStringTable.GetString(12717);
			lineWidthItem.Edit = lineWidthSpin;
			lineWidthItem.EditValue = 0D;
			lineWidthItem.Id = 34;
			lineWidthItem.Name = ResourceStringTable.GetString(12731);
			lineWidthItem.EditValueChanged += new System.EventHandler(CoordinateItem_EditValueChanged);
			lineWidthSpin.AutoHeight = false;
			lineWidthSpin.IsFloatValue = false;
			lineWidthSpin.Mask.EditMask = ResourceStringTable.GetString(13859);
			lineWidthSpin.MaxValue = new decimal(new int[] { 180, 0, 0, 0 });
			lineWidthSpin.MinValue = new decimal(new int[] { 180, 0, 0, -2147483648 });
			lineWidthSpin.Name = ResourceStringTable.GetString(12747);
			lineColorItem.Caption = ResourceStringTable.GetString(12762);
			lineColorItem.Edit = lineColorSpin;
			lineColorItem.EditValue = 0D;
			lineColorItem.Id = 35;
			lineColorItem.Name = ResourceStringTable.GetString(12770);
			lineColorItem.EditValueChanged += new System.EventHandler(CoordinateItem_EditValueChanged);
			lineColorSpin.AutoHeight = false;
			lineColorSpin.Mask.EditMask = ResourceStringTable.GetString(12786);
			lineColorSpin.MaxValue = new decimal(new int[] { 59999999, 0, 0, 393216 });
			lineColorSpin.Name = ResourceStringTable.GetString(12799);
			toolsMenuItem.Caption = ResourceStringTable.GetString(13112);
			toolsMenuItem.Id = 36;
			toolsMenuItem.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[]
			{
				new DevExpress.XtraBars.LinkPersistInfo(zoomItem)
			});
			toolsMenuItem.Name = ResourceStringTable.GetString(13134);
			zoomItem.Caption = ResourceStringTable.GetString(13150);
			zoomItem.Edit = zoomSpin;
			zoomItem.EditValue = 1;
			zoomItem.EditWidth = 85;
			zoomItem.Id = 37;
			zoomItem.Name = ResourceStringTable.GetString(13155);
			zoomItem.EditValueChanged += new System.EventHandler(ZoomItem_EditValueChanged);
			zoomSpin.AutoHeight = false;
			zoomSpin.IsFloatValue = false;
			zoomSpin.Mask.EditMask = ResourceStringTable.GetString(13859);
			zoomSpin.MaxValue = new decimal(new int[] { 100000, 0, 0, 0 });
			zoomSpin.MinValue = new decimal(new int[] { 1, 0, 0, 0 });
			zoomSpin.Name = ResourceStringTable.GetString(13171);
			fitButton.Caption = ResourceStringTable.GetString(15490);
			fitButton.Id = 38;
			fitButton.Name = ResourceStringTable.GetString(15524);
			fitButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(FitButtonClick);
			centerButton.Caption = ResourceStringTable.GetString(14312);
			centerButton.Id = 39;
			centerButton.Name = ResourceStringTable.GetString(14329);
			centerButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(CenterButtonClick);
			resetButton.Caption = ResourceStringTable.GetString(14090);
			resetButton.Id = 40;
			resetButton.Name = ResourceStringTable.GetString(14111);
			resetButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(ResetButtonClick);
			mapTypeMenuItem.Caption = ResourceStringTable.GetString(14125);
			mapTypeMenuItem.Id = 41;
			mapTypeMenuItem.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[]
			{
				new DevExpress.XtraBars.LinkPersistInfo(mapTypeItem)
			});
			mapTypeMenuItem.Name = ResourceStringTable.GetString(14137);
			mapTypeItem.Caption = ResourceStringTable.GetString(14152);
			mapTypeItem.Edit = mapTypeSpin;
			mapTypeItem.EditValue = 1;
			mapTypeItem.EditWidth = 85;
			mapTypeItem.Id = 42;
			mapTypeItem.Name = ResourceStringTable.GetString(14174);
			mapTypeItem.EditValueChanged += new System.EventHandler(MapTypeItem_EditValueChanged);
			mapTypeSpin.AutoHeight = false;
			mapTypeSpin.IsFloatValue = false;
			mapTypeSpin.Mask.EditMask = ResourceStringTable.GetString(13859);
			mapTypeSpin.MaxValue = new decimal(new int[] { 1000, 0, 0, 0 });
			mapTypeSpin.Name = ResourceStringTable.GetString(13871);
			copyMenuItem.Caption = ResourceStringTable.GetString(13881);
			copyMenuItem.Id = 43;
			copyMenuItem.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[]
			{
				new DevExpress.XtraBars.LinkPersistInfo(copyDetailsButton),
				new DevExpress.XtraBars.LinkPersistInfo(copyCoordinatesButton),
				new DevExpress.XtraBars.LinkPersistInfo(copyAddressButton),
				new DevExpress.XtraBars.LinkPersistInfo(copyLinkButton),
				new DevExpress.XtraBars.LinkPersistInfo(showLabelsItem, true),
				new DevExpress.XtraBars.LinkPersistInfo(backColorItem)
			});
			copyMenuItem.Name = ResourceStringTable.GetString(13895);
			copyMenuItem.Popup += new System.EventHandler(CopyMenuItemPopup);
			copyDetailsButton.Caption = ResourceStringTable.GetString(13898);
			copyDetailsButton.Id = 44;
			copyDetailsButton.Name = ResourceStringTable.GetString(13920);
			copyDetailsButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(CopyDetailsClick);
			copyCoordinatesButton.Caption = ResourceStringTable.GetString(13938);
			copyCoordinatesButton.Id = 45;
			copyCoordinatesButton.Name = ResourceStringTable.GetString(14230);
			copyCoordinatesButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(CopyCoordinatesButtonClick);
			copyAddressButton.Caption = ResourceStringTable.GetString(14252);
			copyAddressButton.Id = 46;
			copyAddressButton.Name = ResourceStringTable.GetString(14266);
			copyAddressButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(CopyAddressButtonClick);
			copyLinkButton.Caption = ResourceStringTable.GetString(14292);
			copyLinkButton.Id = 47;
			copyLinkButton.Name = ResourceStringTable.GetString(13565);
			copyLinkButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(CopyLinkButtonClick);
			showLabelsItem.BindableChecked = true;
			showLabelsItem.Caption = ResourceStringTable.GetString(13323);
			showLabelsItem.Checked = true;
			showLabelsItem.CloseSubMenuOnClick = false;
			showLabelsItem.Id = 60;
			showLabelsItem.Name = ResourceStringTable.GetString(13357);
			showLabelsItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(ShowLabelsItemClick);
			backColorItem.Caption = ResourceStringTable.GetString(13369);
			backColorItem.Edit = backColorEdit;
			backColorItem.Enabled = false;
			backColorItem.Id = 59;
			backColorItem.Name = ResourceStringTable.GetString(13382);
			backColorItem.EditValueChanged += new System.EventHandler(BackColorItemChanged);
			backColorEdit.AutoHeight = false;
			backColorEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[]
			{
				new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)
			});
			backColorEdit.Name = ResourceStringTable.GetString(13394);
			backColorEdit.ShowSystemColors = false;
			openFileButton.Caption = ResourceStringTable.GetString(13417);
			openFileButton.Id = 48;
			openFileButton.Name = ResourceStringTable.GetString(14185);
			openFileButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(OpenFileButtonClick);
			copyItemButton.Caption = ResourceStringTable.GetString(12417);
			copyItemButton.Id = 49;
			copyItemButton.Name = ResourceStringTable.GetString(12463);
			copyItemButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(CopyItemButtonClick);
			saveButton.Caption = ResourceStringTable.GetString(12482);
			saveButton.Id = 50;
			saveButton.Name = ResourceStringTable.GetString(12498);
			saveButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(SaveButtonClick);
			closeButton.Caption = ResourceStringTable.GetString(12526);
			closeButton.Id = 51;
			closeButton.Name = ResourceStringTable.GetString(12543);
			closeButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(CloseButtonClick);
			helpButton.Caption = ResourceStringTable.GetString(12298);
			helpButton.Id = 52;
			helpButton.Name = ResourceStringTable.GetString(12315);
			helpButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(HelpButtonClick);
			aboutButton.Caption = ResourceStringTable.GetString(12331);
			aboutButton.Id = 53;
			aboutButton.Name = ResourceStringTable.GetString(13575);
			aboutButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(AboutButtonClick);
			settingsMenuItem.Caption = ResourceStringTable.GetString(13594);
			settingsMenuItem.Id = 54;
			settingsMenuItem.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[]
			{
				new DevExpress.XtraBars.LinkPersistInfo(closeButton),
				new DevExpress.XtraBars.LinkPersistInfo(gridSettingsButton),
				new DevExpress.XtraBars.LinkPersistInfo(fontSettingsButton)
			});
			settingsMenuItem.Name = ResourceStringTable.GetString(13602);
			gridSettingsButton.Caption = ResourceStringTable.GetString(13628);
			gridSettingsButton.Id = 55;
			gridSettingsButton.Name = ResourceStringTable.GetString(13645);
			gridSettingsButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(GridSettingsButtonClick);
			fontSettingsButton.Caption = ResourceStringTable.GetString(13656);
			fontSettingsButton.Id = 58;
			fontSettingsButton.Name = ResourceStringTable.GetString(13687);
			fontSettingsButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(FontSettingsButtonClick);
			labelSettingsButton.Caption = ResourceStringTable.GetString(13967);
			labelSettingsButton.Id = 56;
			labelSettingsButton.Name = ResourceStringTable.GetString(13988);
			labelSettingsButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(LabelSettingsButtonClick);
			colorSettingsButton.Caption = ResourceStringTable.GetString(14007);
			colorSettingsButton.Id = 57;
			colorSettingsButton.Name = ResourceStringTable.GetString(14009);
			colorSettingsButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(ColorSettingsButtonClick);
			CopyDetailsButton.Caption = ResourceStringTable.GetString(13712);
			CopyDetailsButton.Id = 61;
			CopyDetailsButton.Name = ResourceStringTable.GetString(13740);
			CopyDetailsButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(CopyDetailsButtonClick);
			zoomTrackBar.Maximum = 100;
			zoomTrackBar.Middle = 50;
			zoomTrackBar.Minimum = 1;
			zoomTrackBar.Name = ResourceStringTable.GetString(13794);
			measureTextEdit.AutoHeight = false;
			measureTextEdit.Name = ResourceStringTable.GetString(13755);
			MapPopupMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[]
			{
				new DevExpress.XtraBars.LinkPersistInfo(zoomInButton),
				new DevExpress.XtraBars.LinkPersistInfo(panButton),
				new DevExpress.XtraBars.LinkPersistInfo(rotateLeftButton, true),
				new DevExpress.XtraBars.LinkPersistInfo(printPreviewButton),
				new DevExpress.XtraBars.LinkPersistInfo(printButton),
				new DevExpress.XtraBars.LinkPersistInfo(colorSettingsButton),
				new DevExpress.XtraBars.LinkPersistInfo(selectButton),
				new DevExpress.XtraBars.LinkPersistInfo(measureClearButton, true),
				new DevExpress.XtraBars.LinkPersistInfo(rotateRightButton),
				new DevExpress.XtraBars.LinkPersistInfo(tilesMenuItem),
				new DevExpress.XtraBars.LinkPersistInfo(openFileButton),
				new DevExpress.XtraBars.LinkPersistInfo(toolsMenuItem, true),
				new DevExpress.XtraBars.LinkPersistInfo(mapTypeMenuItem),
				new DevExpress.XtraBars.LinkPersistInfo(saveButton, true),
				new DevExpress.XtraBars.LinkPersistInfo(labelSettingsButton),
				new DevExpress.XtraBars.LinkPersistInfo(centerButton, true),
				new DevExpress.XtraBars.LinkPersistInfo(fitButton),
				new DevExpress.XtraBars.LinkPersistInfo(routeButton),
				new DevExpress.XtraBars.LinkPersistInfo(helpButton, true),
				new DevExpress.XtraBars.LinkPersistInfo(viewMenuItem, true),
				new DevExpress.XtraBars.LinkPersistInfo(measureMenuItem),
				new DevExpress.XtraBars.LinkPersistInfo(aboutButton),
				new DevExpress.XtraBars.LinkPersistInfo(settingsMenuItem, true),
				new DevExpress.XtraBars.LinkPersistInfo(resetButton, true)
			});
			MapPopupMenu.Manager = BarManagerMain;
			MapPopupMenu.Name = ResourceStringTable.GetString(13784);
			LoadingPanel.Anchor = System.Windows.Forms.AnchorStyles.None;
			LoadingPanel.Appearance.BackColor = System.Drawing.Color.Gray;
			LoadingPanel.Appearance.Options.UseBackColor = true;
			LoadingPanel.AppearanceCaption.Font = new System.Drawing.Font(ResourceStringTable.GetString(13701), 12F);
			LoadingPanel.AppearanceCaption.Options.UseFont = true;
			LoadingPanel.AppearanceDescription.Font = new System.Drawing.Font(ResourceStringTable.GetString(13701), 8.25F);
			LoadingPanel.AppearanceDescription.Options.UseFont = true;
			LoadingPanel.BarAnimationElementThickness = 2;
			LoadingPanel.Description = ResourceStringTable.GetString(15545);
			LoadingPanel.ImageHorzOffset = 20;
			LoadingPanel.Location = new System.Drawing.Point(169, 124);
			LoadingPanel.Name = ResourceStringTable.GetString(15566);
			LoadingPanel.ShowCaption = false;
			LoadingPanel.Size = new System.Drawing.Size(151, 66);
			LoadingPanel.TabIndex = 6;
			LoadingPanel.Visible = false;
			LayerPopupMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[]
			{
				new DevExpress.XtraBars.LinkPersistInfo(layerButton),
				new DevExpress.XtraBars.LinkPersistInfo(routeWidthItem),
				new DevExpress.XtraBars.LinkPersistInfo(drawNameItem),
				new DevExpress.XtraBars.LinkPersistInfo(ObjectMenu, true),
				new DevExpress.XtraBars.LinkPersistInfo(exportImageButton, true)
			});
			LayerPopupMenu.Manager = BarManagerMain;
			LayerPopupMenu.Name = ResourceStringTable.GetString(15571);
			animationTimer.Interval = 1000;
			animationTimer.Tick += new System.EventHandler(HandleFocusLost);
			ContextPopupMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[]
			{
				new DevExpress.XtraBars.LinkPersistInfo(copyMenuItem),
				new DevExpress.XtraBars.LinkPersistInfo(copyItemButton),
				new DevExpress.XtraBars.LinkPersistInfo(CopyDetailsButton)
			});
			ContextPopupMenu.Manager = BarManagerMain;
			ContextPopupMenu.Name = ResourceStringTable.GetString(15591);
			ContextPopupMenu.Popup += new System.EventHandler(ContextPopupMenuPopup);
			SaveImageDialog.DefaultExt = ResourceStringTable.GetString(15598);
			// The filter is a hidden string, whose placeholder (no '|') the dialog refuses: the dialog has no filter.
			// SaveImageDialog.Filter = ResourceStringTable.GetString(15604);
			SaveDataDialog.DefaultExt = ResourceStringTable.GetString(15610);
			// The filter is a hidden string, whose placeholder (no '|') the dialog refuses: the dialog has no filter.
			// SaveDataDialog.Filter = ResourceStringTable.GetString(13224);
			autoScrollTimer.Interval = 1500;
			autoScrollTimer.Tick += new System.EventHandler(AutoScrollTimerTick);
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(LoadingPanel);
			this.Controls.Add(DockLeft);
			this.Controls.Add(DockRight);
			this.Controls.Add(DockBottom);
			this.Controls.Add(DockTop);
			this.Name = ResourceStringTable.GetString(13283);
			this.Size = new System.Drawing.Size(488, 314);
			this.Paint += new System.Windows.Forms.PaintEventHandler(PaintMap);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(HandleKeyDown);
			this.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(HandleMouseDoubleClick);
			this.MouseDown += new System.Windows.Forms.MouseEventHandler(HandleMouseDown);
			this.MouseMove += new System.Windows.Forms.MouseEventHandler(HandleMouseMove);
			this.MouseUp += new System.Windows.Forms.MouseEventHandler(HandleMouseUp);
			this.Resize += new System.EventHandler(RefreshOnTick);
			((System.ComponentModel.ISupportInitialize)BarManagerMain).EndInit();
			((System.ComponentModel.ISupportInitialize)opacityTextEdit).EndInit();
			((System.ComponentModel.ISupportInitialize)scaleTextEdit).EndInit();
			((System.ComponentModel.ISupportInitialize)measureDistanceSpin).EndInit();
			((System.ComponentModel.ISupportInitialize)routeWidthSpin).EndInit();
			((System.ComponentModel.ISupportInitialize)tileSizeSpin).EndInit();
			((System.ComponentModel.ISupportInitialize)tileOffsetSpin).EndInit();
			((System.ComponentModel.ISupportInitialize)lineWidthSpin).EndInit();
			((System.ComponentModel.ISupportInitialize)lineColorSpin).EndInit();
			((System.ComponentModel.ISupportInitialize)zoomSpin).EndInit();
			((System.ComponentModel.ISupportInitialize)mapTypeSpin).EndInit();
			((System.ComponentModel.ISupportInitialize)backColorEdit).EndInit();
			((System.ComponentModel.ISupportInitialize)zoomTrackBar).EndInit();
			((System.ComponentModel.ISupportInitialize)measureTextEdit).EndInit();
			((System.ComponentModel.ISupportInitialize)MapPopupMenu).EndInit();
			((System.ComponentModel.ISupportInitialize)LayerPopupMenu).EndInit();
			((System.ComponentModel.ISupportInitialize)ContextPopupMenu).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
