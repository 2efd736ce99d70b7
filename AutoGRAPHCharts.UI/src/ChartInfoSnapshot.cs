/*
 * Copies every chart-parameter field from a DevPrmChartInfo into a new instance that also carries
 * a primary and a secondary color.
 */
using AGInterfaces;
using System.Drawing;

sealed class ChartInfoSnapshot : DevPrmChartInfo
{
    public Color PrimaryColor,
                 SecondaryColor;

    /// <summary>
    /// devPrmChartInfo must not be null. graphColor is copied from the source apart from the two
    /// colors passed in, which are stored in their own fields.
    /// </summary>
    public ChartInfoSnapshot(DevPrmChartInfo devPrmChartInfo,
                             Color primaryColor,
                             Color secondaryColor)
    {
        name = devPrmChartInfo.name;
        unit = devPrmChartInfo.unit;
        group = devPrmChartInfo.group;
        PrimaryColor = primaryColor;
        SecondaryColor = secondaryColor;
        devPrmInfoArray = devPrmChartInfo.devPrmInfoArray;
        max = devPrmChartInfo.max;
        min = devPrmChartInfo.min;
        lineThickness = devPrmChartInfo.lineThickness;
        offStatusInfo = devPrmChartInfo.offStatusInfo;
        description = devPrmChartInfo.description;
        format = devPrmChartInfo.format;
        ordinate = devPrmChartInfo.ordinate;
        chartType = devPrmChartInfo.chartType;
        graphColor = devPrmChartInfo.graphColor;
        onStatusesInfo = devPrmChartInfo.onStatusesInfo;
    }
}
