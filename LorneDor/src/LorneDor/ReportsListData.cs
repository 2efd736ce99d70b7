/*
 * Describes one node of a report tree and the extra settings attached to it. For a group, the
 * visibility and operative flags are not stored values: they are computed from the children that
 * ReportsList.GetChildList returns. FixOldDataSets reads the template file's lines and passes them
 * to ReportHelpers.FixOldDataSets. If that call reports a replacement, the same lines array is
 * written back to the file. AdditionalReportSettings holds per-report options with defaults and
 * shared parameter-name strings.
 */
using System;
using System.IO;
using System.Linq;

namespace LorneDor
{
  public partial class ReportItem
  {
    private string _ReportID;
    private string _ParentID;
    private string _ReportName;
    private bool _IsGroup;
    private string _TemplateName;
    private ReportType _ReportType;
    private bool _ReportVisible;
    private bool _IsOperativeReport;
    public bool NodeExpanded ;
    public bool NodeSelected ;
    public bool NodeVisibile = true;
    /// <summary>
    /// Sets ReportVisible to true for every item, but for a group the getter ignores this stored
    /// value.
    /// </summary>
    public ReportItem(string _NewId, string _ParentID, string _ReportName, bool _IsGroup, string _TemplatePath, ReportType _Base)
    {
      this.ReportID = _NewId;
      this.ReportName = _ReportName;
      this.ReportVisible = true;
      this.ParentID = _ParentID;
      this.IsGroup = _IsGroup;
      this.reportType = _Base;
      this.TemplateName = _TemplatePath;
    }
    public string ReportID { get { return _ReportID; } set { _ReportID = value; } }
    public string ParentID { get { return _ParentID; } set { _ParentID = value; } }
    public string ReportName { get { return _ReportName; } set { _ReportName = value; } }
    public bool IsGroup { get { return _IsGroup; } set { _IsGroup = value; } }
    public string TemplateName { get { return _TemplateName; } set { _TemplateName = value; } }
    public ReportType reportType { get { return _ReportType; } set { _ReportType = value; } }
    public bool ReportVisible
    {
      get
      {
        // A group is visible when at least one child is visible, so a group with no children reads
        // as false. A child that is itself a group evaluates its own children, so each read walks
        // the subtree again with no caching.
        if (IsGroup)
          return ReportsList.GetChildList(this).Where(rep => rep.ReportVisible == true).Count() > 0;
        else
          return _ReportVisible;
      }
      set { _ReportVisible = value; }
    }
    public bool IsOperativeReport
    {
      get
      {
        // Uses the same rule as ReportVisible: the group is true if any child, evaluated
        // recursively, is true.
        if (IsGroup)
          return ReportsList.GetChildList(this).Count(rep => rep.IsOperativeReport == true) > 0;
        else
          return _IsOperativeReport;
      }
      set { _IsOperativeReport = value; }
    }

    AdditionalReportSettings _AdditionalReportSettings = new AdditionalReportSettings();
    public AdditionalReportSettings AdditionalReportSettings
    {
      get { return _AdditionalReportSettings; }
      set { _AdditionalReportSettings = value; }
    }
    /// <summary>
    /// Exceptions from reading the template are not caught and reach the caller; only the
    /// write-back is guarded.
    /// </summary>
    public string FixOldDataSets()
    {
      var templateStrings = File.ReadAllLines(TemplateName);
      var res = ReportHelpers.FixOldDataSets(templateStrings,out var replaced);
      if (replaced)
      {
        try
        {
          File.WriteAllLines(TemplateName, templateStrings);
        }
        catch
        { //ignore error messages, the report can continue to work
        }
      }
      return res;
    }
  }
  /// <summary>
  /// Additional options for Special Reports
  /// </summary>
  public class AdditionalReportSettings
  {
    /// <summary>
    /// The defaults are optimization on, with both fixed values set to -1.
    /// </summary>
    public AdditionalReportSettings()
    {
      Optimization = true;
      FixedTripSplitterIndex = -1;
      FixedLoadMaps = -1;
    }
    public AdditionalReportSettings(bool optimization, int fixedTripSplitter, int fixedLoadMaps)
    {
      Optimization = optimization;
      //TripSplitter
      FixedTripSplitterIndex = fixedTripSplitter;
      //LoadMaps
      FixedLoadMaps = fixedLoadMaps;
    }
    public bool Optimization { get; set; }
    public int FixedTripSplitterIndex { get; set; }
    public int FixedLoadMaps { get; set; }
    public static string OptimizationParameterName;
    public static string FixedTripSplitterIndexParameterName;
    public static string FixedLoadMapsParameterName;
    /// <summary>
    /// Assigns the shared parameter names once, before the class is first used; the fields stay
    /// public and writable afterward.
    /// </summary>
    static AdditionalReportSettings()
    {
      OptimizationParameterName = "AutoGraph.UI.ReportSetup.Optimization";
      FixedTripSplitterIndexParameterName = "TripSplitter.UI.Report.FixedTripSplitterIndex";
      FixedLoadMapsParameterName = "TripSplitter.UI.Report.FixedLoadMaps";
    }
  }
}
