using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTab;
using JallaDex;

namespace JallaDex.UI
{
	// The geofence editor's designer part (written from EditChpForm.cs: its controls, their handlers, the tabs' edit
	// modes and the mode buttons' ParamNewMode values in their Tags).
	public partial class EditChpForm
	{
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			barManager = new BarManager(components);
			((System.ComponentModel.ISupportInitialize)barManager).BeginInit();
			barMain = new Bar { BarName = "barMain", Text = "barMain", DockStyle = BarDockStyle.Top };
			barDockControlTop = new BarDockControl { Dock = DockStyle.Top, Height = 26, Manager = barManager };
			barDockControlBottom = new BarDockControl { Dock = DockStyle.Bottom, Height = 0, Manager = barManager };
			barDockControlLeft = new BarDockControl { Dock = DockStyle.Left, Width = 0, Manager = barManager };
			barDockControlRight = new BarDockControl { Dock = DockStyle.Right, Width = 0, Manager = barManager };
			foreach (BarDockControl dock in new[] { barDockControlTop, barDockControlBottom, barDockControlLeft, barDockControlRight })
				barManager.DockControls.Add(dock);
			barManager.Bars.Add(barMain);
			barManager.MainMenu = barMain;
			barManager.Form = this;

			// File menu: parameters, objects and the KML export
			barButtonItem1 = NewButton("Открыть параметры...", btnOpenParams_ItemClick);
			barButtonItem2 = NewButton("Сохранить параметры...", btnSaveParameters_ItemClick);
			btnExecuteModules = NewButton("Передать модулям...", btnRunModules_ItemClick);
			barButtonItem3 = NewButton("Экспорт в KML...", btnExportKml_ItemClick);
			barButtonItem4 = NewButton("Сохранить объект...", btnSaveObjects_ItemClick);
			barButtonItem5 = NewButton("Загрузить объекты...", btnLoadObjects_ItemClick);
			barButtonItem6 = NewButton("Сохранить все объекты...", btnSaveAllObjects_ItemClick);
			btnConvertObjectsMap = NewButton("Объекты карты в геозоны...", btnConvertObjectsMap_ItemClick);
			barSubItem1 = new BarSubItem(barManager, "Файл", new BarItem[] { barButtonItem1, barButtonItem2, btnExecuteModules, barButtonItem3, barButtonItem4, barButtonItem5, barButtonItem6, btnConvertObjectsMap });
			barSubItem1.Popup += menuFile_Popup;

			// View menu: labels, legend, permissions, coordinates format
			checkShowLabels = NewCheck("Подписи", checkShowLabels_ItemClick);
			checkShowLegend = NewCheck("Легенда", checkShowLegend_ItemClick);
			checkCanEdit = NewCheck("Длина радиуса", checkCanEdit_ItemClick);
			checkCanDelete = NewCheck("Длины сторон", checkCanDelete_ItemClick);
			checkEditing = NewCheck("Привязка", checkEditing_ItemClick);
			checkCoordinates1 = new BarCheckItem(barManager) { Caption = "ГГ ММ.ммм", GroupIndex = 1, Tag = ChpEditViewGeoСoordinates.DD_MM };
			checkCoordinates2 = new BarCheckItem(barManager) { Caption = "ГГ.ггггг", GroupIndex = 1, Tag = ChpEditViewGeoСoordinates.DECIMAL };
			checkCoordinates1.ItemClick += checkCoordinates_ItemClick;
			checkCoordinates2.ItemClick += checkCoordinates_ItemClick;
			coordinateItems = new[] { checkCoordinates1, checkCoordinates2 };
			barSubItem8 = new BarSubItem(barManager, "Координаты", new BarItem[] { checkCoordinates1, checkCoordinates2 });
			barSubItem6 = new BarSubItem(barManager, "Показывать", new BarItem[] { checkShowLabels, checkShowLegend, checkCanEdit, checkCanDelete, checkEditing });
			barSubItem2 = new BarSubItem(barManager, "Вид", new BarItem[] { barSubItem6, barSubItem8 });

