using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTab;

namespace JallaDex.UI
{
	// The palette sheet's designer part (written from the sheet's code): a page for each kind of vector map object
	// (areas, lines, points), each a grid of the kind's palette rows beside the editors of the focused row; save
	// and load buttons below.
	public partial class ucModuleCommonPaletteVecMaps
	{
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();

			// Areas: fill, border (colour, width, line style, preview), text, zoom
			gridPolygons = NewGrid(out viewPolygons, gridColumn9 = NewColumn("oImage", ""), gridColumn5 = NewColumn("oString", "Объект"), gridColumn12 = NewColumn("oTypeGroup", "Группа"), gridColumn6 = NewColumn("oVisibly", "Видимость"), gridColumn7 = NewColumn("oLayerPriority", "Слой"));
			viewPolygons.FocusedRowChanged += viewPolygons_FocusedRowChanged;
			colorPolygon = new ColorEdit { Location = new Point(8, 22), Size = new Size(150, 20) };
			colorPolygon.EditValueChanged += colorPolygon_EditValueChanged;
			groupPolygonFill = NewGroup("Заливка", 0, 50, colorPolygon);
			colorPolygonTwo = new ColorEdit { Location = new Point(8, 22), Size = new Size(150, 20) };
			colorPolygonTwo.EditValueChanged += colorPolygonTwo_EditValueChanged;
			labelPolygonWidth = new LabelControl { Text = "Толщина", Location = new Point(166, 25) };
			spinPolygonWidth = NewSpin(new Point(220, 22), 1, 20);
			spinPolygonWidth.EditValueChanged += spinPolygonWidth_EditValueChanged;
			comboPolygonLineStyle = new ImageComboBoxEdit { Location = new Point(8, 48), Size = new Size(150, 20) };
			comboPolygonLineStyle.SelectedIndexChanged += comboPolygonLineStyle_SelectedIndexChanged;
			picturePolygonLine = new PictureEdit { Location = new Point(166, 46), Size = new Size(110, 30) };
			groupPolygonBorder = NewGroup("Граница", 52, 82, colorPolygonTwo, labelPolygonWidth, spinPolygonWidth, comboPolygonLineStyle, picturePolygonLine);
			groupPolygonText = NewTextGroup(136, checkPolygonShowText = NewShowCheck(), out lookupPolygonFont, out colorPolygonFont, out labelPolygonTextSize, out spinPolygonTextSize, out checkPolygonBold, out checkPolygonItalic, out checkPolygonUnderline, out picturePolygonText);
			checkPolygonShowText.CheckedChanged += checkPolygonShowText_CheckedChanged;
			lookupPolygonFont.EditValueChanged += lookupPolygonFont_EditValueChanged;
			colorPolygonFont.EditValueChanged += colorPolygonFont_EditValueChanged;
			spinPolygonTextSize.EditValueChanged += spinPolygonTextSize_EditValueChanged;
			checkPolygonBold.CheckedChanged += checkPolygonBold_CheckedChanged;
			checkPolygonItalic.CheckedChanged += checkPolygonItalic_CheckedChanged;
			checkPolygonUnderline.CheckedChanged += checkPolygonUnderline_CheckedChanged;
			groupPolygonZoom = NewZoomGroup(262, out labelZoom1, out lookupPolygonZoom);
			lookupPolygonZoom.EditValueChanged += lookupPolygonZoom_EditValueChanged;
			splitContainer1 = NewSplit(gridPolygons, groupPolygonFill, groupPolygonBorder, groupPolygonText, groupPolygonZoom);
			tabPage1 = NewPage("Площадные", splitContainer1);

