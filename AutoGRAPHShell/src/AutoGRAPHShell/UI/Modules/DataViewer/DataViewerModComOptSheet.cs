/*
 * Presents seven component colors, a line thickness and a take-colors-from-plot flag as one option
 * sheet. The thickness and flag are bound through bs, while the grid groups colorItems by their
 * Value column. The designer's settings handlers copy each row's color to and from the settings
 * object's colors array by position.
 */
using System;
using System.Windows.Forms;
using AGInterfaces;
using AGInterfaces.UI;
using System.ComponentModel;
using AutoGRAPHShell.Modules.DataViewer;
using Translations = AutoGRAPHShell_x86.Forms.Translations;

namespace AutoGRAPHShell.UI.Modules.DataViewer
{
	public partial class DataViewerModComOptSheet : ModuleControl, IWebLookups
	{
		IContainer components;
		private DevExpress.XtraGrid.GridControl gridControlColors;
		private DevExpress.XtraGrid.Views.Grid.GridView gridViewColors;
		private DevExpress.XtraGrid.Columns.GridColumn colColorValue;
		private DevExpress.XtraGrid.Columns.GridColumn colColorCaption;
		private DevExpress.XtraGrid.Columns.GridColumn colColor;
		private DevExpress.XtraEditors.Repository.RepositoryItemColorEdit rIColorEditColor;

		/// <summary>
		/// Keep this order: the settings handlers pair colorItems[i] with settings.colors[i] by
		/// index, so moving or inserting an entry changes which stored color a row edits.
		/// </summary>
		[Translatable]
		public ColorItem[] colorItems =
		{
			new ColorItem(Translations.DataViewerModComColorAdvisory, Translations.DataViewerModComAx, ModComSettings.ColorType.AdvisoryAxis),
			new ColorItem(Translations.DataViewerModComColorAdvisory, Translations.DataViewerModComPattern, ModComSettings.ColorType.AdvisoryPattern),
			new ColorItem(Translations.DataViewerModComColorAdvisory, Translations.DataViewerModComBackground, ModComSettings.ColorType.AdvisoryBackground),
			new ColorItem(Translations.DataViewerModComColorRegular, Translations.DataViewerModComPattern, ModComSettings.ColorType.RegularPattern),
			new ColorItem(Translations.DataViewerModComColorRegular, Translations.DataViewerModComFg, ModComSettings.ColorType.RegularForeground),
			new ColorItem(Translations.DataViewerModComColorOk, Translations.DataViewerModComPattern, ModComSettings.ColorType.OkPattern),
			new ColorItem(Translations.DataViewerModComColorOk, Translations.DataViewerModComFg, ModComSettings.ColorType.OkForeground),
		};
		private System.Windows.Forms.TableLayoutPanel tablePanelControls;
		private DevExpress.XtraEditors.TextEdit textEditLineWidth;
		private DevExpress.XtraEditors.LabelControl labelControlThickness;
		private DevExpress.XtraEditors.CheckEdit checkEditColorsFromPlot;

		public DataViewerModComOptSheet()
		{
			InitializeComponent();
		}

		private void OnDataViewerModComOptSheet_Load(System.Object sender, EventArgs e)
		{
			// The grid edits these array elements directly, so a color chosen in the grid is
			// already in colorItems when the settings handler reads it.
			gridControlColors.DataSource = colorItems;
		}
	}
}