			// Track menu: the selected track turned into objects, exported or shown
			repositoryItemTextEdit1 = new RepositoryItemTextEdit();
			repositoryItemTextEdit2 = new RepositoryItemTextEdit();
			repositoryItemColorEdit = new RepositoryItemColorEdit();
			editPolylineName = new BarEditItem { Manager = barManager, Caption = "Имя", Edit = repositoryItemTextEdit1 };
			btnConvertLine = NewButton(titleConvertLine, btnPolylineToObject_ItemClick);
			barSubItem4 = new BarSubItem(barManager, "Линия", new BarItem[] { editPolylineName, btnConvertLine });
			editObjectName = new BarEditItem { Manager = barManager, Caption = "Имя", Edit = repositoryItemTextEdit2 };
			btnTrackPoints = NewButton("Геозона по точкам трека", btnCreateObject_ItemClick);
			barButtonItem11 = NewButton("Линию в полигон", btnConvertToPolygon_ItemClick);
			barSubItem9 = new BarSubItem(barManager, "Объект", new BarItem[] { editObjectName, btnTrackPoints, barButtonItem11 });
			barButtonItem7 = NewButton("Трек в KML...", btnExportTrack_ItemClick);
			barButtonItem8 = NewButton("Все треки в KML...", btnExportAllTracks_ItemClick);
			barSubItem5 = new BarSubItem(barManager, "Экспорт", new BarItem[] { barButtonItem7, barButtonItem8 });
			barButtonItem9 = NewButton("Трек", btnShowTrack_ItemClick);
			barButtonItem10 = NewButton("Все треки", btnShowAllTracks_ItemClick);
			barSubItem7 = new BarSubItem(barManager, "Открыть", new BarItem[] { barButtonItem9, barButtonItem10 });
			checkTrackVisible = NewCheck("Цвет трека", checkTrackVisible_ItemClick);
			editTrackColor = new BarEditItem { Manager = barManager, Caption = "Свой цвет", Edit = repositoryItemColorEdit };
			editTrackColor.EditValueChanged += editTrackColor_EditValueChanged;
			barSubItem3 = new BarSubItem(barManager, "Трек", new BarItem[] { barSubItem4, barSubItem9, barSubItem5, barSubItem7, checkTrackVisible, editTrackColor });
			barSubItem3.Popup += menuTrack_Popup;

			// Status: the selection's measures and the line conversion's progress
			statusItem = new BarStaticItem { Manager = barManager };
			repositoryItemProgressBar = new RepositoryItemProgressBar();
			progressItem = new BarEditItem { Manager = barManager, Edit = repositoryItemProgressBar, Visibility = BarItemVisibility.Never };
			barManager.Items.AddRange(new BarItem[] { statusItem, progressItem, editPolylineName, editObjectName, editTrackColor });
			barManager.RepositoryItems.AddRange(new RepositoryItem[] { repositoryItemTextEdit1, repositoryItemTextEdit2, repositoryItemColorEdit, repositoryItemProgressBar });
			foreach (BarItem item in new BarItem[] { barSubItem1, barSubItem2, barSubItem3, statusItem, progressItem })
				barMain.AddItem(item);

			// Dialogs (the files' kinds are the caller's: no filter)
			openParamsDialog = new OpenFileDialog();
			saveFileDialog = new SaveFileDialog();
			saveObjectsDialog = new SaveFileDialog();
			openObjectsDialog = new OpenFileDialog { Multiselect = true };
			saveAllObjectsDialog = new SaveFileDialog();
			saveKmlDialog = new SaveFileDialog();