			// Lines: main line, second line, text, zoom
			gridPolylines = NewGrid(out viewPolylines, gridColumn10 = NewColumn("oImage", ""), gridColumn1 = NewColumn("oString", "Объект"), gridColumn13 = NewColumn("oTypeGroup", "Группа"), gridColumn2 = NewColumn("oVisibly", "Видимость"), gridColumn8 = NewColumn("oLayerPriority", "Слой"));
			viewPolylines.FocusedRowChanged += viewPolylines_FocusedRowChanged;
			colorPolyline = new ColorEdit { Location = new Point(8, 22), Size = new Size(150, 20) };
			colorPolyline.EditValueChanged += colorPolyline_EditValueChanged;
			labelPolylineWidth = new LabelControl { Text = "Толщина", Location = new Point(166, 25) };
			spinPolylineWidth = NewSpin(new Point(220, 22), 1, 20);
			spinPolylineWidth.EditValueChanged += spinPolylineWidth_EditValueChanged;
			comboPolylineLineStyle = new ImageComboBoxEdit { Location = new Point(8, 48), Size = new Size(150, 20) };
			comboPolylineLineStyle.SelectedIndexChanged += comboPolylineLineStyle_SelectedIndexChanged;
			picturePolylineLine = new PictureEdit { Location = new Point(166, 46), Size = new Size(110, 30) };
			groupPolylineMain = NewGroup("Линия", 0, 82, colorPolyline, labelPolylineWidth, spinPolylineWidth, comboPolylineLineStyle, picturePolylineLine);
			colorPolylineTwo = new ColorEdit { Location = new Point(8, 22), Size = new Size(150, 20) };
			colorPolylineTwo.EditValueChanged += colorPolylineTwo_EditValueChanged;
			labelPolylineTwoWidth = new LabelControl { Text = "Толщина", Location = new Point(166, 25) };
			spinPolylineTwoWidth = NewSpin(new Point(220, 22), 0, 20);
			spinPolylineTwoWidth.EditValueChanged += spinPolylineTwoWidth_EditValueChanged;
			comboPolylineTwoLineStyle = new ImageComboBoxEdit { Location = new Point(8, 48), Size = new Size(150, 20) };
			comboPolylineTwoLineStyle.SelectedIndexChanged += comboPolylineTwoLineStyle_SelectedIndexChanged;
			groupPolylineSecond = NewGroup("Вторая линия", 84, 76, colorPolylineTwo, labelPolylineTwoWidth, spinPolylineTwoWidth, comboPolylineTwoLineStyle);
			groupPolylineText = NewTextGroup(162, checkPolylineShowText = NewShowCheck(), out lookupPolylineFont, out colorPolylineFont, out labelPolylineTextSize, out spinPolylineTextSize, out checkPolylineBold, out checkPolylineItalic, out checkPolylineUnderline, out picturePolylineText);
			checkPolylineShowText.CheckedChanged += checkPolylineShowText_CheckedChanged;
			lookupPolylineFont.EditValueChanged += lookupPolylineFont_EditValueChanged;
			colorPolylineFont.EditValueChanged += colorPolylineFont_EditValueChanged;
			spinPolylineTextSize.EditValueChanged += spinPolylineTextSize_EditValueChanged;
			checkPolylineBold.CheckedChanged += checkPolylineBold_CheckedChanged;
			checkPolylineItalic.CheckedChanged += checkPolylineItalic_CheckedChanged;
			checkPolylineUnderline.CheckedChanged += checkPolylineUnderline_CheckedChanged;
			groupPolylineZoom = NewZoomGroup(288, out labelZoom2, out lookupPolylineZoom);
			lookupPolylineZoom.EditValueChanged += lookupPolylineZoom_EditValueChanged;
			splitContainer2 = NewSplit(gridPolylines, groupPolylineMain, groupPolylineSecond, groupPolylineText, groupPolylineZoom);
			tabPage2 = NewPage("Линейные", splitContainer2);

			// Points: text (with the point's image), zoom
			gridPoints = NewGrid(out viewPoints, gridColumn11 = NewColumn("oImage", ""), gridColumn3 = NewColumn("oString", "Объект"), gridColumn14 = NewColumn("oTypeGroup", "Группа"), gridColumn4 = NewColumn("oVisibly", "Видимость"));
			viewPoints.FocusedRowChanged += viewPoints_FocusedRowChanged;
			groupPointText = NewTextGroup(0, null, out lookupPointFont, out colorPointFont, out labelPointTextSize, out spinPointTextSize, out checkPointBold, out checkPointItalic, out checkPointUnderline, out picturePointText);
			picturePointImage = new PictureEdit { Location = new Point(8, 92), Size = new Size(32, 32) };
			groupPointText.Controls.Add(picturePointImage);
			lookupPointFont.EditValueChanged += lookupPointFont_EditValueChanged;
			colorPointFont.ColorChanged += colorPointFont_ColorChanged;
			spinPointTextSize.ValueChanged += spinPointTextSize_ValueChanged;
			checkPointBold.CheckedChanged += checkPointBold_CheckedChanged;
			checkPointItalic.CheckedChanged += checkPointItalic_CheckedChanged;
			checkPointUnderline.CheckedChanged += checkPointUnderline_CheckedChanged;
			groupPointZoom = NewZoomGroup(126, out labelZoom3, out lookupPointZoom);
			lookupPointZoom.EditValueChanged += lookupPointZoom_EditValueChanged;
			splitContainer3 = NewSplit(gridPoints, groupPointText, groupPointZoom);
			tabPage3 = NewPage("Точечные", splitContainer3);

