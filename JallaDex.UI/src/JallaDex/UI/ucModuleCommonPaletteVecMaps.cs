/*
 * Edits display settings for three kinds of vector-map objects: polygons, polylines and points.
 * Each kind has a grid and side panels of color, width, line-style, font, text and zoom editors.
 * Palette arrays are deserialized from the module settings bytes, reconciled with the static
 * PaletteInfoArray tables by MergePaletteInfo, and bound to the grids. Focusing a row copies that
 * palette into the editors through ShowPolygonSettings and its siblings, and each editor handler
 * writes its value straight back into the focused palette object and redraws a preview bitmap.
 * Palettes can be saved to or loaded from a file, and OnSaveSettings serializes them back into the
 * settings object.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using AGInterfaces;
using AGInterfaces.UI;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using JallaDex.UI.Classes;
using DevExpress.XtraEditors.Repository;
using Maler;

namespace JallaDex.UI
{
    public partial class ucModuleCommonPaletteVecMaps : ModuleControl
    {
        [Translatable]
        public string strFilterDialog = ResourceStringTable.GetString(25650);
        /// <summary>
        /// Sample text drawn by all three text previews, centered in each picture edit. It is read
        /// from the resource table when the control is constructed and is public and
        /// [Translatable].
        /// </summary>
        [Translatable]
        public string strExample = ResourceStringTable.GetString(25690);
        private const string LanguageRu = "RU";
        /// <summary>
        /// Starts as a resource string and is replaced by the shell's two-letter code in
        /// OnLoadSettings. OnControlLoad and MergePaletteInfo compare it with resource strings to
        /// choose between the localized and the Engl texts and zoom list, so it only takes effect
        /// if OnLoadSettings has run first.
        /// </summary>
        private string currentLanguage = ResourceStringTable.GetString(25698);
        /// <summary>
        /// Replaced by a copy of the shell's settings in OnLoadSettings. OnControlLoad deserializes
        /// its paletteVectorMaps bytes, so if OnLoadSettings has not run first, a fresh
        /// setModuleCommon is what gets read.
        /// </summary>
        private setModuleCommon moduleSettings = new setModuleCommon();
        /// <summary>
        /// Holds the three palette arrays. The grids are bound to these same arrays and every
        /// editor handler mutates the focused element in place, so this object is what the grids,
        /// SavePalettes and OnSaveSettings all see. LoadPalettes copies values into it instead of
        /// replacing it, which keeps the grid bindings valid.
        /// </summary>
        private AllPaletteVectorMaps palettes = new AllPaletteVectorMaps();
        /// <summary>
        /// Font lookup source built in OnControlLoad, where entry i gets index i. A palette's
        /// olfTypeFont is therefore both the lookup's value and a direct index into this array in
        /// the Draw methods. It is null until OnControlLoad runs.
        /// </summary>
        private classIndexName[] fontItems;
        /// <summary>
        /// Shared by the three text previews; each Draw method sets its color from the palette
        /// right before drawing.
        /// </summary>
        private System.Drawing.SolidBrush textBrush = new System.Drawing.SolidBrush(System.Drawing.Color.Black);
        /// <summary>
        /// These Graphics wrap the bitmaps that OnControlLoad creates and hands to the picture
        /// edits. The Draw methods paint into those bitmaps in place and then invalidate the
        /// picture. All of them are null until OnControlLoad has run.
        /// </summary>
        private Graphics polygonTextGraphics;
        private Graphics polygonLineGraphics;
        private Graphics polylineTextGraphics;
        private Graphics polylineLineGraphics;
        private Graphics pointTextGraphics;
        /// <summary>
        /// Shared pen. BuildDashStyleImages uses it at width 2 with a skin-dependent color.
        /// DrawPolylineLines later overwrites color, width and dash style before each of its two
        /// lines, so no preview depends on what the pen held before.
        /// </summary>
        private Pen linePen = new Pen(Color.Black);
        /// <summary>
        /// Length in pixels of each sample line, centered in picturePolylineLine; for a
        /// 120-pixel-wide picture centerX is 60 and the line runs from x=30 to x=90.
        /// </summary>
        private float sampleLineLength = 60f;
        private float sampleLineHeight = 20f;
        /// <summary>
        /// The order of this array defines both the combo item values and the image order, so combo
        /// index i always means dashStyles[i]. Palettes store the DashStyle itself and convert it
        /// with Array.IndexOf and indexing. All six DashStyle members are listed, so every defined
        /// style has an index; reordering only changes the combo order.
        /// </summary>
        private System.Drawing.Drawing2D.DashStyle[] dashStyles = new System.Drawing.Drawing2D.DashStyle[6]
        {
            System.Drawing.Drawing2D.DashStyle.Custom,
            System.Drawing.Drawing2D.DashStyle.Dash,
            System.Drawing.Drawing2D.DashStyle.DashDot,
            System.Drawing.Drawing2D.DashStyle.DashDotDot,
            System.Drawing.Drawing2D.DashStyle.Dot,
            System.Drawing.Drawing2D.DashStyle.Solid
        };
        /// <summary>
        /// Filled by BuildDashStyleImages with one image per dashStyles entry in the same order,
        /// and shared as small and large images by the three line-style combos.
        /// </summary>
        private DevExpress.Utils.ImageCollection dashStyleImages = new DevExpress.Utils.ImageCollection();
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraTab.XtraTabControl tabControl;
        private DevExpress.XtraTab.XtraTabPage tabPage1;
        private DevExpress.XtraTab.XtraTabPage tabPage2;
        private DevExpress.XtraTab.XtraTabPage tabPage3;
        private DevExpress.XtraGrid.GridControl gridPolylines;
        private DevExpress.XtraGrid.Views.Grid.GridView viewPolylines;
        private DevExpress.XtraGrid.GridControl gridPoints;
        private DevExpress.XtraGrid.Views.Grid.GridView viewPoints;
        private GridColumn gridColumn1;
        private GridColumn gridColumn2;
        private GridColumn gridColumn3;
        private GridColumn gridColumn4;
        private RepositoryItemColorEdit repositoryItemColorEdit1;
        private RepositoryItemColorEdit repositoryItemColorEdit2;
        private RepositoryItemSpinEdit repositoryItemSpinEdit1;
        private DevExpress.XtraEditors.SplitContainerControl splitContainer1;
        private DevExpress.XtraGrid.GridControl gridPolygons;
        private DevExpress.XtraGrid.Views.Grid.GridView viewPolygons;
        private GridColumn gridColumn5;
        private GridColumn gridColumn6;
        private RepositoryItemColorEdit repositoryItemColorEdit3;
        private RepositoryItemColorEdit repositoryItemColorEdit4;
        private RepositoryItemSpinEdit repositoryItemSpinEdit2;
        private ColorEdit colorPolygon;
        private DevExpress.XtraEditors.GroupControl groupPolygonFill;
        private DevExpress.XtraEditors.GroupControl groupPolygonBorder;
        private ColorEdit colorPolygonTwo;
        private DevExpress.XtraEditors.LabelControl labelPolygonWidth;
        private DevExpress.XtraEditors.SpinEdit spinPolygonWidth;
        private DevExpress.XtraEditors.SplitContainerControl splitContainer2;
        private DevExpress.XtraEditors.LabelControl labelPolylineWidth;
        private DevExpress.XtraEditors.SpinEdit spinPolylineWidth;
        private ColorEdit colorPolyline;
        private ColorEdit colorPolylineTwo;
        private DevExpress.XtraEditors.LabelControl labelPolylineTwoWidth;
        private DevExpress.XtraEditors.SpinEdit spinPolylineTwoWidth;
        private GridColumn gridColumn7;
        private RepositoryItemSpinEdit repositoryItemSpinEdit3;
        private GridColumn gridColumn8;
        private RepositoryItemSpinEdit repositoryItemSpinEdit4;
        private DevExpress.XtraEditors.GroupControl groupPolygonText;
        private ColorEdit colorPolygonFont;
        private DevExpress.XtraEditors.CheckEdit checkPolygonBold;
        private DevExpress.XtraEditors.CheckEdit checkPolygonItalic;
        private DevExpress.XtraEditors.CheckEdit checkPolygonUnderline;
        private DevExpress.XtraEditors.LookUpEdit lookupPolygonFont;
        private DevExpress.XtraEditors.LabelControl labelPolygonTextSize;
        private DevExpress.XtraEditors.SpinEdit spinPolygonTextSize;
        private PictureEdit picturePolygonText;
        private PictureEdit picturePolygonLine;
        private DevExpress.XtraEditors.ImageComboBoxEdit comboPolygonLineStyle;
        private DevExpress.XtraEditors.SplitContainerControl splitContainer3;
        private DevExpress.XtraEditors.CheckEdit checkPolygonShowText;
        private DevExpress.XtraEditors.GroupControl groupPolylineSecond;
        private DevExpress.XtraEditors.GroupControl groupPolylineMain;
        private DevExpress.XtraEditors.ImageComboBoxEdit comboPolylineTwoLineStyle;
        private DevExpress.XtraEditors.ImageComboBoxEdit comboPolylineLineStyle;
        private DevExpress.XtraEditors.GroupControl groupPolylineText;
        private DevExpress.XtraEditors.LabelControl labelPolylineTextSize;
        private DevExpress.XtraEditors.SpinEdit spinPolylineTextSize;
        private DevExpress.XtraEditors.LookUpEdit lookupPolylineFont;
        private DevExpress.XtraEditors.CheckEdit checkPolylineUnderline;
        private DevExpress.XtraEditors.CheckEdit checkPolylineItalic;
        private DevExpress.XtraEditors.CheckEdit checkPolylineBold;
        private ColorEdit colorPolylineFont;
        private PictureEdit picturePolylineText;
        private PictureEdit picturePolylineLine;
        private DevExpress.XtraEditors.CheckEdit checkPolylineShowText;
        private DevExpress.XtraEditors.GroupControl groupPointText;
        private DevExpress.XtraEditors.LabelControl labelPointTextSize;
        private DevExpress.XtraEditors.SpinEdit spinPointTextSize;
        private DevExpress.XtraEditors.CheckEdit checkPointUnderline;
        private DevExpress.XtraEditors.CheckEdit checkPointItalic;
        private DevExpress.XtraEditors.CheckEdit checkPointBold;
        private ColorEdit colorPointFont;
        private DevExpress.XtraEditors.LookUpEdit lookupPointFont;
        private PictureEdit picturePointText;
        private PictureEdit picturePointImage;
        private GridColumn gridColumn9;
        private GridColumn gridColumn10;
        private GridColumn gridColumn11;
        private DevExpress.XtraEditors.GroupControl groupPolygonZoom;
        private DevExpress.XtraEditors.GroupControl groupPolylineZoom;
        private DevExpress.XtraEditors.GroupControl groupPointZoom;
        private DevExpress.XtraEditors.LookUpEdit lookupPolygonZoom;
        private DevExpress.XtraEditors.LookUpEdit lookupPolylineZoom;
        private DevExpress.XtraEditors.LookUpEdit lookupPointZoom;
        private DevExpress.XtraEditors.LabelControl labelZoom1;
        private DevExpress.XtraEditors.LabelControl labelZoom2;
        private DevExpress.XtraEditors.LabelControl labelZoom3;
        private GridColumn gridColumn12;
        private GridColumn gridColumn13;
        private GridColumn gridColumn14;
        /// <summary>
        /// Both dialogs start in the shell folder set by OnLoadSettings, and each then follows the
        /// folder of the last file chosen in it.
        /// </summary>
        private System.Windows.Forms.OpenFileDialog openFileDialog;
        private System.Windows.Forms.SaveFileDialog saveFileDialog;
        private DevExpress.XtraEditors.SplitContainerControl splitContainer4;
        private SimpleButton simpleButton1;
        private SimpleButton simpleButton2;


        /// <summary>
        /// Only builds the designer controls; palette data, images, font list and previews are all
        /// prepared later by OnControlLoad.
        /// </summary>
        public ucModuleCommonPaletteVecMaps()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Prepares everything the handlers rely on: line-style items and images, preview bitmaps
        /// and Graphics, the font list, the palettes and the zoom lists, then fills the three
        /// panels. The order matters. fontItems and the Graphics fields must exist before the Show
        /// methods call the Draw methods, and the grids must be bound before GetFocusedPalette can
        /// return a row.
        /// </summary>
        private void OnControlLoad(object sender, EventArgs e)
        {
            // Each item gets value i and image index i, so a combo's SelectedIndex equals the
            // position in dashStyles. The same item array is added to all three combos.
            DevExpress.XtraEditors.Controls.ImageComboBoxItem[] dashItems = new DevExpress.XtraEditors.Controls.ImageComboBoxItem[dashStyles.Length];
            comboPolylineLineStyle.Properties.SmallImages = dashStyleImages;
            comboPolylineLineStyle.Properties.LargeImages = dashStyleImages;
            comboPolylineTwoLineStyle.Properties.SmallImages = dashStyleImages;
            comboPolylineTwoLineStyle.Properties.LargeImages = dashStyleImages;
            comboPolygonLineStyle.Properties.SmallImages = dashStyleImages;
            comboPolygonLineStyle.Properties.LargeImages = dashStyleImages;
            // The images take their colors from the first polyline combo's skin and their size
            // from the polygon combo, so all three combos share images of one size.
            BuildDashStyleImages(comboPolylineLineStyle.LookAndFeel);
            for (int i = 0; i < dashStyles.Length; i++)
            {
                dashItems[i] = new DevExpress.XtraEditors.Controls.ImageComboBoxItem(i, i);
            }
            comboPolygonLineStyle.Properties.Items.AddRange(dashItems);
            comboPolylineLineStyle.Properties.Items.AddRange(dashItems);
            comboPolylineTwoLineStyle.Properties.Items.AddRange(dashItems);

            // Bitmaps are sized once from the picture edits as they are now, while the Draw
            // methods center using the controls' current size. Only the text Graphics get
            // antialiasing and pixel offset settings; the line Graphics keep their defaults.
            Bitmap polygonTextImage = new Bitmap(picturePolygonText.Width, picturePolygonText.Height);
            Bitmap polygonLineImage = new Bitmap(picturePolygonLine.Width, picturePolygonLine.Height);
            polygonTextGraphics = Graphics.FromImage(polygonTextImage);
            polygonTextGraphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            polygonTextGraphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
            polygonTextGraphics.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighSpeed;
            polygonLineGraphics = Graphics.FromImage(polygonLineImage);
            picturePolygonText.Image = polygonTextImage;
            picturePolygonLine.Image = polygonLineImage;

            Bitmap polylineTextImage = new Bitmap(picturePolylineText.Width, picturePolylineText.Height);
            Bitmap polylineLineImage = new Bitmap(picturePolylineLine.Width, picturePolylineLine.Height);
            polylineTextGraphics = Graphics.FromImage(polylineTextImage);
            polylineTextGraphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            polylineTextGraphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
            polylineTextGraphics.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighSpeed;
            polylineLineGraphics = Graphics.FromImage(polylineLineImage);
            picturePolylineText.Image = polylineTextImage;
            picturePolylineLine.Image = polylineLineImage;

            Bitmap pointTextImage = new Bitmap(picturePointText.Width, picturePointText.Height);
            pointTextGraphics = Graphics.FromImage(pointTextImage);
            pointTextGraphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            pointTextGraphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
            pointTextGraphics.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighSpeed;
            picturePointText.Image = pointTextImage;

            // One entry per VHL font. Each name is later passed as the family name to the Font
            // constructor, so a name not installed on the system is resolved by the Font class,
            // not here.
            fontItems = new classIndexName[PaletteInfoArray.VHLFontsLength];
            for (int i = 0; i < fontItems.Length; i++)
            {
                fontItems[i] = new classIndexName
                {
                    index = i,
                    name = PaletteInfoArray.GetItemVHLFonts(i)
                };
            }
            // Stored palettes are deserialized from the settings bytes, then reconciled with the
            // static info tables. An array that still matches keeps the user's settings and gets
            // fresh texts and images. An array of another length or with any type code out of
            // place is replaced by CreatePalette(infos).
            palettes = AllPaletteVectorMaps.DeserializeObject(moduleSettings.paletteVectorMaps);
            palettes.paletteVMPolygone = MergePaletteInfo(palettes.paletteVMPolygone, PaletteInfoArray.PolygonePalItems);
            palettes.paletteVMPolyline = MergePaletteInfo(palettes.paletteVMPolyline, PaletteInfoArray.PolylinePalItems);
            palettes.paletteVMPointers = MergePaletteInfo(palettes.paletteVMPointers, PaletteInfoArray.PointPalItems);
            gridPolygons.DataSource = palettes.paletteVMPolygone;
            gridPolylines.DataSource = palettes.paletteVMPolyline;
            gridPoints.DataSource = palettes.paletteVMPointers;
            // Setting DropDownRows to the list length lets the dropdown show every font without
            // scrolling; the same is done for the zoom lists.
            lookupPolygonFont.Properties.DataSource = fontItems;
            lookupPolygonFont.Properties.DropDownRows = fontItems.Length;
            lookupPolylineFont.Properties.DataSource = fontItems;
            lookupPolylineFont.Properties.DropDownRows = fontItems.Length;
            lookupPointFont.Properties.DataSource = fontItems;
            lookupPointFont.Properties.DropDownRows = fontItems.Length;

            // When currentLanguage equals this resource string, the non-Engl zoom array is bound
            // to all three lookups; otherwise arrayMalerZoomTypeEngl is. The choice is made once
            // here, so a later language change needs another load.
            MalerZoomType[] zoomTypes = currentLanguage == ResourceStringTable.GetString(25711)
                ? PaletteInfoArray.arrayMalerZoomType
                : PaletteInfoArray.arrayMalerZoomTypeEngl;
            lookupPolygonZoom.Properties.DataSource = zoomTypes;
            lookupPolygonZoom.Properties.DropDownRows = zoomTypes.Length;
            lookupPolylineZoom.Properties.DataSource = zoomTypes;
            lookupPolylineZoom.Properties.DropDownRows = zoomTypes.Length;
            lookupPointZoom.Properties.DataSource = zoomTypes;
            lookupPointZoom.Properties.DropDownRows = zoomTypes.Length;
            // Each call fills its panel from the grid's focused row, or hides that panel's groups
            // when no row is focused, for example when the array is empty.
            ShowPolygonSettings();
            ShowPolylineSettings();
            ShowPointSettings();
            // The filter is a hidden string, whose placeholder (no '|') the dialogs refuse: the dialogs have no filter.
            // openFileDialog.Filter = this.strFilterDialog;
            // saveFileDialog.Filter = this.strFilterDialog;
        }

        /// <summary>
        /// Switching rows only reloads the panel; earlier edits were already written into the
        /// previous row's object, so nothing needs committing here.
        /// </summary>
        private void viewPolygons_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            ShowPolygonSettings();
        }

        private void viewPolylines_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            ShowPolylineSettings();
        }

        private void viewPoints_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            ShowPointSettings();
        }

        /// <summary>
        /// Handlers like this assume a focused row. The groups are hidden whenever
        /// GetFocusedPalette returns null, so the editors are only reachable with a palette. The
        /// color is stored as its ARGB int in the bound object, and then the border preview is
        /// redrawn.
        /// </summary>
        private void colorPolygon_EditValueChanged(object sender, EventArgs e)
        {
            classPaletteVectorMaps palette = GetFocusedPalette(viewPolygons);
            palette.oColor = colorPolygon.Color.ToArgb();
            DrawPolygonLine(palette);
        }

        private void colorPolygonTwo_EditValueChanged(object sender, EventArgs e)
        {
            classPaletteVectorMaps palette = GetFocusedPalette(viewPolygons);
            palette.oTwoColor = colorPolygonTwo.Color.ToArgb();
            DrawPolygonLine(palette);
        }

        /// <summary>
        /// Text handlers redraw only the text preview. DrawPolygonText rereads every font field, so
        /// each change is rendered together with the palette's other current text settings.
        /// </summary>
        private void colorPolygonFont_EditValueChanged(object sender, EventArgs e)
        {
            classPaletteVectorMaps palette = GetFocusedPalette(viewPolygons);
            palette.oFontColor = colorPolygonFont.Color.ToArgb();
            DrawPolygonText(palette);
        }

        private void checkPolygonBold_CheckedChanged(object sender, EventArgs e)
        {
            classPaletteVectorMaps palette = GetFocusedPalette(viewPolygons);
            palette.olfWeight = checkPolygonBold.Checked;
            DrawPolygonText(palette);
        }

        private void checkPolygonItalic_CheckedChanged(object sender, EventArgs e)
        {
            classPaletteVectorMaps palette = GetFocusedPalette(viewPolygons);
            palette.olfItalic = checkPolygonItalic.Checked;
            DrawPolygonText(palette);
        }

        private void checkPolygonUnderline_CheckedChanged(object sender, EventArgs e)
        {
            classPaletteVectorMaps palette = GetFocusedPalette(viewPolygons);
            palette.olfUnderline = checkPolygonUnderline.Checked;
            DrawPolygonText(palette);
        }

        private void lookupPolygonFont_EditValueChanged(object sender, EventArgs e)
        {
            classPaletteVectorMaps palette = GetFocusedPalette(viewPolygons);
            // The cast expects a boxed int holding the position in fontItems, which
            // DrawPolygonText uses directly as an index.
            palette.olfTypeFont = (int)lookupPolygonFont.EditValue;
            DrawPolygonText(palette);
        }

        private void spinPolylineWidth_EditValueChanged(object sender, EventArgs e)
        {
            classPaletteVectorMaps palette = GetFocusedPalette(viewPolylines);
            // Spin values are decimals, and Convert.ToInt32 rounds them to the nearest integer
            // with ties to even, so 2.5 becomes 2 and 3.5 becomes 4.
            palette.oWidth = Convert.ToInt32(spinPolylineWidth.Value);
            DrawPolylineLines(palette);
        }

        /// <summary>
        /// Shared by color editors: before the popup opens, the editor's current color goes into
        /// the first custom color slot, so it appears among the choices.
        /// </summary>
        private void colorEdit_QueryPopUp(object sender, System.ComponentModel.CancelEventArgs e)
        {
            ColorEdit colorEdit = sender as ColorEdit;
            colorEdit.Properties.CustomColors[0] = colorEdit.Color;
        }

        private void checkPolygonShowText_CheckedChanged(object sender, EventArgs e)
        {
            classPaletteVectorMaps palette = GetFocusedPalette(viewPolygons);
            // Only stores the show-text flag; none of the previews draws it, so nothing is
            // redrawn.
            palette.oYesNo = checkPolygonShowText.Checked;
        }

        private void comboPolylineLineStyle_SelectedIndexChanged(object sender, EventArgs e)
        {
            classPaletteVectorMaps palette = GetFocusedPalette(viewPolylines);
            // SelectedIndex maps back through dashStyles because item i was built with value i;
            // index 4 stores DashStyle.Dot. Both lines are redrawn because DrawPolylineLines
            // always draws them together.
            palette.oTypeLine = dashStyles[comboPolylineLineStyle.SelectedIndex];
            DrawPolylineLines(palette);
        }

        private void comboPolylineTwoLineStyle_SelectedIndexChanged(object sender, EventArgs e)
        {
            classPaletteVectorMaps palette = GetFocusedPalette(viewPolylines);
            palette.oTwoTypeLine = dashStyles[comboPolylineTwoLineStyle.SelectedIndex];
            DrawPolylineLines(palette);
        }

        private void checkPolylineBold_CheckedChanged(object sender, EventArgs e)
        {
            classPaletteVectorMaps palette = GetFocusedPalette(viewPolylines);
            palette.olfWeight = checkPolylineBold.Checked;
            DrawPolylineText(palette);
        }

        private void checkPolylineUnderline_CheckedChanged(object sender, EventArgs e)
        {
            classPaletteVectorMaps palette = GetFocusedPalette(viewPolylines);
            palette.olfUnderline = checkPolylineUnderline.Checked;
            DrawPolylineText(palette);
        }

        private void spinPolylineTextSize_EditValueChanged(object sender, EventArgs e)
        {
            classPaletteVectorMaps palette = GetFocusedPalette(viewPolylines);
            palette.oTextSize = Convert.ToInt32(spinPolylineTextSize.Value);
            DrawPolylineText(palette);
        }

        private void colorPolylineFont_EditValueChanged(object sender, EventArgs e)
        {
            classPaletteVectorMaps palette = GetFocusedPalette(viewPolylines);
            palette.oFontColor = colorPolylineFont.Color.ToArgb();
            DrawPolylineText(palette);
        }

        private void checkPolylineShowText_CheckedChanged(object sender, EventArgs e)
        {
            classPaletteVectorMaps palette = GetFocusedPalette(viewPolylines);
            palette.oYesNo = checkPolylineShowText.Checked;
        }

        private void checkPointItalic_CheckedChanged(object sender, EventArgs e)
        {
            classPaletteVectorMaps palette = GetFocusedPalette(viewPoints);
            palette.olfItalic = checkPointItalic.Checked;
            DrawPointText(palette);
        }

        /// <summary>
        /// The point font color is wired through ColorChanged rather than EditValueChanged, and
        /// ShowPointSettings detaches that same event while it loads a row.
        /// </summary>
        private void colorPointFont_ColorChanged(object sender, EventArgs e)
        {
            classPaletteVectorMaps palette = GetFocusedPalette(viewPoints);
            palette.oFontColor = colorPointFont.Color.ToArgb();
            DrawPointText(palette);
        }

        private void lookupPolygonZoom_EditValueChanged(object sender, EventArgs e)
        {
            // Zoom lookups store their edit value as an int code in oZoomType. No preview shows
            // it, so there is no redraw.
            GetFocusedPalette(viewPolygons).oZoomType = (int)lookupPolygonZoom.EditValue;
        }

        private void lookupPolylineZoom_EditValueChanged(object sender, EventArgs e)
        {
            GetFocusedPalette(viewPolylines).oZoomType = (int)lookupPolylineZoom.EditValue;
        }

        private void lookupPointZoom_EditValueChanged(object sender, EventArgs e)
        {
            GetFocusedPalette(viewPoints).oZoomType = (int)lookupPointZoom.EditValue;
        }

        /// <summary>
        /// On OK the dialog remembers the chosen folder for next time, and then all three palette
        /// arrays are written to the chosen file.
        /// </summary>
        private void buttonSave_Click(object sender, EventArgs e)
        {
            DialogResult result = this.saveFileDialog.ShowDialog();
            if (result == DialogResult.OK)
            {
                this.saveFileDialog.InitialDirectory = System.IO.Path.GetDirectoryName(this.saveFileDialog.FileName);
                SavePalettes(this.saveFileDialog.FileName);
            }
        }

        /// <summary>
        /// On OK the folder is remembered and the file's settings are copied into the current
        /// palettes, not swapped in for them.
        /// </summary>
        private void buttonLoad_Click(object sender, EventArgs e)
        {
            DialogResult result = this.openFileDialog.ShowDialog();
            if (result == DialogResult.OK)
            {
                this.openFileDialog.InitialDirectory = System.IO.Path.GetDirectoryName(this.openFileDialog.FileName);
                LoadPalettes(this.openFileDialog.FileName);
            }
        }

        /// <summary>
        /// Keeps stored user settings only while the stored array matches infos element by element
        /// in length and type code; otherwise a fresh palette is built from infos. For example, 10
        /// stored items against 11 infos gives a new array of 11.
        /// </summary>
        private classPaletteVectorMaps[] MergePaletteInfo(classPaletteVectorMaps[] items, PaletteInfo[] infos)
        {
            if (items.Length != infos.Length)
            {
                return CreatePalette(infos);
            }
            // The localized or the Engl pair of display strings is chosen by comparing the
            // language with a resource string.
            bool russian = currentLanguage == ResourceStringTable.GetString(25704);
            for (int i = 0; i < items.Length; i++)
            {
                // A type mismatch at any index discards the whole stored array, including items
                // already refreshed by earlier iterations.
                if (items[i].oTypeInt != infos[i].objectTypeInt)
                {
                    return CreatePalette(infos);
                }
                items[i].sType = infos[i].objectType;
                if (russian)
                {
                    items[i].sString = infos[i].objectString;
                    items[i].sTypeGroup = infos[i].objectTypeGroup;
                }
                else
                {
                    items[i].sString = infos[i].objectStringEngl;
                    items[i].sTypeGroup = infos[i].objectTypeGroupEngl;
                }
                // Only descriptive fields come from infos: type, display strings, group and image.
                // Colors, widths, fonts, line styles, flags and zoom stay as stored.
                items[i].oImage = infos[i].objectImage;
            }
            return items;
        }

        /// <summary>
        /// Copies the focused polygon palette into the editors and redraws both previews, or hides
        /// the four groups when no row is focused.
        /// </summary>
        private void ShowPolygonSettings()
        {
            classPaletteVectorMaps palette = GetFocusedPalette(viewPolygons);
            if (palette == null)
            {
                groupPolygonFill.Visible = groupPolygonBorder.Visible = groupPolygonText.Visible = groupPolygonZoom.Visible = false;
            }
            else
            {
                groupPolygonFill.Visible = groupPolygonBorder.Visible = groupPolygonText.Visible = groupPolygonZoom.Visible = true;

                // Each handler is detached while its control is set and then reattached. Otherwise
                // loading a row would fire the handlers, writing the values back and redrawing
                // once per control, before the other controls hold the new row's values.
                colorPolygon.EditValueChanged -= colorPolygon_EditValueChanged;
                colorPolygon.Color = Color.FromArgb(palette.oColor);
                colorPolygon.EditValueChanged += colorPolygon_EditValueChanged;

                colorPolygonTwo.EditValueChanged -= colorPolygonTwo_EditValueChanged;
                colorPolygonTwo.Color = Color.FromArgb(palette.oTwoColor);
                colorPolygonTwo.EditValueChanged += colorPolygonTwo_EditValueChanged;

                spinPolygonWidth.EditValueChanged -= spinPolygonWidth_EditValueChanged;
                spinPolygonWidth.Value = palette.oWidth;
                spinPolygonWidth.EditValueChanged += spinPolygonWidth_EditValueChanged;

                colorPolygonFont.EditValueChanged -= colorPolygonFont_EditValueChanged;
                colorPolygonFont.Color = Color.FromArgb(palette.oFontColor);
                colorPolygonFont.EditValueChanged += colorPolygonFont_EditValueChanged;

                checkPolygonBold.CheckedChanged -= checkPolygonBold_CheckedChanged;
                checkPolygonBold.Checked = palette.olfWeight;
                checkPolygonBold.CheckedChanged += checkPolygonBold_CheckedChanged;

                checkPolygonItalic.CheckedChanged -= checkPolygonItalic_CheckedChanged;
                checkPolygonItalic.Checked = palette.olfItalic;
                checkPolygonItalic.CheckedChanged += checkPolygonItalic_CheckedChanged;

                checkPolygonUnderline.CheckedChanged -= checkPolygonUnderline_CheckedChanged;
                checkPolygonUnderline.Checked = palette.olfUnderline;
                checkPolygonUnderline.CheckedChanged += checkPolygonUnderline_CheckedChanged;

                lookupPolygonFont.EditValueChanged -= lookupPolygonFont_EditValueChanged;
                lookupPolygonFont.EditValue = palette.olfTypeFont;
                lookupPolygonFont.EditValueChanged += lookupPolygonFont_EditValueChanged;

                spinPolygonTextSize.EditValueChanged -= spinPolygonTextSize_EditValueChanged;
                spinPolygonTextSize.Value = palette.oTextSize;
                spinPolygonTextSize.EditValueChanged += spinPolygonTextSize_EditValueChanged;

                comboPolygonLineStyle.SelectedIndexChanged -= comboPolygonLineStyle_SelectedIndexChanged;
                // IndexOf turns the stored DashStyle into a combo index; DashStyle.DashDot gives
                // 2.
                comboPolygonLineStyle.SelectedIndex = Array.IndexOf(dashStyles, palette.oTypeLine);
                comboPolygonLineStyle.SelectedIndexChanged += comboPolygonLineStyle_SelectedIndexChanged;

                checkPolygonShowText.CheckedChanged -= checkPolygonShowText_CheckedChanged;
                checkPolygonShowText.Checked = palette.oYesNo;
                checkPolygonShowText.CheckedChanged += checkPolygonShowText_CheckedChanged;

                lookupPolygonZoom.EditValueChanged -= lookupPolygonZoom_EditValueChanged;
                lookupPolygonZoom.EditValue = palette.oZoomType;
                lookupPolygonZoom.EditValueChanged += lookupPolygonZoom_EditValueChanged;

                // Both previews are drawn once, after every control holds the new row's values.
                DrawPolygonText(palette);
                DrawPolygonLine(palette);
            }
        }

        /// <summary>
        /// Same detach, assign and reattach pattern as ShowPolygonSettings, covering the main and
        /// second lines, the text and the zoom.
        /// </summary>
        private void ShowPolylineSettings()
        {
            classPaletteVectorMaps palette = GetFocusedPalette(viewPolylines);
            if (palette == null)
            {
                groupPolylineMain.Visible = groupPolylineSecond.Visible = groupPolylineText.Visible = groupPolylineZoom.Visible = false;
            }
            else
            {
                groupPolylineMain.Visible = groupPolylineSecond.Visible = groupPolylineText.Visible = groupPolylineZoom.Visible = true;

                colorPolyline.EditValueChanged -= colorPolyline_EditValueChanged;
                colorPolyline.Color = Color.FromArgb(palette.oColor);
                colorPolyline.EditValueChanged += colorPolyline_EditValueChanged;

                colorPolylineTwo.EditValueChanged -= colorPolylineTwo_EditValueChanged;
                colorPolylineTwo.Color = Color.FromArgb(palette.oTwoColor);
                colorPolylineTwo.EditValueChanged += colorPolylineTwo_EditValueChanged;

                spinPolylineWidth.EditValueChanged -= spinPolylineWidth_EditValueChanged;
                spinPolylineWidth.Value = palette.oWidth;
                spinPolylineWidth.EditValueChanged += spinPolylineWidth_EditValueChanged;

                spinPolylineTwoWidth.EditValueChanged -= spinPolylineTwoWidth_EditValueChanged;
                spinPolylineTwoWidth.Value = palette.oTwoWidth;
                spinPolylineTwoWidth.EditValueChanged += spinPolylineTwoWidth_EditValueChanged;

                comboPolylineLineStyle.SelectedIndexChanged -= comboPolylineLineStyle_SelectedIndexChanged;
                // IndexOf returns -1 for a style not in dashStyles, which leaves the combo with no
                // selection. With the handler still attached, that -1 would reach dashStyles[-1]
                // in comboPolylineLineStyle_SelectedIndexChanged.
                comboPolylineLineStyle.SelectedIndex = Array.IndexOf(dashStyles, palette.oTypeLine);
                comboPolylineLineStyle.SelectedIndexChanged += comboPolylineLineStyle_SelectedIndexChanged;

                comboPolylineTwoLineStyle.SelectedIndexChanged -= comboPolylineTwoLineStyle_SelectedIndexChanged;
                comboPolylineTwoLineStyle.SelectedIndex = Array.IndexOf(dashStyles, palette.oTwoTypeLine);
                comboPolylineTwoLineStyle.SelectedIndexChanged += comboPolylineTwoLineStyle_SelectedIndexChanged;

                spinPolylineTextSize.EditValueChanged -= spinPolylineTextSize_EditValueChanged;
                spinPolylineTextSize.Value = palette.oTextSize;
                spinPolylineTextSize.EditValueChanged += spinPolylineTextSize_EditValueChanged;

                colorPolylineFont.EditValueChanged -= colorPolylineFont_EditValueChanged;
                colorPolylineFont.Color = Color.FromArgb(palette.oFontColor);
                colorPolylineFont.EditValueChanged += colorPolylineFont_EditValueChanged;

                checkPolylineBold.CheckedChanged -= checkPolylineBold_CheckedChanged;
                checkPolylineBold.Checked = palette.olfWeight;
                checkPolylineBold.CheckedChanged += checkPolylineBold_CheckedChanged;

                checkPolylineItalic.CheckedChanged -= checkPolylineItalic_CheckedChanged;
                checkPolylineItalic.Checked = palette.olfItalic;
                checkPolylineItalic.CheckedChanged += checkPolylineItalic_CheckedChanged;

                checkPolylineUnderline.CheckedChanged -= checkPolylineUnderline_CheckedChanged;
                checkPolylineUnderline.Checked = palette.olfUnderline;
                checkPolylineUnderline.CheckedChanged += checkPolylineUnderline_CheckedChanged;

                lookupPolylineFont.EditValueChanged -= lookupPolylineFont_EditValueChanged;
                lookupPolylineFont.EditValue = palette.olfTypeFont;
                lookupPolylineFont.EditValueChanged += lookupPolylineFont_EditValueChanged;

                checkPolylineShowText.CheckedChanged -= checkPolylineShowText_CheckedChanged;
                checkPolylineShowText.Checked = palette.oYesNo;
                checkPolylineShowText.CheckedChanged += checkPolylineShowText_CheckedChanged;

                lookupPolylineZoom.EditValueChanged -= lookupPolylineZoom_EditValueChanged;
                lookupPolylineZoom.EditValue = palette.oZoomType;
                lookupPolylineZoom.EditValueChanged += lookupPolylineZoom_EditValueChanged;

                DrawPolylineText(palette);
                DrawPolylineLines(palette);
            }
        }

        /// <summary>
        /// Points have only text and zoom settings plus the type image. The size spin and font
        /// color are detached through ValueChanged and ColorChanged because those are the events
        /// their handlers use.
        /// </summary>
        private void ShowPointSettings()
        {
            classPaletteVectorMaps palette = GetFocusedPalette(viewPoints);
            if (palette == null)
            {
                groupPointText.Visible = groupPointZoom.Visible = false;
            }
            else
            {
                groupPointText.Visible = groupPointZoom.Visible = true;

                checkPointBold.CheckedChanged -= checkPointBold_CheckedChanged;
                checkPointBold.Checked = palette.olfWeight;
                checkPointBold.CheckedChanged += checkPointBold_CheckedChanged;

                checkPointItalic.CheckedChanged -= checkPointItalic_CheckedChanged;
                checkPointItalic.Checked = palette.olfItalic;
                checkPointItalic.CheckedChanged += checkPointItalic_CheckedChanged;

                checkPointUnderline.CheckedChanged -= checkPointUnderline_CheckedChanged;
                checkPointUnderline.Checked = palette.olfUnderline;
                checkPointUnderline.CheckedChanged += checkPointUnderline_CheckedChanged;

                spinPointTextSize.ValueChanged -= spinPointTextSize_ValueChanged;
                spinPointTextSize.Value = palette.oTextSize;
                spinPointTextSize.ValueChanged += spinPointTextSize_ValueChanged;

                colorPointFont.ColorChanged -= colorPointFont_ColorChanged;
                colorPointFont.Color = Color.FromArgb(palette.oFontColor);
                colorPointFont.ColorChanged += colorPointFont_ColorChanged;

                lookupPointFont.EditValueChanged -= lookupPointFont_EditValueChanged;
                lookupPointFont.EditValue = palette.olfTypeFont;
                lookupPointFont.EditValueChanged += lookupPointFont_EditValueChanged;

                lookupPointZoom.EditValueChanged -= lookupPointZoom_EditValueChanged;
                lookupPointZoom.EditValue = palette.oZoomType;
                lookupPointZoom.EditValueChanged += lookupPointZoom_EditValueChanged;

                DrawPointText(palette);
                ShowPointImage(palette);
            }
        }

        /// <summary>
        /// Renders strExample with the palette's font into the polygon text bitmap. The Bold,
        /// Italic and Underline flags are OR-ed into one FontStyle, so bold plus underline gives
        /// Bold | Underline.
        /// </summary>
        private void DrawPolygonText(classPaletteVectorMaps palette)
        {
            polygonTextGraphics.Clear(Color.Transparent);
            FontStyle style = FontStyle.Regular;
            if (palette.olfWeight)
            {
                style |= FontStyle.Bold;
            }
            if (palette.olfItalic)
            {
                style |= FontStyle.Italic;
            }
            if (palette.olfUnderline)
            {
                style |= FontStyle.Underline;
            }
            // olfTypeFont must be a valid index into fontItems. oTextSize is the em size in
            // points, the Font constructor's default unit.
            Font font = new Font(fontItems[palette.olfTypeFont].name, palette.oTextSize, style);
            textBrush.Color = Color.FromArgb(palette.oFontColor);
            SizeF size = polygonTextGraphics.MeasureString(strExample, font);
            // The text is centered by subtracting its measured size from the picture size. For a
            // 200x50 picture and 80x20 text it is drawn at (60, 15). Larger text gets negative
            // offsets and is clipped on both sides.
            polygonTextGraphics.DrawString(strExample, font, textBrush, (picturePolygonText.Width - size.Width) / 2f, (picturePolygonText.Height - size.Height) / 2f);
            // The picture edit shows this same bitmap, which was changed in place, so the
            // invalidate is what makes the new drawing visible.
            picturePolygonText.Invalidate();
        }

        /// <summary>
        /// Draws one sample line per dash style into dashStyleImages, with a pen color chosen to
        /// contrast with the skin's window color.
        /// </summary>
        private void BuildDashStyleImages(DevExpress.LookAndFeel.UserLookAndFeel lookAndFeel)
        {
            dashStyleImages.Clear();
            System.Drawing.Size size = comboPolygonLineStyle.Size;
            // Images are 20 pixels narrower than the polygon combo and as tall as it; a 150x20
            // combo gives 130x20 images.
            int width = size.Width - 20;
            size = comboPolygonLineStyle.Size;
            int height = size.Height;
            dashStyleImages.ImageSize = new System.Drawing.Size(width, height);
            linePen.Width = 2f;
            System.Drawing.Color windowColor = DevExpress.Skins.CommonSkins.GetSkin(lookAndFeel).Colors[DevExpress.Skins.CommonColors.Window];
            // Any channel below 128 counts as dark and gets a white pen. Window color (30, 30, 30)
            // gives white; (255, 255, 240) gives black.
            if (windowColor.R < 128 || windowColor.G < 128 || windowColor.B < 128)
            {
                linePen.Color = System.Drawing.Color.White;
            }
            else
            {
                linePen.Color = System.Drawing.Color.Black;
            }
            // dashStyles[0] is Custom, so the first image is drawn right after this 6-on, 6-off
            // pattern is set.
            linePen.DashPattern = new float[2]
            {
                6f,
                6f
            };
            for (int i = 0; i < dashStyles.Length; i++)
            {
                linePen.DashStyle = dashStyles[i];
                System.Drawing.Bitmap image = new System.Drawing.Bitmap(width, height);
                System.Drawing.Graphics graphics = System.Drawing.Graphics.FromImage(image);
                graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
                // Each image gets a horizontal line inset by 5 pixels at half height; a 130x20
                // image gets a line from x=5 to x=125 at y=10.
                graphics.DrawLine(linePen, 5, image.Height / 2, image.Width - 5, image.Height / 2);
                dashStyleImages.AddImage(image);
            }
        }

        /// <summary>
        /// Same rendering as DrawPolygonText, into the polyline text bitmap and picture.
        /// </summary>
        private void DrawPolylineText(classPaletteVectorMaps palette)
        {
            polylineTextGraphics.Clear(Color.Transparent);
            FontStyle style = FontStyle.Regular;
            if (palette.olfWeight)
            {
                style |= FontStyle.Bold;
            }
            if (palette.olfItalic)
            {
                style |= FontStyle.Italic;
            }
            if (palette.olfUnderline)
            {
                style |= FontStyle.Underline;
            }
            Font font = new Font(fontItems[palette.olfTypeFont].name, palette.oTextSize, style);
            textBrush.Color = Color.FromArgb(palette.oFontColor);
            SizeF size = polylineTextGraphics.MeasureString(strExample, font);
            polylineTextGraphics.DrawString(strExample, font, textBrush, (picturePolylineText.Width - size.Width) / 2f, (picturePolylineText.Height - size.Height) / 2f);
            picturePolylineText.Invalidate();
        }

        /// <summary>
        /// Draws the main line and then the second line over the same coordinates, centered in the
        /// picture. Wherever the second line is narrower or dashed, the main line shows around or
        /// through it.
        /// </summary>
        private void DrawPolylineLines(classPaletteVectorMaps palette)
        {
            polylineLineGraphics.Clear(Color.Transparent);
            float centerX = picturePolylineLine.Width / 2f;
            float centerY = picturePolylineLine.Height / 2f;

            linePen.Color = Color.FromArgb(palette.oColor);
            linePen.Width = palette.oWidth;
            linePen.DashStyle = palette.oTypeLine;
            // The 6/6 pattern is assigned after the style, so a Custom line gets the same dashes
            // as its combo image.
            if (linePen.DashStyle == System.Drawing.Drawing2D.DashStyle.Custom)
            {
                linePen.DashPattern = new float[2]
                {
                    6f,
                    6f
                };
            }
            polylineLineGraphics.DrawLine(linePen, centerX - sampleLineLength / 2f, centerY, centerX + sampleLineLength / 2f, centerY);

            linePen.Color = Color.FromArgb(palette.oTwoColor);
            linePen.Width = palette.oTwoWidth;
            linePen.DashStyle = palette.oTwoTypeLine;
            if (linePen.DashStyle == System.Drawing.Drawing2D.DashStyle.Custom)
            {
                linePen.DashPattern = new float[2]
                {
                    6f,
                    6f
                };
            }
            polylineLineGraphics.DrawLine(linePen, centerX - sampleLineLength / 2f, centerY, centerX + sampleLineLength / 2f, centerY);
            picturePolylineLine.Invalidate();
        }

        /// <summary>
        /// Same rendering as DrawPolygonText, into the point text bitmap and picture.
        /// </summary>
        private void DrawPointText(classPaletteVectorMaps palette)
        {
            pointTextGraphics.Clear(Color.Transparent);
            FontStyle style = FontStyle.Regular;
            if (palette.olfWeight)
            {
                style |= FontStyle.Bold;
            }
            if (palette.olfItalic)
            {
                style |= FontStyle.Italic;
            }
            if (palette.olfUnderline)
            {
                style |= FontStyle.Underline;
            }
            Font font = new Font(fontItems[palette.olfTypeFont].name, palette.oTextSize, style);
            textBrush.Color = Color.FromArgb(palette.oFontColor);
            SizeF size = pointTextGraphics.MeasureString(strExample, font);
            pointTextGraphics.DrawString(strExample, font, textBrush, (picturePointText.Width - size.Width) / 2f, (picturePointText.Height - size.Height) / 2f);
            picturePointText.Invalidate();
        }

        /// <summary>
        /// Shows the type image that MergePaletteInfo copied from the info table, locking on that
        /// image object while it is assigned to the picture edit.
        /// </summary>
        private void ShowPointImage(classPaletteVectorMaps palette)
        {
            lock (palette.oImage)
            {
                picturePointImage.Image = palette.oImage;
            }
        }

        /// <summary>
        /// Returns null when no row is focused or the focused row is not a classPaletteVectorMaps,
        /// and the Show methods use that null to hide their panels.
        /// </summary>
        private classPaletteVectorMaps GetFocusedPalette(DevExpress.XtraGrid.Views.Grid.GridView view)
        {
            return view.GetFocusedRow() as classPaletteVectorMaps;
        }

        /// <summary>
        /// Serializes the whole palettes object with all three arrays and overwrites the file. Any
        /// exception from serialization or I/O gives false instead of propagating.
        /// </summary>
        private bool SavePalettes(string fileName)
        {
            bool result;
            try
            {
                byte[] data = AllPaletteVectorMaps.SerializeObject(palettes);
                System.IO.File.WriteAllBytes(fileName, data);
                result = true;
            }
            catch
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Copies settings from the file into the existing palette objects, so the descriptive
        /// fields set by MergePaletteInfo stay. Any failure in reading, deserializing or copying
        /// returns false, leaving whatever was copied before the failure.
        /// </summary>
        private bool LoadPalettes(string fileName)
        {
            try
            {
                AllPaletteVectorMaps loaded = AllPaletteVectorMaps.DeserializeObject(System.IO.File.ReadAllBytes(fileName));
                CopyPaletteSettings(palettes.paletteVMPolygone, loaded.paletteVMPolygone);
                CopyPaletteSettings(palettes.paletteVMPolyline, loaded.paletteVMPolyline);
                CopyPaletteSettings(palettes.paletteVMPointers, loaded.paletteVMPointers);
                // Setting null and then the same arrays forces each grid to rebind and reread
                // values that changed inside the objects; reassigning the same reference alone may
                // not refresh the grid.
                gridPolygons.DataSource = null;
                gridPolylines.DataSource = null;
                gridPoints.DataSource = null;
                gridPolygons.DataSource = palettes.paletteVMPolygone;
                gridPolylines.DataSource = palettes.paletteVMPolyline;
                gridPoints.DataSource = palettes.paletteVMPointers;
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Copies the editable settings by position when both arrays have the same length and
        /// matching type codes. Otherwise it falls back to matching by type and returns false;
        /// descriptive fields are never copied.
        /// </summary>
        private bool CopyPaletteSettings(classPaletteVectorMaps[] targets, classPaletteVectorMaps[] sources)
        {
            if (targets.Length != sources.Length)
            {
                CopyPaletteSettingsByType(targets, sources);
                return false;
            }
            for (int i = 0; i < targets.Length; i++)
            {
                classPaletteVectorMaps target = targets[i];
                classPaletteVectorMaps source = sources[i];
                // A mismatch partway through falls back to type matching. Items already copied by
                // position had matching types, so the by-type pass gives them the same values
                // again.
                if (target.oTypeInt != source.oTypeInt)
                {
                    CopyPaletteSettingsByType(targets, sources);
                    return false;
                }
                target.oColor = source.oColor;
                target.oTwoColor = source.oTwoColor;
                target.oWidth = source.oWidth;
                target.oTwoWidth = source.oTwoWidth;
                target.oFontColor = source.oFontColor;
                target.oLayerPriority = source.oLayerPriority;
                target.olfWeight = source.olfWeight;
                target.olfItalic = source.olfItalic;
                target.olfUnderline = source.olfUnderline;
                target.olfTypeFont = source.olfTypeFont;
                target.oTextSize = source.oTextSize;
                target.oTypeLine = source.oTypeLine;
                target.oTwoTypeLine = source.oTwoTypeLine;
                target.oYesNo = source.oYesNo;
                target.oZoomType = source.oZoomType;
                target.oVisibly = source.oVisibly;
            }
            return true;
        }

        /// <summary>
        /// For each target, copies from the first source with the same oTypeInt. With targets [1,
        /// 2, 3] and sources [1, 3], target 2 keeps its values. A duplicate source type after the
        /// first is ignored. Always returns true.
        /// </summary>
        private bool CopyPaletteSettingsByType(classPaletteVectorMaps[] targets, classPaletteVectorMaps[] sources)
        {
            for (int i = 0; i < targets.Length; i++)
            {
                classPaletteVectorMaps target = targets[i];
                for (int j = 0; j < sources.Length; j++)
                {
                    classPaletteVectorMaps source = sources[j];
                    if (target.oTypeInt != source.oTypeInt)
                    {
                        continue;
                    }
                    target.oColor = source.oColor;
                    target.oTwoColor = source.oTwoColor;
                    target.oWidth = source.oWidth;
                    target.oTwoWidth = source.oTwoWidth;
                    target.oFontColor = source.oFontColor;
                    target.oLayerPriority = source.oLayerPriority;
                    target.olfWeight = source.olfWeight;
                    target.olfItalic = source.olfItalic;
                    target.olfUnderline = source.olfUnderline;
                    target.olfTypeFont = source.olfTypeFont;
                    target.oTextSize = source.oTextSize;
                    target.oTypeLine = source.oTypeLine;
                    target.oTwoTypeLine = source.oTwoTypeLine;
                    target.oYesNo = source.oYesNo;
                    target.oZoomType = source.oZoomType;
                    target.oVisibly = source.oVisibly;
                    break;
                }
            }
            return true;
        }

        private void OnLoadSettings(object sender, ControlSettingsEventArgs e)
        {
            // Both casts expect the shell to be an IAutoGRAPHShell. The language and folder read
            // here shape what OnControlLoad shows.
            currentLanguage = ((IAutoGRAPHShell)e.ShellProvider).TwoLetterLang;
            openFileDialog.InitialDirectory = saveFileDialog.InitialDirectory = ((IAutoGRAPHShell)e.ShellProvider).ShellFolder;
            setModuleCommon settings = e.SettingsObject as setModuleCommon;
            if (settings != null)
            {
                // A new setModuleCommon is built from the shell's object instead of keeping its
                // reference; only OnControlLoad reads it afterwards.
                moduleSettings = new setModuleCommon(settings);
            }
        }

        /// <summary>
        /// Writes the current palettes, serialized, into the shell's settings object and then
        /// passes each static info array together with its edited palette to
        /// VectorMapControl.PaletteItemsMatch. If SettingsObject is not a setModuleCommon, nothing
        /// is written.
        /// </summary>
        private void OnSaveSettings(object sender, ControlSettingsEventArgs e)
        {
            setModuleCommon settings = e.SettingsObject as setModuleCommon;
            if (settings != null)
            {
                settings.paletteVectorMaps = AllPaletteVectorMaps.SerializeObject(palettes);
                VectorMapControl.PaletteItemsMatch(PaletteInfoArray.PolygonePalItems, palettes.paletteVMPolygone);
                VectorMapControl.PaletteItemsMatch(PaletteInfoArray.PolylinePalItems, palettes.paletteVMPolyline);
                VectorMapControl.PaletteItemsMatch(PaletteInfoArray.PointPalItems, palettes.paletteVMPointers);
            }
        }

        /// <summary>
        /// Disposes the designer container when disposing, then lets the base control release the
        /// rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