			// Chp page: the mode of a new object and its style
			checkButton1 = new CheckButton { Text = "Полигон", Tag = (int)ParamNewMode.Polygone, Location = new Point(8, 24), Size = new Size(90, 23) };
			checkButton2 = new CheckButton { Text = "Линия", Tag = (int)ParamNewMode.Polyline, Location = new Point(104, 24), Size = new Size(90, 23) };
			checkButton3 = new CheckButton { Text = "Точка", Tag = (int)ParamNewMode.Point, Location = new Point(200, 24), Size = new Size(90, 23) };
			modeButtons = new[] { checkButton1, checkButton2, checkButton3 };
			foreach (CheckButton button in modeButtons)
				button.Click += checkButtonMode_Click;
			groupControl1 = new GroupControl { Text = "Новый объект", Location = new Point(4, 4), Size = new Size(300, 54) };
			groupControl1.Controls.AddRange(modeButtons);
			groupControl2 = NewStyleGroup("Стиль", 62, out labelControl1, out trackChpOpacity, out spinChpOpacity, out labelControl11, out labelControl2, out colorChpStroke, out labelControl3, out colorChpFill, out labelControl4, out spinChpWidth, out labelControl9, out textChpName);
			trackChpOpacity.EditValueChanged += trackChpOpacity_EditValueChanged;
			spinChpOpacity.EditValueChanged += spinChpOpacity_EditValueChanged;
			tabPageChp = new XtraTabPage { Text = "Объекты", Tag = ChpEditMode.Chp };
			tabPageChp.Controls.AddRange(new Control[] { groupControl1, groupControl2 });

			// Line page: the style of a line being converted, and the conversion's settings
			groupControl3 = NewStyleGroup("Линия", 4, out labelControl5, out trackLineOpacity, out spinLineOpacity, out labelControl12, out labelControl6, out colorLineStroke, out labelControl7, out colorLineFill, out labelControl8, out spinLineWidth, out labelControl10, out textLineName);
			trackLineOpacity.EditValueChanged += trackLineOpacity_EditValueChanged;
			spinLineOpacity.EditValueChanged += spinLineOpacity_EditValueChanged;
			labelContextId = new LabelControl { Text = "Ширина полигона, м", Location = new Point(8, 26) };
			spinContextId = new SpinEdit { Location = new Point(150, 23), Size = new Size(70, 20) };
			spinContextId.Properties.IsFloatValue = false;
			spinContextId.Properties.MinValue = 1;
			spinContextId.Properties.MaxValue = 10000;
			spinContextId.EditValueChanged += spinContextId_EditValueChanged;
			checkLocked = new CheckEdit { Location = new Point(230, 23), Size = new Size(70, 19) };
			checkLocked.Properties.Caption = "Замок";
			checkLocked.CheckedChanged += checkLocked_CheckedChanged;
			labelMinSegmentLength = new LabelControl { Text = "Точность", Location = new Point(8, 52) };
			trackMinSegmentLength = new ZoomTrackBarControl { Location = new Point(150, 48), Size = new Size(150, 26) };
			trackMinSegmentLength.Properties.Minimum = 1;
			trackMinSegmentLength.Properties.Maximum = 500;
			trackMinSegmentLength.EditValueChanged += trackMinSegmentLength_EditValueChanged;
			checkInternalPolygone = new CheckEdit { Location = new Point(8, 80), Size = new Size(290, 19) };
			checkInternalPolygone.Properties.Caption = "Внутренний полигон";
			checkInternalPolygone.CheckedChanged += checkInternalPolygone_CheckedChanged;
			checkCloseStartEnd = new CheckEdit { Location = new Point(8, 104), Size = new Size(290, 19) };
			checkCloseStartEnd.Properties.Caption = "Замкнуть начало и конец";
			checkCloseStartEnd.CheckedChanged += checkCloseStartEnd_CheckedChanged;
			groupControl4 = new GroupControl { Text = "Построение полигона", Location = new Point(4, 176), Size = new Size(300, 130) };
			groupControl4.Controls.AddRange(new Control[] { labelContextId, spinContextId, checkLocked, labelMinSegmentLength, trackMinSegmentLength, checkInternalPolygone, checkCloseStartEnd });
			tabPageLine = new XtraTabPage { Text = "Линии", Tag = ChpEditMode.Line };
			tabPageLine.Controls.AddRange(new Control[] { groupControl3, groupControl4 });

