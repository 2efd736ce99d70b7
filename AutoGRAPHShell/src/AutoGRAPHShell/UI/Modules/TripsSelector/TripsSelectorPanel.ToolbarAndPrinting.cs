/*
 * Routes toolbar clicks and module bar events of the trips panel to refreshing, printing and
 * exporting, and handles popup sizing, custom sorting, total summaries and node focus for the
 * panel's controls. PrintOrExport is the shared export path: it picks the visible tree or the
 * grid, restores page settings from AppState.ProtectedData or falls back to landscape A4 defaults,
 * adds header and footer text, exports to a temp file and stores the page settings back.
 * customTextEnabled is raised only while a grid export runs. Bar events reach the export path
 * through HandleBarEvent, which checks the module's three check boxes in a fixed order.
 */
using System;
using System.ComponentModel;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraPrinting;
using DevExpress.XtraTreeList;
using AGInterfaces;
using AGInterfaces.Extenders;
using AGInterfaces.UI;
using AGInterfaces.UI.ModuleProviders;
using AutoGRAPHShell.Modules.TripsSelector;

namespace AutoGRAPHShell.UI.Modules.TripsSelector
{
    public partial class TripsSelectorPanel : ModuleControl
    {
		/// <summary>
		/// Refreshes first, then sets which items are enabled from ShowAllItem: collapse,
		/// auto-select and sort are off while everything is shown, and area grouping is on only
		/// then.
		/// </summary>
		void HandleToolbarClick(object o, ItemClickEventArgs a)
		{
			RefreshAction.Invoke(Shell, false, false, false);
			CollapseItem.Enabled = !ShowAllItem.Checked;
			AutoSelectItem.Enabled = !ShowAllItem.Checked;
			AreaGroupingBarItem.Enabled = ShowAllItem.Checked;
			UpdateEditItemEnabled();
			SortItem.Enabled = !ShowAllItem.Checked;
		}

		/// <summary>
		/// Events whose module is not a TripsSelector are ignored. For the refresh button the first
		/// checked box wins: playback clicks ExportItem, secondary exports Xlsx, tertiary exports
		/// Pdf, and with none checked nothing happens. The cancel button always exports Html.
		/// </summary>
		internal void HandleBarEvent(object o, AGBarEventArgs a)
		{
			TripsSelector ts = a.Module as TripsSelector;
			
			if (ts == null)
				return;
			
			if (o == ts.refreshButton)
			{ 
				if (ts.playbackCheck.Checked)
				{
					ExportItem.PerformClick();
					return;
				}
				
				if (ts.secondaryCheck.Checked)
				{
					PrintOrExport(Extension.Xlsx);
					return;
				}
				
				if (ts.tertiaryCheck.Checked)
					PrintOrExport(Extension.Pdf);
			}
			
			else if (o == ts.cancelButton)
				PrintOrExport(Extension.Html);
		}

		void OnPopupOpening(object o, CancelEventArgs a)
		{
			var edit = (PopupContainerEdit)o;
			
			// The popup takes the editor's width and a height fitted to the list rows.
			edit.Properties.PopupFormWidth = edit.Width;
			edit.Properties.PopupControl.Height = CalculateListHeight();
		}
		
        /// <summary>
        /// Returns the list's own height when it is empty or its first row measures zero; otherwise
        /// the result is row height times (maxRow + 1), with 15 rows used once maxRow exceeds 15.
        /// Example: 20 px rows and maxRow 4 give 100.
        /// </summary>
        int CalculateListHeight()
        {
            int count = AreaListBox.Items.Count;
            
            if (count == 0)
                return AreaListBox.Height;
            
            var r = AreaListBox.GetItemRectangle(0);
            
            int height = r.Height;
            
            if (height == 0)
                return AreaListBox.Height;

            var maxRow = GetMaxSplitterCount();
            
            int columnNumber = maxRow <= 15 ? maxRow + 1 : 15;
            return height * columnNumber;
        }
        
        /// <summary>
        /// Starts from the item count, so the result is never below it, and raises it to the
        /// largest Splitters count of any item.
        /// </summary>
        int GetMaxSplitterCount()
        {
            var result = AreaListBox.ItemCount;

            foreach (TripSplitters item in AreaListBox.Items)
            {                 
                var splitters = item.Splitters.Count;
                
                if (splitters > result)
                {
                    result = splitters;
                }
            }

            return result;
        }

		void OnRefreshRequested2(object o, EventArgs a)
		{
			RefreshSharerList();
		}
		
		void OnCloseUp(object o, CloseUpEventArgs a)
		{
			// The editor shows the checked stage values joined by commas, and the refresh then
			// uses the new selection.
			a.Value = BuildCheckedText();
			RefreshAction.Invoke(Shell, false, false, false);
		}
		
        string BuildCheckedText()
        {
            return string.Join(", ", StageCheckList.Items.Where(o => o.CheckState == CheckState.Checked).Select(o => o.Value));
        }

