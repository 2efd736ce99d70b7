/*
 * Bundles drawing settings passed in at construction (index, level, viewport, visibility flags,
 * colours, opacity, host and value arrays) and starts a stopwatch when created.
 */
using System;
using System.Diagnostics;
using System.Drawing;

internal class RenderState
{
    #region Constructors

    internal RenderState(int docNum, int graphNum, object tag, MapViewport viewport, bool isVisible, bool customMarkers, float markerDist, Color rncolor, ShellHost[] hosts, object[] autoMarker, Color pointColor, bool boxPoi, bool fuelUsed, bool fuelUsedUsingGPSspeed, object[] parameters, int offset)
    {
        this.Index = docNum;

        this.Level = graphNum;
        this.Tag = tag;
        this.Source = viewport;
        this.IsVisible = isVisible;
        // Parameters are not stored under their own names: customMarkers sets IsSelected, boxPoi
        // sets IsLocked, markerDist sets Opacity, rncolor sets Foreground, pointColor sets
        // Background, fuelUsedUsingGPSspeed sets IsHighlighted and fuelUsed sets IsActive.
        this.IsSelected = customMarkers;
        this.IsLocked = boxPoi;
        this.Opacity = markerDist;
        this.Foreground = rncolor;
        this.Items = hosts;
        this.Values = autoMarker;
        this.Background = pointColor;
        this.IsHighlighted = fuelUsedUsingGPSspeed;
        this.Offset = offset;
        this.Parameters = parameters;
        IsActive = fuelUsed;

        // Timer starts at construction, so elapsed time counts from creation.
        Timer = System.Diagnostics.Stopwatch.StartNew();
    }
    #endregion        // Constructors


    // Variables

    internal int Index;
    internal int Level;
    internal object Tag;
    internal MapViewport Source;
    internal bool IsVisible;
    internal bool IsSelected;
    internal bool IsLocked;

    internal float Opacity;
    internal Color Foreground;
    internal ShellHost[] Items;

    internal object[] Values;

    internal Color Background;
    internal bool IsHighlighted;

    internal int Offset;
    internal object[] Parameters;

    /// <summary>
    /// Icon and Payload are not set by the constructor and stay null until assigned.
    /// </summary>
    internal Bitmap Icon;
    internal object Payload;
    internal bool IsActive;
    internal Stopwatch Timer;
}