			tabControl = new XtraTabControl { Dock = DockStyle.Fill };
			tabControl.TabPages.AddRange(new[] { tabPageChp, tabPageLine });
			tabControl.SelectedPageChanged += tabControl_SelectedPageChanged;
			groupControl5 = new GroupControl { Dock = DockStyle.Fill, ShowCaption = false };
			groupControl5.Controls.Add(tabControl);
			splitContainer = new SplitContainerControl { Dock = DockStyle.Fill, Horizontal = false, PanelVisibility = SplitPanelVisibility.Panel1 };
			splitContainer.Panel1.Controls.Add(groupControl5);
			((System.ComponentModel.ISupportInitialize)barManager).EndInit();

			ClientSize = new Size(330, 380);
			Controls.AddRange(new Control[] { splitContainer, barDockControlLeft, barDockControlRight, barDockControlBottom, barDockControlTop });
			FormBorderStyle = FormBorderStyle.FixedToolWindow;
			KeyPreview = true;
			KeyDown += EditChpForm_KeyDown;
			Name = "EditChpForm";
			ShowInTaskbar = false;
			Text = "Редактор геозон";
		}

		private BarButtonItem NewButton(string caption, ItemClickEventHandler click)
		{
			BarButtonItem item = new BarButtonItem(barManager, caption);
			item.ItemClick += click;
			return item;
		}

		private BarCheckItem NewCheck(string caption, ItemClickEventHandler click)
		{
			BarCheckItem item = new BarCheckItem(barManager) { Caption = caption };
			item.ItemClick += click;
			return item;
		}

		// One style group (opacity, stroke and fill colours, width, name), the same on both pages.
		private GroupControl NewStyleGroup(string caption, int top, out LabelControl opacityLabel, out ZoomTrackBarControl opacity, out SpinEdit opacitySpin, out LabelControl percentLabel, out LabelControl strokeLabel, out ColorEdit stroke, out LabelControl fillLabel, out ColorEdit fill, out LabelControl widthLabel, out SpinEdit width, out LabelControl nameLabel, out TextEdit name)
		{
			opacityLabel = new LabelControl { Text = "Непрозрачность", Location = new Point(8, 28) };
			opacity = new ZoomTrackBarControl { Location = new Point(100, 24), Size = new Size(120, 26) };
			opacity.Properties.Maximum = 255;
			opacitySpin = new SpinEdit { Location = new Point(226, 25), Size = new Size(50, 20) };
			opacitySpin.Properties.MaxValue = 100;
			percentLabel = new LabelControl { Text = "%", Location = new Point(280, 28) };
			strokeLabel = new LabelControl { Text = "Линия", Location = new Point(8, 56) };
			stroke = new ColorEdit { Location = new Point(100, 53), Size = new Size(176, 20) };
			stroke.ColorChanged += colorStroke_ColorChanged;
			fillLabel = new LabelControl { Text = "Заливка", Location = new Point(8, 80) };
			fill = new ColorEdit { Location = new Point(100, 77), Size = new Size(176, 20) };
			fill.ColorChanged += colorFill_ColorChanged;
			widthLabel = new LabelControl { Text = "Толщина", Location = new Point(8, 104) };
			width = new SpinEdit { Location = new Point(100, 101), Size = new Size(60, 20) };
			width.Properties.MinValue = 1;
			width.Properties.MaxValue = 20;
			width.EditValueChanged += spinWidth_EditValueChanged;
			nameLabel = new LabelControl { Text = "Имя", Location = new Point(8, 128) };
			name = new TextEdit { Location = new Point(100, 125), Size = new Size(176, 20) };
			name.EditValueChanged += textName_EditValueChanged;
			GroupControl group = new GroupControl { Text = caption, Location = new Point(4, top), Size = new Size(300, 156) };
			group.Controls.AddRange(new Control[] { opacityLabel, opacity, opacitySpin, percentLabel, strokeLabel, stroke, fillLabel, fill, widthLabel, width, nameLabel, name });
			return group;
		}
	}
}
