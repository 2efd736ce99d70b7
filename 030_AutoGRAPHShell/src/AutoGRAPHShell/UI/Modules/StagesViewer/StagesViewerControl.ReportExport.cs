/*
 * Exports the stage grid shown by this control as a printed report, a DBF file or on a background
 * thread, and wires the toolbar buttons to their handlers. ExportStages attaches grid data and
 * display-text handlers, builds a print document whose header and footer come from BuildHeaderArea
 * and BuildFooterArea, exports it, then detaches the handlers. Page settings are kept in
 * AppStartup.wdn between exports. Each export path returns early when stageData holds no stage
 * array.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using AGInterfaces;
using AGInterfaces.UI.Extenders;
using AGInterfaces.UI.ModuleProviders;
using AutoGRAPHShell.Classes.Exporters;
using DevExpress.Data;
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraPrinting;

namespace AutoGRAPHShell.UI.Modules.StagesViewer
{
	public partial class StagesViewerControl : UserControl
	{
		/// <summary>
		/// Each call adds another subscription, so calling this twice would run every handler twice
		/// per click.
		/// </summary>
		private void WireItemEvents()
		{
			moveBandLeftItem.ItemClick += HandleExtension0Click;
			resetLayoutItem.ItemClick += HandleClickKwh;
			copyRowsItem.ItemClick += HandleExtension5Click;
			exportButton.ItemClick += HandleExtension1Click;
			refreshAllButton.ItemClick += HandleExtension2Click;
			exportItem.ItemClick += HandleExtension3Click;
			moveColumnRightItem.ItemClick += HandleExtension7Click;
			closeButton.ItemClick += HandleExtension6Click;
			helpButton.ItemClick += HandleExtension4Click;
			lockItem.ItemClick += HandleClickKwg;
		}

		/// <summary>
		/// If stageData is not a StageArrays, the cast throws InvalidCastException.
		/// </summary>
		private void ExportStages(Extension e)
		{
			Array[] array = stageData != null ? ((StageArrays)stageData).stage : null;
			if (array == null)
			{
				return;
			}
			// These handlers are attached only for this export. Visible columns are switched to
			// unbound Object so GetCustomColumnData supplies their values.
			bandedGridView.CustomUnboundColumnData += GetCustomColumnData;
			bandedGridView.CustomColumnDisplayText += OnCustomColumnDisplayText;
			foreach (GridColumn column in bandedGridView.Columns)
			{
				if (bandedGridView.VisibleColumns.Contains(column))
				{
					column.UnboundType = UnboundColumnType.Object;
				}
			}
			PrintingSystem printingSystem = new PrintingSystem();
			printingSystem.Document.AutoFitToPagesWidth = 1;
			PrintableComponentLink link = new PrintableComponentLink(printingSystem);
			link.Component = gridControl;
			// Page settings saved by the last successful export are restored. If nothing was
			// saved, or the restore throws, the defaults are applied instead.
			if (AppStartup.wdn != null)
			{
				try
				{
					using (MemoryStream stream = new MemoryStream(AppStartup.wdn))
					{
						printingSystem.PageSettings.RestoreFromStream(stream);
					}
				}
				catch
				{
					ApplyDefaultPageSettings(link);
				}
			}
			else
			{
				ApplyDefaultPageSettings(link);
			}
			// Both handlers must be subscribed before CreateDocument, which raises them while
			// building the pages.
			link.CreateMarginalHeaderArea += BuildHeaderArea;
			link.CreateMarginalFooterArea += BuildFooterArea;
			link.CreateDocument();
			try
			{
				string text = string.Format(StringResolver.Decode("", 57972), Path.GetTempPath(), DateTime.Now);
				PrintableComponentLinkExtenders.Export(link, e, text, this);
				// The settings are saved only if Export returns without throwing. Otherwise the
				// save is skipped, but the grid handlers below are still detached.
				using (MemoryStream stream = new MemoryStream())
				{
					printingSystem.PageSettings.SaveToStream(stream);
					AppStartup.wdn = stream.ToArray();
				}
			}
			catch (Exception)
			{
			}
			bandedGridView.CustomColumnDisplayText -= OnCustomColumnDisplayText;
			bandedGridView.CustomUnboundColumnData -= GetCustomColumnData;
		}

		/// <summary>
		/// Also sets ActiveDeviceId as a side effect. No header is written when the viewer reports
		/// Guid.Empty.
		/// </summary>
		private void BuildHeaderArea(object sender, CreateAreaEventArgs e)
		{
			ActiveDeviceId = ((IViewerProvider)(object)((AGInterfaces.IAutoGRAPHShell)Shell).Viewer).GetCurrentTSGroupOrDevice();
			if (ActiveDeviceId == Guid.Empty)
			{
				return;
			}
			string currentDeviceInfo = Shell.GetCurrentDeviceInfo(ActiveDeviceId);
			string text = null;
			SwitchTreeListNode node = PresetsEditItem.EditValue as SwitchTreeListNode;
			if (node != null)
			{
				text = node.Description;
			}
			// A null preset description becomes empty text, so the header still has its time and
			// device lines.
			string bodyLayout = text + "\r\ntime: " + DateTime.Now.ToString() + "\r\ndevice: " + currentDeviceInfo;
			PrintableComponentLink link = sender as PrintableComponentLink;
			if (link != null)
			{
				PrintableComponentLinkExtenders.SetMarginalHeaderArea(link, e, bodyLayout, BuildFilterText());
			}
		}

		private void BuildFooterArea(object sender, CreateAreaEventArgs e)
		{
			PrintableComponentLink link = sender as PrintableComponentLink;
			if (link != null)
			{
				// The printing system replaces [#Page] and [#PageCount] with the page number and
				// the page count.
				string footerLayout = strPage + " " + strOf + " [#Page] / [#PageCount]";
				PrintableComponentLinkExtenders.SetMarginalFooterArea(link, e, footerLayout);
			}
		}

		private void ShowOptionsForm(object sender, ItemClickEventArgs e)
		{
			StageTabsOptionsForm form = new StageTabsOptionsForm();
			AppShell.TranslateForm(form);
			form.Shell = AppShell;
			// The location is corrected against the bounds of the screen this control is on.
			form.Bounds = GraphicsExtenders.getCorrectedBounds(form.Bounds, BoundsSpecified.Location, Screen.GetBounds(this));
			form.ShowDialog(this);
		}

		private void StartRefresh()
		{
			Array[] array = stageData != null ? ((StageArrays)stageData).stage : null;
			if (array == null)
			{
				return;
			}
			// Any previous thread is aborted before a new thread running ExportToExcel replaces it
			// in refreshThread.
			Thread thread = refreshThread;
			if (thread != null)
			{
				thread.Abort();
			}
			refreshThread = new Thread(ExportToExcel);
			refreshThread.Start();
		}

		private void ExportToDbfFile()
		{
			StageArrays stageArrays = (StageArrays)stageData;
			Array[] array = stageArrays != null ? stageArrays.stage : null;
			if (array == null)
			{
				return;
			}
			string path = Path.GetTempPath();
			DateTime now = DateTime.Now;
			// The file goes to the temp folder and is named by the current time as
			// month-day-year_hour-minute-second.
			string text = Path.Combine(path, now.ToString("MM-dd-yy_HH-mm-ss") + ".dbf");
			List<AGListFields> fields = new List<AGListFields>();
			DataArrays dataArrays = new DataArrays();
			IViewerProvider viewer = (IViewerProvider)(object)((AGInterfaces.IAutoGRAPHShell)Shell).Viewer;
			// GetDataArrays fills dataArrays first, so AddClassicDataEntries2 builds the Stages
			// fields from the filled arrays and stageData.
			viewer.GetDataArrays(dataArrays);
			viewer.AddClassicDataEntries2(fields, DevPrmsType.Stages, dataArrays, (StageArrays)stageData);
			ToDbfExtenders.ExportToDbf((IEnumerable<object>)fields, typeof(AGListFields), text);
		}

		protected override void Dispose(bool disposing)
		{
			// Child components are released only on an explicit Dispose, not during finalization.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