		void PrintOrExport(Extension extension)
		{
			// Nothing is exported when the visible view has no data.
			if (IsTreeVisible)
			{
				if (tripTree.DataSource == null)
					return;
			}
			else
			{
				if (RowArrays == null)
					return;
				
				// Raised for grid output only and lowered again at the end.
				customTextEnabled = true;
			}
			
			var printingSystem = new PrintingSystem();
			// Scales the document to fit one page wide.
			printingSystem.Document.AutoFitToPagesWidth = 1;
			
			var link = new PrintableComponentLink(printingSystem);
			link.Component = IsTreeVisible ? (IPrintable)tripTree : gridControl;
			
			// Saved page settings are used when present; if restoring them throws, the defaults
			// apply instead.
			if (AppState.ProtectedData != null)
			{
				try
				{
					using (var stream = new MemoryStream(AppState.ProtectedData))
						printingSystem.PageSettings.RestoreFromStream(stream);
				}
				catch
				{
					ConfigurePrintLink(link);
				}
			}
			else
				ConfigurePrintLink(link);
			
			// The handlers must be attached before CreateDocument, which builds the pages and
			// their marginal areas.
			link.CreateMarginalHeaderArea += OnCreateHeaderArea;
			link.CreateMarginalFooterArea += OnCreateFooterArea;
			link.CreateDocument();
			
			try
			{
				// The file name is built from the temp folder and a timestamp to the second. The
				// page settings are stored for the next run only after the export call returns
				// without throwing.
				var path = string.Format(StringDecoder.DecodeString("", 60019), Path.GetTempPath(), DateTime.Now.ToString("yyyyMMddHHmmss"));
				link.Export(extension, path, this);
				
				using (var stream = new MemoryStream())
				{
					printingSystem.PageSettings.SaveToStream(stream);
					AppState.ProtectedData = stream.ToArray();
				}
			}
			catch (Exception)
			{
			}
			
			if (!IsTreeVisible)
				customTextEnabled = false;
		}
		
		void OnCreateHeaderArea(object sender, CreateAreaEventArgs args)
		{
			// No header is written without a selected device; the device info is fetched before
			// the sender is checked.
			if (deviceGuid == Guid.Empty)
				return;
			
			var deviceInfo = Shell.GetCurrentDeviceInfo(deviceGuid);
			var txt = string.Format(StringDecoder.DecodeString("", 60141), str_Trips, DateTime.Now, deviceInfo);
			
			var link = sender as PrintableComponentLink;
			
			if (link == null)
				return;
			
			link.SetMarginalHeaderArea(args, txt, null);
		}
		
		void OnCreateFooterArea(object sender, CreateAreaEventArgs args)
		{
			if (!(sender is PrintableComponentLink link))
				return;
			
			link.SetMarginalFooterArea(args, strPage + StringDecoder.DecodeString("", 58097) + strOf + StringDecoder.DecodeString("", 62157));
		}
		
	    static void ConfigurePrintLink(LinkBase link)
        {
            link.Landscape = true;
            // Margins are in hundredths of an inch, with wider top and bottom to leave room for
            // the header and footer.
            link.Margins = new Margins(5, 5, 70, 40);
            link.PaperKind = PaperKind.A4;
        }

		void OnCustomSummary(object sender, CustomSummaryEventArgs e)
		{
			var process = e.SummaryProcess;

			// Only the total summary at the finalize stage is computed here; the start and
			// calculate stages pass through untouched.
			if (process == CustomSummaryProcess.Finalize && e.IsTotalSummary)
				CalculateTotalSummary(sender, e, SharedArray, ParamFlags, Aga2Object);
		}

		void RestartWorkerThread()
		{
			if (RowArrays == null)
				return;
			
			// Any running worker is aborted before a new ExportToExcel thread starts, so only one
			// runs at a time; nothing starts without RowArrays.
			Thread listener = workerThread;
			
			if (listener != null)
				listener.Abort();
			
			workerThread = new Thread(ExportToExcel);
			workerThread.Start();
		}

		void OnCustomColumnSort(object o, CustomColumnSortEventArgs e)
		{
			// Name sorting compares names with NumCompare and breaks ties by Number; Number
			// sorting compares Number alone.
			if (e.Column == nameColumn)
			{
				ImplementInfo db1 = e.RowObject1 as ImplementInfo;
				ImplementInfo dbv = e.RowObject2 as ImplementInfo;
				e.Result = db1.Name.NumCompare(dbv.Name);
				
				if (e.Result == 0)
					e.Result = db1.Number.NumCompare(dbv.Number);
			}
			
			if (e.Column == numberColumn)
			{
				ImplementInfo dbb = e.RowObject1 as ImplementInfo;
				ImplementInfo dbv1 = e.RowObject2 as ImplementInfo;
				e.Result = dbb.Number.NumCompare(dbv1.Number);
			}
		}

		void OnGetCellEdit(object o, GetCustomNodeCellEditEventArgs e)
		{
			// Progress cells with no value get the default editor instead of the progress bar.
			if (e.RepositoryItem == progressRepository && tripTree.GetRowCellValue(e.Node, e.Column) == null)
				e.RepositoryItem = defaultEditor;
		}

		void OnFocusedNodeChanged(object o, FocusedNodeChangedEventArgs a)
		{
			// Every focus change tells the trips selector that the trip source changed for this
			// shell.
			var shell = (AGInterfaces.IAutoGRAPHShell)Shell;
			((ITripsSelectorProvider)(object)shell.TripsSelector).InvalidSources(SourceChangeType.Trip, shell.Guid, false, false, false);
		}
    }
}
