/*
 * Maintains dashed, titled date marker lines on a swift-plot chart's X axis and records their
 * names in one static list shared by every diagram. AddDateLine creates a line and registers its
 * name, RemoveTrackedLines deletes the registered lines from a diagram, and ColorTrackedLines
 * recolors them. GetNextGridStart rounds a date up to the next day, month or year boundary,
 * depending on the span.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using AGInterfaces;
using DevExpress.XtraCharts;

internal static class ConstantLineManager {
    /// <summary>
    /// Spans over 366 days go to January 1 of the next year. Spans up to 93 days go to the next
    /// day, keeping the time of day. Other spans go to the first of the next month, so 2024-03-15
    /// with a 120-day span gives 2024-04-01.
    /// </summary>
    private static DateTime GetNextGridStart(DateTime value, TimeSpan span) {
        int days = span.Days;
        int yearThreshold = 366;
        if (days > yearThreshold) {
            return new DateTime(value.Year, 1, 1).AddYears(1);
        }
        if (span.Days <= 93) {
            return value.AddDays(1.0);
        }
        return new DateTime(value.Year, value.Month, 1).AddMonths(1);
    }

    private static void AddDateLine(SwiftPlotDiagram diagram, DateTime date,
            TimeZoneInfo timeZone, Font font) {
        string label = date.ToString(ResourceLookup.xd(7027));
        string name = label;
        // The formatted label doubles as the line name, so a second call for a date with the same
        // label finds the existing line and changes nothing.
        ConstantLine existing = ((Axis2D)diagram.AxisX).ConstantLines.
            GetConstantLineByName(name);

        ConstantLine line = existing;
        if ((object)line == null) {
            // Local times that fall in a daylight-saving gap cannot be converted to UTC, so no
            // line is drawn for them.
            if (timeZone.IsInvalidTime(date)) {
                return;
            }
            DateTime utcDate = System.TimeZoneInfo.ConvertTimeToUtc(date, timeZone);
            line = new DevExpress.XtraCharts.ConstantLine(name) {
                AxisValue = utcDate
            };
            ((Axis2D)diagram.AxisX).ConstantLines.Add(line);
            line.LineStyle.DashStyle = DashStyle.Dash;
            line.Title.Alignment = ConstantLineTitleAlignment.Far;
            ((TitleBase)line.Title).Visible = true;
            trackedLines.Add(name);
            ((TitleBase)line.Title).Font = font;
        }
    }

    /// <summary>
    /// Removed names are collected first and untracked in a second pass, because changing a list
    /// while enumerating it throws. Names with no line on this diagram stay tracked.
    /// </summary>
    internal static void RemoveTrackedLines(SwiftPlotDiagram diagram) {
        List<string> removed = new List<string>();
        using (List<string>.Enumerator names = trackedLines.GetEnumerator()) {
            while (names.MoveNext()) {
                string name = names.Current;
                ConstantLine found = ((Axis2D)diagram.AxisX).ConstantLines.
                    GetConstantLineByName(name);

                ConstantLine line = found;
                if ((object)line != null) {
                    ((Axis2D)diagram.AxisX).ConstantLines.Remove(line);
                    removed.Add(((ChartElementNamed)line).Name);
                }
            }
        }
        using (List<string>.Enumerator enumerator = removed.GetEnumerator()) {
            while (enumerator.MoveNext()) {
                string removedName = enumerator.Current;
                trackedLines.Remove(removedName);
            }
        }
    }

    internal static void ColorTrackedLines(SwiftPlotDiagram diagram, Color color) {
        // FromArgb(alpha, color) keeps the RGB and replaces the alpha, so lines get alpha 128 and
        // titles get the same RGB at alpha 192.
        Color lineColor = Color.FromArgb(128, color);
        Color titleColor = Color.FromArgb(192, lineColor);
        if ((object)diagram != null) {
            using (List<string>.Enumerator names = trackedLines.GetEnumerator()) {
                while (names.MoveNext()) {
                    string name = names.Current;
                    ConstantLine line = ((Axis2D)diagram.AxisX).ConstantLines.
                        GetConstantLineByName(name);
                    if ((object)line != null) {
                        line.Color = lineColor;
                        ((TitleBase)line.Title).TextColor = titleColor;
                    }
                }
            }
        }
    }

    private static readonly List<string> trackedLines = new List<string>();

    private const string DayLabelFormat = "dd.MM.yyyy";

    private const int DailyStepLimitDays = 93;

    private const int YearlyStepThresholdDays = 366;
}