			tabControl = new XtraTabControl { Dock = DockStyle.Fill };
			tabControl.TabPages.AddRange(new[] { tabPage1, tabPage2, tabPage3 });
			simpleButton1 = new SimpleButton { Text = "Сохранить...", Location = new Point(4, 4), Size = new Size(100, 23) };
			simpleButton1.Click += buttonSave_Click;
			simpleButton2 = new SimpleButton { Text = "Загрузить...", Location = new Point(110, 4), Size = new Size(100, 23) };
			simpleButton2.Click += buttonLoad_Click;
			openFileDialog = new OpenFileDialog();
			saveFileDialog = new SaveFileDialog();
			splitContainer4 = new SplitContainerControl { Dock = DockStyle.Fill, Horizontal = false, FixedPanel = SplitFixedPanel.Panel2, SplitterPosition = 32, IsSplitterFixed = true };
			splitContainer4.Panel1.Controls.Add(tabControl);
			splitContainer4.Panel2.Controls.AddRange(new Control[] { simpleButton1, simpleButton2 });

			Controls.Add(splitContainer4);
			Name = "ucModuleCommonPaletteVecMaps";
			Size = new Size(640, 440);
			Text = "Палитра";
			SetControlSettings += OnSaveSettings;
			GetControlSettings += OnLoadSettings;
			Load += OnControlLoad;
		}

		private static GridColumn NewColumn(string field, string caption)
		{
			return new GridColumn { FieldName = field, Caption = caption, Visible = true, Width = field == "oImage" ? 24 : 75 };
		}

		private static GridControl NewGrid(out GridView view, params GridColumn[] columns)
		{
			GridControl grid = new GridControl { Dock = DockStyle.Fill };
			view = new GridView(grid);
			view.Columns.AddRange(columns);
			view.OptionsView.ShowGroupPanel = false;
			grid.MainView = view;
			grid.ViewCollection.Add(view);
			return grid;
		}

		private static GroupControl NewGroup(string caption, int top, int height, params Control[] controls)
		{
			GroupControl group = new GroupControl { Text = caption, Location = new Point(2, top), Size = new Size(290, height) };
			group.Controls.AddRange(controls);
			return group;
		}

		private static SpinEdit NewSpin(Point location, int min, int max)
		{
			SpinEdit spin = new SpinEdit { Location = location, Size = new Size(56, 20) };
			spin.Properties.IsFloatValue = false;
			spin.Properties.MinValue = min;
			spin.Properties.MaxValue = max;
			return spin;
		}

		private static LookUpEdit NewLookUp(Point location)
		{
			LookUpEdit lookup = new LookUpEdit { Location = location, Size = new Size(150, 20) };
			lookup.Properties.DisplayMember = "name";
			lookup.Properties.ValueMember = "index";
			return lookup;
		}

		// The label text of each kind: shown or not (areas and lines), font, colour, size, style and its preview.
		private static CheckEdit NewShowCheck()
		{
			CheckEdit show = new CheckEdit { Location = new Point(8, 22), Size = new Size(150, 19) };
			show.Properties.Caption = "Показывать подписи";
			return show;
		}

		private static GroupControl NewTextGroup(int top, CheckEdit show, out LookUpEdit font, out ColorEdit color, out LabelControl sizeLabel, out SpinEdit size, out CheckEdit bold, out CheckEdit italic, out CheckEdit underline, out PictureEdit preview)
		{
			font = NewLookUp(new Point(8, 44));
			color = new ColorEdit { Location = new Point(8, 68), Size = new Size(150, 20) };
			sizeLabel = new LabelControl { Text = "Размер", Location = new Point(166, 47) };
			size = NewSpin(new Point(220, 44), 4, 72);
			bold = new CheckEdit { Location = new Point(166, 68), Size = new Size(40, 19) };
			bold.Properties.Caption = "Ж";
			italic = new CheckEdit { Location = new Point(206, 68), Size = new Size(40, 19) };
			italic.Properties.Caption = "К";
			underline = new CheckEdit { Location = new Point(246, 68), Size = new Size(40, 19) };
			underline.Properties.Caption = "Ч";
			preview = new PictureEdit { Location = new Point(48, 92), Size = new Size(230, 32) };
			GroupControl group = NewGroup("Подписи", top, 128, font, color, sizeLabel, size, bold, italic, underline, preview);
			if (show != null)
				group.Controls.Add(show);
			return group;
		}

		private static GroupControl NewZoomGroup(int top, out LabelControl label, out LookUpEdit zoom)
		{
			label = new LabelControl { Text = "Масштабы", Location = new Point(8, 25) };
			zoom = NewLookUp(new Point(80, 22));
			return NewGroup("Видимость", top, 50, label, zoom);
		}

		private static SplitContainerControl NewSplit(GridControl grid, params Control[] editors)
		{
			SplitContainerControl split = new SplitContainerControl { Dock = DockStyle.Fill, FixedPanel = SplitFixedPanel.Panel2, SplitterPosition = 296 };
			split.Panel1.Controls.Add(grid);
			split.Panel2.Controls.AddRange(editors);
			return split;
		}

		private static XtraTabPage NewPage(string text, Control content)
		{
			XtraTabPage page = new XtraTabPage { Text = text };
			page.Controls.Add(content);
			return page;
		}
	}
}
