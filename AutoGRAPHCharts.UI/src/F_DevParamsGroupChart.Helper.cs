/*
 * ChartElement is the shared base of chart series and layout items. It stores the chart info,
 * picks the abscissa kind from the first abscissa value, builds the caption, and collects status
 * infos keyed by status code. CompareTo orders elements by ThroughIndex. ChartElementLayout adds
 * an index and a marker layer selection that can be set, read and cleared.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using AGInterfaces;
using AutoGRAPHCharts.UI.Properties;

internal sealed partial class ChartElementLayout : ChartElement
{
    internal int                Index;
    private SeriesMarkerLayer   selection;

    internal ChartElementLayout( DevPrmChartInfo devPrmInfo, GraphArrays graphArrays ) : base( devPrmInfo, graphArrays ) {
    }

    internal SeriesMarkerLayer GetSelection()                        => selection;
    internal void SetSelection(SeriesMarkerLayer selection)          => this.selection = selection;

    internal void ClearSelection() => selection = null;
}

internal abstract class ChartElement : IComparable
{
    internal readonly DevPrmChartInfo         ChartInfo;
    internal readonly AbscissType             AbscissKind;
    internal readonly string                  Caption;
    internal readonly Dictionary<int, DevSwitchPrmStatusInfo> StatusesByKey // Смысловые подписи дискретных изменений:
                            = new Dictionary<int, DevSwitchPrmStatusInfo>();
    internal bool IsEnabled = true;
    internal bool IsActive = true;

    // ==================================================================================================================

    protected ChartElement(DevPrmChartInfo devPrmInfo, GraphArrays graphArrays) {
        ChartInfo         = devPrmInfo;
        // The absciss array needs at least one element; a DateTime first value means a time axis,
        // and anything else means numeric.
        AbscissKind       = graphArrays.absciss.GetValue(0) is DateTime ? AbscissType.ntimetype : AbscissType.simpletype;
        // Caption is "group: description " with a trailing space; group "G" and description "Temp"
        // give "G: Temp ".
        Caption           = setDescr();

        if (devPrmInfo == null) return;
        // On-statuses are keyed 1..n by array position; entries with color 0xFFFFFF are left out,
        // so no segments are built for them.
        if (devPrmInfo.onStatusesInfo != null && devPrmInfo.onStatusesInfo.Length !=0) {
            for (var id = 0; id < devPrmInfo.onStatusesInfo.Length; id++) {
                if (devPrmInfo.onStatusesInfo[id].color != 0xFFFFFF)
                    StatusesByKey.Add(id + 1, devPrmInfo.onStatusesInfo[id]);
            }
        }
        // Only the first off-status entry is used, under key 0.
        if (devPrmInfo.offStatusInfo != null && devPrmInfo.offStatusInfo.Length != 0
                                             && devPrmInfo.offStatusInfo[0].color != 0xFFFFFF)
                                       StatusesByKey.Add(0, devPrmInfo.offStatusInfo[0]);
    }

    private string setDescr() => (string.IsNullOrEmpty(ChartInfo.group) ? string.Empty : ChartInfo.group + ": ") 
                                  + ((DevPrmsGroupChartInfo)ChartInfo).description + ' ';
    
    internal float MeasureCaptionWidth(Graphics g, Font font) => g.MeasureString(Caption, font).Width;

    public override string ToString() => ((DevPrmsGroupChartInfo)ChartInfo).description;

    /// <summary>
    /// Null sorts before any element; a non-ChartElement argument throws ArgumentException.
    /// </summary>
    public int CompareTo(object obj) {
        if (obj == null) return 1;
        if (obj is ChartElement chartInfo) return ChartInfo.ThroughIndex.CompareTo( chartInfo.ChartInfo.ThroughIndex );
        throw new ArgumentException(Resources.FDevParamsGroupChartNDXDevPrmGroupChartInfoBaseExepMessg);
    }
}
