using System;
using System.Drawing;
using AGInterfaces;
using GeoClasses;
using JallaDex;
using JallaDex.UI;

internal partial class CarMapLayer
{
    // The panel sets and reads two of the layer's settings under other names; they are the same
    // fields.
    internal ModeViewVehicle ModeViewVehicle { get => ViewMode; set => ViewMode = value; }
    internal bool ShowVehicleCaption { get => ShowNames; set => ShowNames = value; }

    internal void MoveSelectedCar(double _Latitude, double _Longitude, DateTime _Time, Color _Color, double _Run)
    {
        SetTrail(_Latitude, _Longitude, _Time, _Color, _Run);
    }

    /// <summary>
    /// The chosen car's marker moved to a track point: its place, time, colour and run, and the
    /// cursor image the point gives the car.
    /// </summary>
    internal void MoveSelectedCar(double _Latitude, double _Longitude, double _Azimuth, DateTime _PointTime, DateTime _Time, double _Speed, double _Run, Color _Color, int _Image)
    {
        SetTrail(_Latitude, _Longitude, _Time, _Color, _Run);
        SelectedCar.SetColors(_Color, _Image);
    }

    /// <summary>
    /// Draws one car: its work zone, its trail points, then its symbol with the label when it is in
    /// view, or the arrow at the window's edge pointing at it when the layer highlights cars out of
    /// view. The active car (drawn last) also gets the chosen position and the trip panel.
    /// </summary>
    private void DrawCar(CarInfoForMap _Car, DrawContext _Context, MapViewport _View, object _Data, int _Width, int _Height, ProgressWorker _Worker = null)
    {
        TripSegment Route = _Car.RouteData;
        SymbolRenderer Renderer = _Context.Projection;
        PointDouble Location = new PointDouble();
        _View.DrawIntermediatePoint(Route.Coordinates, Location, _Data);

        DrawRadius(_Context, _Car, _View, _Data, Location);
        if (_Context.RowIndexes != null)
            DrawWaypoints(_Car, Renderer, _Context, _View, _Data, Location);

        Point Size = GetSymbolSize(_Car, _Context);
        EdgeAnchor Anchor = _Context.ScratchEdge;
        if (ComputeEdgeAnchor(Anchor, Size, _Context, Location, _Width, _Height, _Car.IsEnabled))
        {
            LabelInfo Label = CreateLabel(_Car, _Context, _Context.Now - Route.StartTime);
            float Padding = DrawSymbol(_Car, Location, Size, Label.TextSize, _Context);
            if (_Context.ShowName)
                DrawLabel(_Car, _Context, Label, Location, true, _Width, _Height, Padding);
        }
        else if (_Context.Highlight && _Context.Canvas != null)
        {
            PointF[] Outline = new PointF[8];
            Renderer.OutlineDrawer(Outline, Anchor.Heading, Anchor.Longitude, Anchor.Latitude);
            _Context.RedBrush.Color = _Context.TrailColor;
            _Context.Canvas.FillPolygon(_Context.RedBrush, Outline);
            _Context.Canvas.DrawPolygon(_Context.BlackPen, Outline);
        }

        if (_Car.IsActive)
        {
            DrawPosition(_Car, Renderer, _Context, _View, _Data);
            DrawTripPanel(_Car, _Context, _Car.Position != null, _Width, _Height);
        }
    }
}
