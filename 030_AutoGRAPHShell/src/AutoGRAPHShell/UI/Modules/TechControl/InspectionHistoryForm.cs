/*
 * Shows one device's inspection history in a read-only grid where rows are picked by checkbox,
 * lets the user delete the checked records, and exports or prints the grid. FillInspectionHistory
 * turns the records from tc into a DataTable with a hidden Id column, and each Id keys
 * inspectionHistoryRows back to its source InspectionHistory. Deletion maps the checked grid rows
 * through that Id to the objects passed to tc.DeleteInspections. Export wraps the grid in a
 * PrintingSystem and keeps page settings in AppStartup.SerializedPageSettings between exports.
 */
using AGInterfaces;
using AutoGRAPHShell.Modules.TechControl;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraLayout;
using DevExpress.XtraPrinting;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace AutoGRAPHShell.UI.Modules.TechControl
{
	public partial class InspectionHistoryForm : XtraForm
	{
		/// <summary>
		/// Fixed, untranslated name of the integer key column, so lookups by it do not depend on
		/// the interface language.
		/// </summary>
		private const string IdColumn = "Id";

		private const string DateTimeColumn = "DateTime";

		private readonly AutoGRAPHShell.Modules.TechControl.TechControl tc;

		private readonly Guid device;

		/// <summary>
		/// Parameter descriptions matched by alias against mileage names; when null, no parameter
		/// columns are built at all.
		/// </summary>
		private readonly DevPrmInfo[] devPrmInfos;

		/// <summary>
		/// Zone the UTC inspection dates are converted into for display.
		/// </summary>
		private readonly TimeZoneInfo timeZone;

		/// <summary>
		/// Printed in the page header, but only when device is not Guid.Empty.
		/// </summary>
		private readonly string deviceInfo;

		private readonly IAutoGRAPHShell shell;

		private IContainer components;

		private GridControl gridControl1;

		private GridView gridView1;

		private LayoutControl layoutControl1;

		private LayoutControlGroup layoutControlGroup1;

		private LayoutControlItem layoutControlItem1;

		private SimpleButton deleteButton;

		private LayoutControlItem layoutControlItem2;

		private EmptySpaceItem emptySpaceItem1;

		private PopupMenu popupMenu1;

		private BarSubItem barSubItem1;

		private BarButtonItem barButtonItem1;

		private BarButtonItem barButtonItem2;

		private BarButtonItem barButtonItem3;

		private BarButtonItem barButtonItem4;

		private BarButtonItem barButtonItem5;

		private BarButtonItem barButtonItem6;

		private BarButtonItem barButtonItem7;

		private BarButtonItem barButtonItem8;

		private BarButtonItem barButtonItem9;

		private BarManager barManager1;

		private BarDockControl barDockControlTop;

		private BarDockControl barDockControlBottom;

		private BarDockControl barDockControlLeft;

		private BarDockControl barDockControlRight;

		private readonly Type integerType = typeof(int);

		private readonly Type stringType = typeof(string);

		/// <summary>
		/// Grid data source; its columns are created in FillInspectionHistory and named with the
		/// translatable captions, so those strings also act as column names.
		/// </summary>
		private readonly DataTable inspectionHistoryTable = new DataTable();

		/// <summary>
		/// Maps the Id column value to its source record; keys run 0..n-1 in the order tc returned
		/// the records.
		/// </summary>
		private readonly Dictionary<int, InspectionHistory> inspectionHistoryRows = new Dictionary<int, InspectionHistory>();

		/// <summary>
		/// One shared word-wrapping, read-only editor for the multi-line Objects and Description
		/// cells; with RowAutoHeight the rows grow to fit the text.
		/// </summary>
		private readonly RepositoryItemMemoEdit memoEditRepository = new RepositoryItemMemoEdit
		{
			ReadOnly = true,
			AutoHeight = true,
			WordWrap = true
		};

		/// <summary>
		/// Asks the shell again on every access rather than caching the result.
		/// </summary>
		private IDataViewerFormatters DataViewerFormatters
		{
			get
			{
				return shell.GetFormatters();
			}
		}

		[Translatable]
		public string NoItemsStr = "Нет данных для отображения";

		[Translatable]
		public string DeleteText = "Выбранные записи будут удалены безвозвратно. Вы уверены?";

		/// <summary>
		/// DateStr, NameStr, ObjectsStr and DescriptionStr are column names and are also compared
		/// with FieldName in the draw and edit handlers, so changing one after the table is built
		/// breaks those matches.
		/// </summary>
		[Translatable]
		public string DateStr = "Дата";

		[Translatable]
		public string NameStr = "Название";

		[Translatable]
		public string ObjectsStr = "Объекты";

		[Translatable]
		public string DescriptionStr = "Описание";

		[Translatable]
		public string TechControlStr = "Технологический контроль";

		[Translatable]
		public string PageStr = "Страница";

		[Translatable]
		public string OfStr = "из";

		[Obsolete("Use constructor with parameters", true)]
		public InspectionHistoryForm()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Designer components are created before the fields are stored; the popup handler is
		/// attached here, so any right-click popup from the grid opens the export and print menu.
		/// </summary>
		public InspectionHistoryForm(IAutoGRAPHShell shellProvider, AutoGRAPHShell.Modules.TechControl.TechControl tc, Guid device, DevPrmInfo[] devPrmInfos, TimeZoneInfo timeZone, string deviceInfo)
		{
			InitializeComponent();
			InitializeForm();
			this.tc = tc;
			this.device = device;
			this.devPrmInfos = devPrmInfos;
			this.timeZone = timeZone;
			this.deviceInfo = deviceInfo;
			shell = shellProvider;
			gridView1.PopupMenuShowing += gridView1_PopupMenuShowing;
		}

		/// <summary>
		/// Runs on form Load: binds the table, pins whatever column is first visible at that moment
		/// to the left at a fixed 30-pixel width, then refreshes the data.
		/// </summary>
		private void gridView1_Load(object sender, EventArgs e)
		{
			gridControl1.DataSource = inspectionHistoryTable;
			GridColumn gridColumn = gridView1.VisibleColumns.FirstOrDefault();
			if (gridColumn != null)
			{
				gridColumn.Fixed = FixedStyle.Left;
				gridColumn.Width = 30;
				gridColumn.OptionsColumn.AllowSize = false;
				gridColumn.OptionsColumn.FixedWidth = true;
			}
			RefreshInspectionHistory();
		}

		private void FillInspectionHistory()
		{
			InspectionHistory[] inspectionsHistory = tc.GetInspectionsHistory(device);
			// With no records no columns are added, so the table stays empty and the grid draws
			// NoItemsStr.
			if (inspectionsHistory.Length == 0)
			{
				return;
			}
			inspectionHistoryTable.Columns.Add(IdColumn, integerType).ColumnMapping = MappingType.Hidden;
			inspectionHistoryTable.Columns.Add(DateStr, stringType);
			inspectionHistoryTable.Columns.Add(NameStr, stringType);
			inspectionHistoryTable.Columns.Add(ObjectsStr, stringType);
			inspectionHistoryTable.Columns.Add(DescriptionStr, stringType);
			// num is both the row's Id and its dictionary key; for example, the third record gets
			// Id 2.
			int num = 0;
			for (int i = 0; i < inspectionsHistory.Length; i++)
			{
				InspectionHistory inspectionHistory = inspectionsHistory[i];
				DataRow dataRow = inspectionHistoryTable.NewRow();
				dataRow[IdColumn] = num;
				dataRow[NameStr] = inspectionHistory.Name;
				// Stored as formatted text after converting from UTC to timeZone, not as a
				// DateTime value.
				dataRow[DateStr] = TimeZoneInfo.ConvertTimeFromUtc(inspectionHistory.Date, timeZone).ToString(UiStrings.DateFormat);
				// Joins objects with a comma and a line break, e.g. ["A","B"] becomes "A," +
				// newline + "B"; a null or empty list leaves the cell null.
				dataRow[ObjectsStr] = ((inspectionHistory.Objects != null) ? (inspectionHistory.Objects.Any() ? inspectionHistory.Objects.Aggregate((string current, string next) => current + "," + Environment.NewLine + next) : null) : null);
				dataRow[DescriptionStr] = inspectionHistory.Comment;
				if (devPrmInfos != null)
				{
					// Entries with blank names or no matching alias are skipped. A column is
					// created the first time a name appears in any record, so earlier rows without
					// that parameter keep DBNull there.
					foreach (PrmMileage prmMileage in inspectionHistory.PrmMileages)
					{
						if (string.IsNullOrWhiteSpace(prmMileage.Name))
						{
							continue;
						}
						DevPrmInfo devPrmInfo = devPrmInfos.FirstOrDefault((DevPrmInfo info) => info.alias == prmMileage.Name);
						if (devPrmInfo == null)
						{
							continue;
						}
						if (!inspectionHistoryTable.Columns.Contains(prmMileage.Name))
						{
							DataColumn dataColumn = inspectionHistoryTable.Columns.Add(prmMileage.Name, stringType);
							string caption = devPrmInfo.caption;
							if (!string.IsNullOrWhiteSpace(devPrmInfo.unit))
							{
								caption = caption + " (" + devPrmInfo.unit;
							}
							dataColumn.Caption = caption;
						}
						// Formatted by the shell's formatters using the parameter's own format
						// string.
						dataRow[prmMileage.Name] = DataViewerFormatters.ToCustomString(prmMileage.Value, devPrmInfo.format);
					}
				}
				inspectionHistoryTable.Rows.Add(dataRow);
				inspectionHistoryRows[num] = inspectionHistory;
				num++;
			}
		}

		/// <summary>
		/// Asks for confirmation first, then collects the records behind all checked rows, deletes
		/// them in one call and reloads the list.
		/// </summary>
		private void DeleteSelectedInspections(object sender, EventArgs e)
		{
			if (XtraMessageBox.Show(this, DeleteText, Text, MessageBoxButtons.YesNo) != DialogResult.Yes)
			{
				return;
			}
			// A DataTable bound to the grid is exposed as a DataView; if the source is anything
			// else, nothing is deleted.
			DataView dataView = gridView1.DataSource as DataView;
			if (dataView == null)
			{
				return;
			}
			List<InspectionHistory> list = new List<InspectionHistory>(gridView1.SelectedRowsCount);
			int[] selectedRows = gridView1.GetSelectedRows();
			for (int num = 0; num < selectedRows.Length; num++)
			{
				// Converts the visible row handle to the data source index, so the correct table
				// row is found even when the view order differs from the table order.
				int dataSourceRowIndex = gridView1.GetDataSourceRowIndex(selectedRows[num]);
				DataRow dataRow = dataView.Table.Rows[dataSourceRowIndex];
				// Leaves without deleting anything, including rows already collected.
				if (dataRow == null)
				{
					return;
				}
				list.Add(inspectionHistoryRows[(int)dataRow[IdColumn]]);
			}
			tc.DeleteInspections(device, list.ToArray());
			RefreshInspectionHistory();
		}

		private void gridView1_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			GridView gridView = (GridView)sender;
			// Delete is enabled only while at least one row is checked.
			deleteButton.Enabled = (gridView.SelectedRowsCount > 0);
		}

		private void gridView1_ShowingEditor(object sender, CancelEventArgs e)
		{
			// Cancels every editor, so cells never enter edit mode, on top of the view's ReadOnly
			// option.
			e.Cancel = true;
		}

		private void gridView1_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
		{
			string fieldName = e.Column.FieldName;
			// The three text columns keep the default alignment; dates, the key column and
			// parameter values are right-aligned.
			if (fieldName == NameStr || fieldName == ObjectsStr || fieldName == DescriptionStr)
			{
				return;
			}
			e.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
		}

		private void gridView1_CustomDrawEmptyForeground(object sender, CustomDrawEventArgs e)
		{
			// The message is drawn only when the view has no rows.
			if (((GridView)sender).RowCount != 0)
			{
				return;
			}
			StringFormat stringFormat = new StringFormat();
			stringFormat.Alignment = stringFormat.LineAlignment = StringAlignment.Center;
			Rectangle bounds = e.Bounds;
			e.Graphics.DrawString(NoItemsStr, e.Appearance.Font, SystemBrushes.ControlDark, new RectangleF(bounds.X, bounds.Y, bounds.Width, bounds.Height), stringFormat);
		}

		private void gridView1_CustomRowCellEdit(object sender, CustomRowCellEditEventArgs e)
		{
			if (e.Column.FieldName != ObjectsStr && e.Column.FieldName != DescriptionStr)
			{
				return;
			}
			e.RepositoryItem = memoEditRepository;
		}

		private void gridView1_PopupMenuShowing(object sender, PopupMenuShowingEventArgs e)
		{
			// Shown at the click point converted to screen coordinates, for every kind of popup
			// the view raises.
			popupMenu1.ShowPopup(gridView1.GridControl.PointToScreen(e.Point));
		}

		/// <summary>
		/// Fallback page setup: A4 landscape, margins in hundredths of an inch, 5 left and right,
		/// 70 top for the header and 40 bottom for the footer.
		/// </summary>
		private static void CustomizePrintableComponentLink(LinkBase printableComponentLink1)
		{
			printableComponentLink1.PaperKind = PaperKind.A4;
			printableComponentLink1.Landscape = true;
			printableComponentLink1.Margins = new Margins(5, 5, 70, 40);
		}

		private void PrintableComponentLink1_CreateMarginalHeaderArea(object sender, CreateAreaEventArgs e)
		{
			if (device != Guid.Empty)
			{
				// Fills the shared header template with the module title, the current local time
				// and the device description.
				string text = string.Format(GlobalVoc.PrintableComponentLinkExtenders_SetMarginalHeaderArea_text0, TechControlStr, DateTime.Now, deviceInfo);
				PrintableComponentLink printableComponentLink = sender as PrintableComponentLink;
				if (printableComponentLink != null)
				{
					printableComponentLink.SetMarginalHeaderArea(e, text, null);
				}
			}
		}

		private void PrintableComponentLink1_CreateMarginalFooterArea(object sender, CreateAreaEventArgs e)
		{
			PrintableComponentLink printableComponentLink = sender as PrintableComponentLink;
			if (printableComponentLink != null)
			{
				// [#Page] and [#Pages] are placeholders that the printing system replaces with the
				// page number and page count.
				printableComponentLink.SetMarginalFooterArea(e, PageStr + " [#Page] " + OfStr + " [#Pages]");
			}
		}

		private void btn_print_Click(object sender, ItemClickEventArgs e)
		{
			ExportPrintableComponentLinkTo(Extension.Print);
		}

		private void btn_printPdf_Click(object sender, ItemClickEventArgs e)
		{
			ExportPrintableComponentLinkTo(Extension.Pdf);
		}

		private void btn_printHtml_Click(object sender, ItemClickEventArgs e)
		{
			ExportPrintableComponentLinkTo(Extension.Html);
		}

		private void btn_printRtf_Click(object sender, ItemClickEventArgs e)
		{
			ExportPrintableComponentLinkTo(Extension.Rtf);
		}

		private void btn_printExcel_Click(object sender, ItemClickEventArgs e)
		{
			ExportPrintableComponentLinkTo(Extension.Xls);
		}

		private void btn_printMht_Click(object sender, ItemClickEventArgs e)
		{
			ExportPrintableComponentLinkTo(Extension.Mht);
		}

		private void btn_printCsv_Click(object sender, ItemClickEventArgs e)
		{
			ExportPrintableComponentLinkTo(Extension.Csv);
		}

		private void btn_printIMage_Click(object sender, ItemClickEventArgs e)
		{
			ExportPrintableComponentLinkTo(Extension.Image);
		}

		/// <summary>
		/// Builds a fresh printing document from the grid on each call, applies the saved or
		/// default page setup, exports or prints in the given format, then stores the page settings
		/// for the next export.
		/// </summary>
		private void ExportPrintableComponentLinkTo(Extension extension)
		{
			foreach (GridColumn column in gridView1.Columns)
			{
				if (gridView1.VisibleColumns.Contains(column))
				{
					column.UnboundType = UnboundColumnType.Object;
				}
			}
			PrintingSystem printingSystem = new PrintingSystem();
			// Scales the grid so its full width fits on one page.
			printingSystem.Document.AutoFitToPagesWidth = 1;
			PrintableComponentLink printableComponentLink = new PrintableComponentLink(printingSystem);
			printableComponentLink.Component = gridControl1;
			// Saved settings take priority; if restoring them throws, the fixed defaults are
			// applied to the link instead.
			if (AppStartup.SerializedPageSettings != null)
			{
				try
				{
					MemoryStream memoryStream = new MemoryStream(AppStartup.SerializedPageSettings);
					try
					{
						printingSystem.PageSettings.RestoreFromStream(memoryStream);
					}
					finally
					{
						if (memoryStream != null)
						{
							((IDisposable)memoryStream).Dispose();
						}
					}
				}
				catch
				{
					CustomizePrintableComponentLink(printableComponentLink);
				}
			}
			else
			{
				CustomizePrintableComponentLink(printableComponentLink);
			}
			printableComponentLink.CreateMarginalHeaderArea += PrintableComponentLink1_CreateMarginalHeaderArea;
			printableComponentLink.CreateMarginalFooterArea += PrintableComponentLink1_CreateMarginalFooterArea;
			// The header and footer handlers must be attached before CreateDocument, or the pages
			// are built without them.
			printableComponentLink.CreateDocument();
			try
			{
				// The target file name comes from a template filled with the temp folder and the
				// current time.
				string fileName = string.Format(GlobalVoc.ExportPrintableComponentLinkTo_fileName, Path.GetTempPath(), DateTime.Now);
				printableComponentLink.Export(extension, fileName, this);
				MemoryStream memoryStream2 = new MemoryStream();
				try
				{
					// Saved only after Export returns, so settings from a failed export are not
					// stored.
					printingSystem.PageSettings.SaveToStream(memoryStream2);
					AppStartup.SerializedPageSettings = memoryStream2.ToArray();
				}
				finally
				{
					if (memoryStream2 != null)
					{
						((IDisposable)memoryStream2).Dispose();
					}
				}
			}
			catch (Exception)
			{
			}
		}

		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer layout: multi-select uses checkboxes, column headers and the indicator are
		/// hidden, Delete starts disabled, and the popup menu holds an Export submenu and a Print
		/// item, with the Text export item never shown.
		/// </summary>
		private void InitializeComponent()
		{
			components = new Container();
			gridControl1 = new GridControl();
			gridView1 = new GridView();
			layoutControl1 = new LayoutControl();
			deleteButton = new SimpleButton();
			layoutControlGroup1 = new LayoutControlGroup();
			layoutControlItem1 = new LayoutControlItem();
			layoutControlItem2 = new LayoutControlItem();
			emptySpaceItem1 = new EmptySpaceItem();
			popupMenu1 = new PopupMenu(components);
			barSubItem1 = new BarSubItem();
			barButtonItem1 = new BarButtonItem();
			barButtonItem2 = new BarButtonItem();
			barButtonItem3 = new BarButtonItem();
			barButtonItem4 = new BarButtonItem();
			barButtonItem5 = new BarButtonItem();
			barButtonItem6 = new BarButtonItem();
			barButtonItem7 = new BarButtonItem();
			barButtonItem8 = new BarButtonItem();
			barButtonItem9 = new BarButtonItem();
			barManager1 = new BarManager(components);
			barDockControlTop = new BarDockControl();
			barDockControlBottom = new BarDockControl();
			barDockControlLeft = new BarDockControl();
			barDockControlRight = new BarDockControl();
			((ISupportInitialize)gridControl1).BeginInit();
			((ISupportInitialize)gridView1).BeginInit();
			((ISupportInitialize)layoutControl1).BeginInit();
			layoutControl1.SuspendLayout();
			((ISupportInitialize)layoutControlGroup1).BeginInit();
			((ISupportInitialize)layoutControlItem1).BeginInit();
			((ISupportInitialize)layoutControlItem2).BeginInit();
			((ISupportInitialize)emptySpaceItem1).BeginInit();
			((ISupportInitialize)popupMenu1).BeginInit();
			((ISupportInitialize)barManager1).BeginInit();
			SuspendLayout();
			gridControl1.Location = new Point(2, 2);
			gridControl1.MainView = gridView1;
			gridControl1.Name = "gridControl1";
			gridControl1.Size = new Size(716, 269);
			gridControl1.TabIndex = 0;
			gridControl1.ViewCollection.AddRange(new BaseView[] { gridView1 });
			gridView1.Appearance.HeaderPanel.Options.UseTextOptions = true;
			gridView1.Appearance.HeaderPanel.TextOptions.HAlignment = HorzAlignment.Center;
			gridView1.FocusRectStyle = DrawFocusRectStyle.None;
			gridView1.GridControl = gridControl1;
			gridView1.Name = "gridView1";
			gridView1.OptionsBehavior.ReadOnly = true;
			gridView1.OptionsCustomization.AllowColumnMoving = false;
			gridView1.OptionsCustomization.AllowColumnResizing = false;
			gridView1.OptionsCustomization.AllowQuickHideColumns = false;
			gridView1.OptionsSelection.EnableAppearanceFocusedCell = false;
			gridView1.OptionsSelection.MultiSelect = true;
			gridView1.OptionsSelection.MultiSelectMode = GridMultiSelectMode.CheckBoxRowSelect;
			gridView1.OptionsView.RowAutoHeight = true;
			gridView1.OptionsView.ShowColumnHeaders = false;
			gridView1.OptionsView.ShowGroupPanel = false;
			gridView1.OptionsView.ShowIndicator = false;
			gridView1.CustomDrawCell += gridView1_CustomDrawCell;
			gridView1.CustomRowCellEdit += gridView1_CustomRowCellEdit;
			gridView1.SelectionChanged += gridView1_SelectionChanged;
			gridView1.CustomDrawEmptyForeground += gridView1_CustomDrawEmptyForeground;
			gridView1.ShowingEditor += gridView1_ShowingEditor;
			layoutControl1.AllowCustomization = false;
			layoutControl1.Controls.Add(deleteButton);
			layoutControl1.Controls.Add(gridControl1);
			layoutControl1.Dock = DockStyle.Fill;
			layoutControl1.Location = new Point(0, 0);
			layoutControl1.Name = "layoutControl1";
			layoutControl1.Root = layoutControlGroup1;
			layoutControl1.Size = new Size(720, 299);
			layoutControl1.TabIndex = 1;
			deleteButton.Enabled = false;
			deleteButton.Location = new Point(620, 275);
			deleteButton.Name = "deleteButton";
			deleteButton.Size = new Size(98, 22);
			deleteButton.StyleController = layoutControl1;
			deleteButton.TabIndex = 4;
			deleteButton.Text = "Удалить";
			deleteButton.Click += DeleteSelectedInspections;
			layoutControlGroup1.EnableIndentsWithoutBorders = DefaultBoolean.True;
			layoutControlGroup1.GroupBordersVisible = false;
			layoutControlGroup1.Items.AddRange(new BaseLayoutItem[] { layoutControlItem1, layoutControlItem2, emptySpaceItem1 });
			layoutControlGroup1.Location = new Point(0, 0);
			layoutControlGroup1.Name = "layoutControlGroup1";
			layoutControlGroup1.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
			layoutControlGroup1.Size = new Size(720, 299);
			layoutControlGroup1.TextVisible = false;
			layoutControlItem1.Control = gridControl1;
			layoutControlItem1.Location = new Point(0, 0);
			layoutControlItem1.Name = "layoutControlItem1";
			layoutControlItem1.Size = new Size(720, 273);
			layoutControlItem1.TextSize = new Size(0, 0);
			layoutControlItem1.TextVisible = false;
			layoutControlItem2.Control = deleteButton;
			layoutControlItem2.Location = new Point(618, 273);
			layoutControlItem2.MaxSize = new Size(102, 26);
			layoutControlItem2.MinSize = new Size(102, 26);
			layoutControlItem2.Name = "layoutControlItem2";
			layoutControlItem2.Size = new Size(102, 26);
			layoutControlItem2.SizeConstraintsType = SizeConstraintsType.Custom;
			layoutControlItem2.TextSize = new Size(0, 0);
			layoutControlItem2.TextVisible = false;
			emptySpaceItem1.AllowHotTrack = false;
			emptySpaceItem1.Location = new Point(0, 273);
			emptySpaceItem1.Name = "emptySpaceItem1";
			emptySpaceItem1.Size = new Size(618, 26);
			emptySpaceItem1.TextSize = new Size(0, 0);
			popupMenu1.LinksPersistInfo.AddRange(new LinkPersistInfo[]
			{
				new LinkPersistInfo(barSubItem1),
				new LinkPersistInfo(barButtonItem9)
			});
			popupMenu1.Manager = barManager1;
			popupMenu1.Name = "popupMenu1";
			barSubItem1.Caption = "Экспорт";
			barSubItem1.Id = 33;
			barSubItem1.LinksPersistInfo.AddRange(new LinkPersistInfo[]
			{
				new LinkPersistInfo(barButtonItem1),
				new LinkPersistInfo(barButtonItem2),
				new LinkPersistInfo(barButtonItem3),
				new LinkPersistInfo(barButtonItem4),
				new LinkPersistInfo(barButtonItem5),
				new LinkPersistInfo(barButtonItem6),
				new LinkPersistInfo(barButtonItem7),
				new LinkPersistInfo(barButtonItem8)
			});
			barSubItem1.Name = "barSubItem1";
			barButtonItem1.Caption = "PDF";
			barButtonItem1.Id = 35;
			barButtonItem1.Name = "barButtonItem1";
			barButtonItem2.Caption = "HTML";
			barButtonItem2.Id = 36;
			barButtonItem2.Name = "barButtonItem2";
			barButtonItem3.Caption = "RTF";
			barButtonItem3.Id = 37;
			barButtonItem3.Name = "barButtonItem3";
			barButtonItem4.Caption = "Excel";
			barButtonItem4.Id = 38;
			barButtonItem4.Name = "barButtonItem4";
			barButtonItem5.Caption = "MHT";
			barButtonItem5.Id = 39;
			barButtonItem5.Name = "barButtonItem5";
			barButtonItem6.Caption = "CSV";
			barButtonItem6.Id = 40;
			barButtonItem6.Name = "barButtonItem6";
			barButtonItem7.Caption = "Изображение";
			barButtonItem7.Id = 41;
			barButtonItem7.Name = "barButtonItem7";
			barButtonItem8.Caption = "Текст";
			barButtonItem8.Id = 42;
			barButtonItem8.Name = "barButtonItem8";
			barButtonItem8.Visibility = BarItemVisibility.Never;
			barButtonItem9.Caption = "Печать";
			barButtonItem9.Id = 25;
			barButtonItem9.Name = "barButtonItem9";
			barManager1.AllowShowToolbarsPopup = false;
			barManager1.DockControls.Add(barDockControlTop);
			barManager1.DockControls.Add(barDockControlBottom);
			barManager1.DockControls.Add(barDockControlLeft);
			barManager1.DockControls.Add(barDockControlRight);
			barManager1.Form = this;
			barManager1.Items.AddRange(new BarItem[]
			{
				barButtonItem9,
				barSubItem1,
				barButtonItem1,
				barButtonItem2,
				barButtonItem3,
				barButtonItem4,
				barButtonItem5,
				barButtonItem6,
				barButtonItem7,
				barButtonItem8
			});
			barManager1.MaxItemId = 51;
			barDockControlTop.CausesValidation = false;
			barDockControlTop.Dock = DockStyle.Top;
			barDockControlTop.Location = new Point(0, 0);
			barDockControlTop.Manager = barManager1;
			barDockControlTop.Size = new Size(720, 0);
			barDockControlBottom.CausesValidation = false;
			barDockControlBottom.Dock = DockStyle.Bottom;
			barDockControlBottom.Location = new Point(0, 299);
			barDockControlBottom.Manager = barManager1;
			barDockControlBottom.Size = new Size(720, 0);
			barDockControlLeft.CausesValidation = false;
			barDockControlLeft.Dock = DockStyle.Left;
			barDockControlLeft.Location = new Point(0, 0);
			barDockControlLeft.Manager = barManager1;
			barDockControlLeft.Size = new Size(0, 299);
			barDockControlRight.CausesValidation = false;
			barDockControlRight.Dock = DockStyle.Right;
			barDockControlRight.Location = new Point(720, 0);
			barDockControlRight.Manager = barManager1;
			barDockControlRight.Size = new Size(0, 299);
			AutoScaleDimensions = new SizeF(6f, 13f);
			AutoScaleMode = AutoScaleMode.Font;
			ClientSize = new Size(720, 299);
			Controls.Add(layoutControl1);
			Controls.Add(barDockControlLeft);
			Controls.Add(barDockControlRight);
			Controls.Add(barDockControlBottom);
			Controls.Add(barDockControlTop);
			FormBorderStyle = FormBorderStyle.SizableToolWindow;
			Name = "InspectionHistoryForm";
			ShowIcon = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			Text = "История осмотров";
			Load += gridView1_Load;
			((ISupportInitialize)gridControl1).EndInit();
			((ISupportInitialize)gridView1).EndInit();
			((ISupportInitialize)layoutControl1).EndInit();
			layoutControl1.ResumeLayout(false);
			((ISupportInitialize)layoutControlGroup1).EndInit();
			((ISupportInitialize)layoutControlItem1).EndInit();
			((ISupportInitialize)layoutControlItem2).EndInit();
			((ISupportInitialize)emptySpaceItem1).EndInit();
			((ISupportInitialize)popupMenu1).EndInit();
			((ISupportInitialize)barManager1).EndInit();
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
