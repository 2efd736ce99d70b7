using System;
using System.Drawing;
using System.Linq;
using DevExpress.XtraCharts;

namespace AutoGRAPHCharts.UI {

  /// <summary>
  /// The members of the charts panel its callers use and its file lacks: the constructor the
  /// module calls, the reaction to checked parameters, the update of existing series and the
  /// appearance settings.
  /// </summary>
  public partial class ChartsViewerPanel {

    /// <summary>
    /// The panel of one module instance: the chart view reports clicked positions to the viewer
    /// (a plain click as the current entry, Ctrl+click as the zero entry) and converts between
    /// time and distance through it.
    /// </summary>
    public ChartsViewerPanel(AGInterfaces.IAutoGRAPHShell shell) {
      this.InitializeComponent();
      this.sh = (AGInterfaces.UI.IAutoGRAPHShell)shell;
      AGInterfaces.UI.ModuleProviders.IViewerProvider viewer = (AGInterfaces.UI.ModuleProviders.IViewerProvider)shell.Viewer;
      this.view = new SwiftPlotChart(shell, this.chartViewer, viewer.SetCurrentEntry, viewer.SetZeroEntry, viewer.GetDateTimeByDist, viewer.GetDistByDateTime);
      this.groupsTree.CheckedItemsChanged += this.OnParamsCheckedChanged;
    }

    /// <summary>
    /// A newly checked parameter adds its series; an unchecked one leaves the others as they are.
    /// </summary>
    void OnParamsCheckedChanged(string[] names, bool check) {
      this.UpdateViewByDependence(this.groupsTree.GetCheckedNames(), check);
    }

    /// <summary>
    /// Keeps the series of the checked parameters and removes those whose parameter is no longer
    /// checked.
    /// </summary>
    void UpdateCharts(string[] freeParams) {
      foreach (string name in this.chartViewer.Series.Select(s => s.Name).Where(n => !freeParams.Contains(n)).ToArray())
        this.view.RemoveSeries(name);
    }

    void OnChartStyleChanged(object sender, EventArgs e) {
      this.RefreshDiagramStyle();
    }

    /// <summary>
    /// Applies the device's chart options: back colour, status icons and captions, colour
    /// correction, Y axes from zero, the scroll bar and point aggregation.
    /// </summary>
    internal void GetSettingsAndSetThem(ModIndSettings settings, AGInterfaces.IAutoGRAPHShell shell) {
      this.chartViewer.BackColor = settings.UseBackColor ? Color.FromArgb(settings.BackColor) : Color.Empty;
      this.view.ShowLabels = settings.ShowIcons;
      this.view.ShowTitles = settings.ShowStates;
      this.view.ShowHeaders = settings.ColorsAutocorrection;
      this.view.ShowAxisStyle = settings.AxisYFromZero;
      this.view.IsSuspended = settings.ShowScrollbar;
      this.view.IsReady = settings.AggregatePoints;
      this.RefreshDiagramStyle();
      this.chartViewer.Invalidate();
    }
  }
}
