/*
 * Turns the stage grid into a printed report, a DBF file or a background export thread. The report
 * path wraps the grid in a DevExpress print link. It hooks the grid's unbound-data and
 * display-text events only while the document is built and exported. Page settings are restored
 * from AppState.ProtectedData and written back after a successful export. The header and footer
 * handlers attached to the link fill its marginal areas. The report, DBF and refresh paths do
 * nothing when stageData or its stage array is null.
 */
using System;
using System.IO;
using System.Linq;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using Microsoft.Win32;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.Threading;

using AGInterfaces;
using AGInterfaces.UI;
using AGInterfaces.UI.Extenders;
using AGInterfaces.UI.ModuleProviders;
using AutoGRAPHShell.UI.Classes;
using AutoGRAPHShell.UI.StartForm;

using DevExpress.Data;
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid;
using DevExpress.XtraPrinting;

namespace AutoGRAPHShell.UI.Modules.StagesViewer
{
    public partial class StagesViewerControl : UserControl
    {
        private void ExportStagesReport(Extension e)
        {
            PrintableComponentLink g = default;

            StageDataArrays by = stageData;
            // by is the same reference as stageData, so both the container and its stage array
            // must be non-null; the cast requires stageData to be a StageArrays.
            if (by is not null && ((StageArrays)stageData).stage is not null)
            {
                // Attached before CreateDocument so the grid takes values and display text from
                // these handlers while rendering, and detached at the end so they act only during
                // this export.
                this.bandedGridView.CustomUnboundColumnData += this.OnCustomColumnData;
                this.bandedGridView.CustomColumnDisplayText += this.OnCustomColumnDisplayText;
                var @do = new PrintingSystem();

                // Each visible column becomes an unbound Object column, so the grid asks
                // OnCustomColumnData for its cell values.
                foreach (GridColumn n in this.bandedGridView.Columns)
                {
                    if (this.bandedGridView.VisibleColumns.Contains(n))
                        n.UnboundType = UnboundColumnType.Object;
                }

                // Scales the printed grid to fit one page wide.
                @do.Document.AutoFitToPagesWidth = 1;
                g = new PrintableComponentLink(@do);
                g.Component = this.gridControl;

                // try restore Page Setting
                if (AppState.ProtectedData is not null)
                {
                    // Reuses page settings saved by an earlier export; if the stored bytes cannot
                    // be read, the defaults from ApplyPageSettings apply instead.
                    try
                    {
                        using var fs = new MemoryStream(AppState.ProtectedData);
                        @do.PageSettings.RestoreFromStream(fs);
                    }
                    catch
                    {
                        ApplyPageSettings(g);
                    }
                }
                else
                    ApplyPageSettings(g);

                g.CreateMarginalHeaderArea += this.CreateMarginalHeader;
                g.CreateMarginalFooterArea += this.CreateMarginalFooter;
                g.CreateDocument();

                try
                {
                    // Joins the temp folder, a timestamp and the .rep extension; hh is the 12-hour
                    // hour.
                    string s = string.Format(@"{0}{1:yyyyMMdd_hhmmss}.rep", Path.GetTempPath(), DateTime.Now);
                    g.Export(e, s, this);
                    // save Page Setting
                    using var x = new MemoryStream();
                    // Reached only if Export did not throw, so the next export reuses these
                    // settings; any exception skips the save and is ignored.
                    @do.PageSettings.SaveToStream(x);
                    AppState.ProtectedData = x.ToArray();
                }
                catch (Exception)
                {
                }

                this.bandedGridView.CustomColumnDisplayText -= this.OnCustomColumnDisplayText;
                this.bandedGridView.CustomUnboundColumnData -= this.OnCustomColumnData;
            }
        }
        /// <summary>
        /// Landscape A4 with margins of 5 on the left and right, 95 at the top for the header and
        /// 40 at the bottom for the footer, in hundredths of an inch.
        /// </summary>
        private static void ApplyPageSettings(LinkBase e)
        {
            e.Landscape = true;
            e.Margins = new Margins(5, 5, 95, 40);
            e.PaperKind = PaperKind.A4;
        }
        private void CreateMarginalHeader(object e, CreateAreaEventArgs f)
        {
            string i = default;
            SwitchTreeListNode n = default;

            // Header content is set only when the viewer reports a current group or device id
            // other than Guid.Empty.
            Guid by = ((IViewerProvider)((AGInterfaces.IAutoGRAPHShell)Shell).Viewer).GetCurrentTSGroupOrDevice();
            this.DeviceId = by;

            if (this.DeviceId != Guid.Empty)
            {
                string g = Shell.GetCurrentDeviceInfo(this.DeviceId);
                n = this.NodeEditItem.EditValue as SwitchTreeListNode;
                if (n is not null)
                    i = n.Description;
                // Node description, current time and device info are joined by " - "; if the node
                // editor holds no SwitchTreeListNode, i stays null and the first part is empty.
                string p = i + " - " + DateTime.Now.ToString() + " - " + g;
                if (e is PrintableComponentLink h)
                {
                    PrintableComponentLinkExtenders.SetMarginalHeaderArea(h, f, p, BuildFilterText());
                }
            }
        }
        private void CreateMarginalFooter(object e, CreateAreaEventArgs f)
        {
            if (e is PrintableComponentLink g)
            {
                // The label is strPage + "1" + strOf + "1", the same on every page.
                PrintableComponentLinkExtenders.SetMarginalFooterArea(g, f, strPage + "1" + strOf + "1");
            }
        }
        private void OpenStageTabsOptions(object e, ItemClickEventArgs f)
        {
            StageTabsOptionsForm g = new StageTabsOptionsForm();
            g.shell = this.shell;
            shell.TranslateForm(g);
            // Keeps the dialog's location within the screen showing this control before it opens
            // modally.
            g.Bounds = AGInterfaces.UI.Extenders.GraphicsExtenders.getCorrectedBounds(g.Bounds, BoundsSpecified.Location, Screen.GetBounds(this));
            g.ShowDialog(this);
        }
        private void RefreshStages()
        {
            StageDataArrays arrays = this.stageData;
            if (arrays is not null && ((StageArrays)stageData).stage is not null)
            {
                // A running thread is aborted so that each new request replaces the previous
                // thread running ExportToExcel.
                if (this.refreshThread is not null)
                    this.refreshThread.Abort();

                this.refreshThread = new Thread(this.ExportToExcel);
                this.refreshThread.Start();
            }
        }
        private void ExportStagesToDbf()
        {
            List<AGListFields> fields;

            StageArrays stageArrays = (StageArrays)this.stageData;
            if (stageArrays is null || stageArrays.stage is null)
                return;
            string project_csvr = Path.GetTempPath();
            // The name uses year, month, day, minutes, seconds and hundredths of a second, without
            // the hour, followed by _export.dbf.
            string project_e = Path.Combine(project_csvr, DateTime.Now.ToString(@"yyyyMMddmmssff") + @"_export.dbf");

            DataArrays dataArrays;
            fields = new List<AGListFields>();
            // The viewer fills dataArrays first; AddClassicDataEntries2 then combines them with
            // the stage arrays into AGListFields rows for the Stages type, and those rows are
            // written to the DBF file.
            dataArrays = new DataArrays();
            ((IViewerProvider)((AGInterfaces.IAutoGRAPHShell)Shell).Viewer).GetDataArrays(dataArrays);
            ((IViewerProvider)((AGInterfaces.IAutoGRAPHShell)Shell).Viewer).AddClassicDataEntries2(fields, DevPrmsType.Stages, dataArrays, (StageArrays)this.stageData);
            AutoGRAPHShell.Classes.Exporters.ToDbfExtenders.ExportToDbf(fields, typeof(AGListFields), project_e);
        }

        protected override void Dispose(bool disposing)
        {
            // Designer components are released only on an explicit Dispose, not during
            // finalization.
            if (disposing && this.components is not null)
                this.components.Dispose();
            base.Dispose(disposing);
        }
    }
}
