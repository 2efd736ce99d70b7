/*
 * Loads tachograph DDD files from a local folder into grid rows, sums parsed driver activity into
 * chart series, and builds tree nodes from groups and elements. Card downloads run as a task whose
 * completion is marshalled back to the UI thread before progress is handled.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

using DataLoader;

using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraCharts;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraLayout;

using AGInterfaces;
using AGInterfaces.UI;

using Tacho;
using Tacho.Downloader;

using Tachograph;

namespace AutoGRAPHTacho.UI
{
  public partial class MainPanel : ModuleControl
  {
    /// <summary>
    /// eu is the wildcard pattern for directory enumeration, while the others are bare extensions
    /// with a leading dot.
    /// </summary>
    static MainPanel()
    {
      es = ".c1b";
      eu = "*.ddd";
      et = ".c1b";
      ev = ".ddd";
    }

    private MainPanel.DriverSource LocalDrivers()
    {
      // EnumerateFiles searches only the top level of ew, and ToArray collects every match before
      // Process runs.
      return this.Process(Directory.EnumerateFiles(this.ew, eu).ToArray(), (String)null);
    }

    private DDDFile TryParseFile(string fileName)
    {
      // Any read or parse exception is logged with the file name and becomes null, so callers must
      // skip null results.
      try
      {
        return new DDDFile(File.ReadAllBytes(fileName), fileName);
      }
      catch (Exception e)
      {
        this.eq.Logger.LogWarn("Unable: {0} ({1})", (object)fileName, (object)e.Message);
        return (DDDFile) null;
      }
    }

    private DFileInfo CreateFileRowItem(DDDFile f)
    {
      return new DFileInfo(f, this.str_NoActivity);
    }

    private Tuple<String, Double, Color, Color> SelectSeriesData(IGrouping<TA_ActivityType, CalculatedDriverActivityItem> ig)
    {
      // The label comes from ey and both colours from fd, indexed by the activity type's integer
      // value. For example, items lasting 30 and 90 minutes sum to 7200 seconds.
      string str = this.ey[ig.Key];
      IGrouping<TA_ActivityType, CalculatedDriverActivityItem> grouping = ig;
      Func<CalculatedDriverActivityItem, double> selector = (Func<CalculatedDriverActivityItem, double>)(activity => activity.Duration.TotalSeconds);
      Func<CalculatedDriverActivityItem, double> func = selector;
      Color color1 = this.fd[(int) ig.Key].Color;
      Color color2 = this.fd[(int) ig.Key].Color2;
      return Tuple.Create<string, double, Color, Color>(str, grouping.Sum(func), color1, color2);
    }

    private ENode Create(GroupOrElementInfo g)
    {
      int? serialFromLocal = null;
      // An element with no serial number for its GUID yields null. A group node is created without
      // a lookup, so its serial stays null.
      return g.Type == GroupNodeType.Element && !(serialFromLocal = this.eq.GetSerialNumber(g.GUID)).HasValue ? (ENode) null : new ENode(g, serialFromLocal);
    }

    private void UpdateVisibilityOfSerialSelect()
    {
      this.iq.DataSource = (object) this.fg;
      // ip keeps its value only if that value is in fg; otherwise it takes the first entry, or
      // null when fg is empty.
      this.iq.Enabled = this.fg.Any<string>();
      if (this.fg.Any<string>())
      {
        if (this.ip.EditValue == null || !((IEnumerable<string>) this.fg).Contains<string>(this.ip.EditValue as String))
          this.ip.EditValue = (object) this.fg.First<string>();
      }
      else
        this.ip.EditValue = (object) null;
    }

    private DDDFileDownloadResult downloadFiles()
    {
      return this.fj.Read(new GetPinDelegate(this.getIdFromEf0201));
    }

    private object DownloadFinished(Task<DDDFileDownloadResult> task)
    {
      // Invoke blocks the continuation thread until DDDLoadingProgress finishes on the UI thread.
      return this.Invoke((Delegate) new Action(() => this.DDDLoadingProgress(task)));
    }

    private void ItemDownload()
    {
      this.eq.ShowPopup("Driver card", "Reading the driver card...", false);
      this.updateButtons();
    }

    private void ItemUpdate()
    {
      this.eq.ShowPopup("Update", "Updating...", false);
    }

    private class DriverSource
    {
      /// <summary>
      /// The rows array is stored as passed, not copied.
      /// </summary>
      internal readonly DFileInfo[] Rows;
      internal readonly string BasedOn;

      internal DriverSource(DFileInfo[] rows, string basedOn)
      {
        this.Rows = rows;
        this.BasedOn = basedOn;
      }
    }
  }
}
