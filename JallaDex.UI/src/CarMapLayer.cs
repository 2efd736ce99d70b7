/*
 * Draws the current positions of a set of cars as a map layer: symbol images turned by heading,
 * labels with optional photos, zone ellipses, waypoint markers, arrows at the window edge for cars
 * outside it, and a trip panel. SetCars stores the array and the selected car. BuildState copies
 * them, together with every layer setting, into a RenderState snapshot that DrawOverlay and
 * CreateItemImage later pass to DrawState, while DrawCars draws straight from the live fields.
 * Both drawing paths build a DrawContext of reusable brushes, pens, matrices and scratch points,
 * draw inactive cars first and the active car last, and then call ReleaseContext to dispose the
 * GDI+ objects. GetLabelPlacement repeats the same projection and edge tests to find the car under
 * a screen point, and ExportKml writes each car's position as a KML placemark.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using AGInterfaces;
using AGInterfaces.Extenders;
using JallaDex;
using JallaDex.UI;
using GeoClasses;
using KML;

/// <summary>
/// Слой карты с текущими положениями машин
/// </summary>
internal partial class CarMapLayer : ShellHost
{
    #region Данные

    /// <summary>
    /// Шаг уровня отображения
    /// </summary>
    private const int LevelStep = 5;

    /// <summary>
    /// Отступ панели поездки от левого края окна
    /// </summary>
    private const int PanelIndentX = 5;

    /// <summary>
    /// Отступ панели поездки от низа окна
    /// </summary>
    private const int PanelIndentY = 5;

    /// <summary>
    /// Ширина панели поездки
    /// </summary>
    private const int PanelWidth = 320;

    /// <summary>
    /// Высота панели поездки
    /// </summary>
    private const int PanelHeight = 180;

    private const string DateFormat = "dd.MM.yy  HH:mm:ss";
    private const string LongSpanFormat = "d\\ hh\\:mm\\:ss";
    private const string ShortSpanFormat = "hh\\:mm\\:ss";
    private const string IntegerValueFormat = "  {0:f0} {1}";
    private const string DecimalValueFormat = "  {0:f1} {1}";

    /// <summary>
    /// Live car array set by SetCars; null until then, and every public method checks for null
    /// before reading it. DrawCars, GetLabelPlacement, GetFirstCarId and ExportKml read it
    /// directly, while the snapshot paths work on a per-car copy made in BuildState.
    /// </summary>
    private CarInfoForMap[] Cars;
    /// <summary>
    /// Point mode turns on RelativeMode and turns off Rotates in the DrawContext; Normal mode is
    /// the only mode in which the age filters of IgnoreRecent and IgnoreStale apply.
    /// </summary>
    internal DrawModeCar DrawMode;
    internal ModeViewVehicle ViewMode;
    internal bool ShowNames = true;
    internal bool ShowPoints = true;
    internal bool AllowPickup = true;
    internal bool Highlighted;
    /// <summary>
    /// Three values are tested. 1 clears DrawContext.Inverted and 2 clears ShowAll and forces the
    /// label anchor to 0; any other value sets both Inverted and ShowAll.
    /// </summary>
    internal int DisplayMode;
    internal int ScaleFactor;
    internal int BaseSize;
    internal bool ShowMarkers = true;
    /// <summary>
    /// Age limit for the IgnoreRecent filter. With the default 10, a car whose route started 11
    /// minutes ago is skipped, while one that started 9 minutes ago is drawn.
    /// </summary>
    internal int StaleMinutes = 10;
    /// <summary>
    /// Index into AnchorOffsets (0 to 4) used for cars that are not enabled, unless DisplayMode is
    /// 2.
    /// </summary>
    internal int Offset;
    internal bool IgnoreRecent;
    internal bool IgnoreStale;
    internal bool UseFormatters;
    /// <summary>
    /// Selects a row of waypoint indexes in steps of LevelStep: 5 picks Rows1, 10 Rows2, 15 Rows3
    /// and 20 Rows4, and 0 or less draws no waypoints.
    /// </summary>
    internal int Level;
    /// <summary>
    /// Passed to the DrawContext constructor, where it becomes the point size of LabelFont.
    /// </summary>
    internal int ArrowSize = 8;
    internal Color TrailColor = Color.Red;
    /// <summary>
    /// SetTrail writes into this car, so SetCars must have given a non-null car before SetTrail is
    /// called.
    /// </summary>
    internal CarInfoForMap SelectedCar;
    internal bool ShowPlate;
    internal string SpeedUnit = ResourceStringTable.GetString(17506);
    internal string BehindLabel = ResourceStringTable.GetString(17514);
    internal string AheadLabel = ResourceStringTable.GetString(17521);
    internal string KmUnit = ResourceStringTable.GetString(17530);
    internal bool HasSelection;

    /// <summary>
    /// Наборы индексов промежуточных точек для каждого уровня
    /// </summary>
    private int[] Rows1 = new int[] { 0, 1, 2, 3, 4 };
    /// <summary>
    /// Each row holds five waypoint indexes, one per EdgeAnchor slot that DrawContext allocates;
    /// DrawWaypoints stops at the first index not below the car's waypoint count.
    /// </summary>
    private int[] Rows2 = new int[] { 1, 3, 5, 6, 8 };
    private int[] Rows3 = new int[] { 2, 5, 7, 9, 10 };
    private int[] Rows4 = new int[] { 3, 6, 9, 11, 12 };

    /// <summary>
    /// Смещения для каждой позиции подписи
    /// </summary>
    private PointF[] AnchorOffsets = new PointF[] { new PointF(0f, 0f), new PointF(-1f, 0f), new PointF(0f, -1f), new PointF(1f, 0f), new PointF(0f, 1f) };

    /// <summary>
    /// Цвет, означающий отсутствие раскраски
    /// </summary>
    private Color EmptyHue = Color.FromArgb(0);

    /// <summary>
    /// Bold font used only by DrawTripPanel; unlike the DrawContext objects, it lives as long as
    /// the layer.
    /// </summary>
    private Font InfoFont = new Font(ResourceStringTable.GetString(17793), 8f, FontStyle.Bold);

    /// <summary>
    /// Icon drawn in the trip panel's second row; it is locked around drawing, just as the car
    /// images are.
    /// </summary>
    private Image DirectionIcon = JallaDex.UI.Properties.Resources.BitmapIcon56;

    #endregion
    #region Методы

    /// <summary>
    /// Stores the references without copying; BuildState makes the per-car copies used by
    /// background drawing.
    /// </summary>
    internal void SetCars(CarInfoForMap[] _Cars, CarInfoForMap _SelectedCar)
    {
        Cars = _Cars;
        SelectedCar = _SelectedCar;
    }

    /// <summary>
    /// Builds a snapshot for a view. Cars are copied only while AllowPickup is set; otherwise the
    /// snapshot carries a null car array and both drawing entry points return early.
    /// </summary>
    internal override object ResolveValue(MapViewport _View, object _Context, float _Scale, bool _Visible)
    {
        return BuildState(_View, _Context, _Scale, _Visible, false);
    }

    /// <summary>
    /// Forced snapshot with no view or context: cars are copied even when AllowPickup is off, and
    /// Enabled still mirrors IsVisible.
    /// </summary>
    internal override object ResolveDefaultValue(float _Scale, TrackRenderSettings _Settings)
    {
        return BuildState(null, null, _Scale, false, true);
    }

    internal override void DrawOverlay(Graphics _Graphics, object _Data, Color _BackColor, ProgressWorker _Worker)
    {
        // The snapshot object comes from ResolveValue or ResolveDefaultValue; any other object
        // type makes the cast null and nothing is drawn.
        RenderState State = _Data as RenderState;

        // Enabled is IsVisible as captured when the snapshot was built, so a layer hidden later
        // still draws an older snapshot that was visible.
        if (State == null || !State.Enabled || !State.AllowPickup)
            return;

        CarInfoForMap[] CarList = State.Cars;
        if (CarList == null)
            return;

        MapViewport View = State.View;
        object LayerContext = State.Context;
        // Window size is taken from the snapshot's view, not from the Graphics, so the edge and
        // panel positions match the view the cars were projected for.
        int Width = View.ViewWidth;
        int Height = View.ViewHeight;

        // The worker lets DrawState stop between cars when cancellation is requested.
        DrawState(_Graphics, CarList, State, Width, Height, View, LayerContext, _Worker);
    }

    /// <summary>
    /// Draws the snapshot onto the supplied Graphics at the given size and view, without a worker,
    /// so it cannot be cancelled; it returns null in every path.
    /// </summary>
    internal override object CreateItemImage(Graphics _Graphics, object _Data, int _Width, int _Height, MapViewport _View, object _Context, Color _BackColor)
    {
        RenderState State = _Data as RenderState;
        if (State == null)
            return null;

        CarInfoForMap[] CarList = State.Cars;
        if (CarList == null)
            return null;

        DrawState(_Graphics, CarList, State, _Width, _Height, _View, _Context, null);
        return null;
    }

    /// <summary>
    /// Поиск машины под указанной точкой экрана
    /// </summary>
    internal override LabelPlacement GetLabelPlacement(double _X, double _Y, float _Scale, MapViewport _View, LevelValue _Level)
    {
        // Uses the live Cars array, not a snapshot, so hits follow the latest SetCars call.
        if (Cars == null || !IsVisible)
            return null;

        if (_Level != LevelValue.Item && _Level != LevelValue.None)
            return null;

        // Tolerance is a square half-size in screen units for quick rejection of cars that are not
        // enabled, and Diagonal plays the same role for off-screen arrows; both scale with the
        // zoom.
        double Tolerance = SymbolRenderer.UnitLength * _Scale;
        double Diagonal = SymbolRenderer.SymbolDiagonal * _Scale;
        EdgeAnchor Anchor = new EdgeAnchor();
        // A renderer with no Graphics is enough here, since only its scale, size and polygon
        // helpers are used.
        SymbolRenderer Renderer = new SymbolRenderer((Graphics)null, _Scale, _View.ViewWidth, _View.ViewHeight);
        bool ShowAll = DisplayMode != 2;
        DrawContext Context = new DrawContext(null, null, Renderer, ArrowSize);
        // Only geometry fields are read here, so the drawing objects are released at once.
        ReleaseContext(Context);
        PointDouble Location = new PointDouble();
        // These two settings must match DrawCars so that the symbol size and label shift give the
        // same geometry that was drawn.
        Context.Inverted = DisplayMode != 1;
        Context.Anchor = ShowAll ? Offset : 0;
        object LayerData = _View.GetLayerData();
        PointF[] Outline = new PointF[8];
        PointF[] Polygon = new PointF[4];

        // Walks from the end, the opposite of the drawing order, so a car drawn later over an
        // earlier one is found first.
        for (int i = Cars.Length - 1; i >= 0; i--)
        {
            CarInfoForMap Car = Cars[i];
            TripSegment Route = Car.RouteData;
            if (Route == null)
                continue;

            // Projects the route coordinates into screen space, writing the result into Location,
            // which is reused for every car.
            _View.DrawIntermediatePoint(Route.Coordinates, Location, LayerData);
            bool Enabled = Car.IsEnabled;
            // Symbol size comes from the first image, or is a Padding-sized square when no image
            // is shown; it also widens the visibility margin in ComputeEdgeAnchor.
            Point SymbolSize = GetSymbolSize(Car, Context);

            // Машина в пределах экрана
            if (ComputeEdgeAnchor(Anchor, SymbolSize, Context, Location, _View.ViewWidth, _View.ViewHeight, Enabled))
            {
                // With ShowAll on, a car that is not enabled is tested against the rotated polygon
                // of its heading marker rather than a box.
                if (ShowAll && !Enabled)
                {
                    if (!(_X > Location.Longitude - Tolerance && _X < Location.Longitude + Tolerance
                        && _Y > Location.Latitude - Tolerance && _Y < Location.Latitude + Tolerance))
                        continue;

                    // Route.Latitude is passed as the polygon's angle, the same value DrawSymbol
                    // uses as the rotation for turned images.
                    Renderer.PolygonDrawer(Polygon, Route.Latitude, Location.Longitude, Location.Latitude);
                    if (Mathematics.pointInsidePoligon(_X, _Y, Polygon) == ePointToPoly.Outside)
                        continue;

                    return new LabelPlacement(Car, Renderer.ShapeMapper(Route.Latitude, Location.Longitude, Location.Latitude), LevelValue.Item);
                }

                // Half sizes by right shift; a 33 by 21 symbol gives 16 and 10, so the hit box is
                // slightly smaller than the image for odd sizes.
                int HalfWidth = SymbolSize.X >> 1;
                int HalfHeight = SymbolSize.Y >> 1;
                if (!(Location.Longitude - HalfWidth < _X && _X < Location.Longitude + HalfWidth
                    && Location.Latitude - HalfHeight < _Y && _Y < Location.Latitude + HalfHeight))
                    continue;

                return new LabelPlacement(Car, Renderer.ShapeMapper(Route.Latitude, Location.Longitude, Location.Latitude), LevelValue.Item);
            }

            // Машина за пределами экрана - проверяем стрелку на краю
            if (!Highlighted
                || !(_X > Anchor.Longitude - Diagonal && _X < Anchor.Longitude + Diagonal
                    && _Y > Anchor.Latitude - Diagonal && _Y < Anchor.Latitude + Diagonal))
                continue;

            // Only reached for a car outside the window; the 8-point outline around the edge
            // anchor is the polygon actually tested.
            Renderer.OutlineDrawer(Outline, Anchor.Heading, Anchor.Longitude, Anchor.Latitude);
            if (Mathematics.pointInsidePoligon(_X, _Y, Outline) != ePointToPoly.Outside)
                return new LabelPlacement(Car, Renderer.ArcMapper(Anchor.Heading, Anchor.Longitude, Anchor.Latitude), LevelValue.Item);
        }

        return null;
    }

    internal void SetTrail(double _Longitude, double _Latitude, DateTime _Time, Color _Color, double _Run)
    {
        // Replaces the selected car's marked position; DrawPosition and the second row of
        // DrawTripPanel read it back from CarInfoForMap.Position.
        SelectedCar.Position = new MapPosition(_Longitude, _Latitude, _Time, _Color, _Run);
    }

    internal Guid GetFirstCarId()
    {
        // Guid.Empty stands for "no car" both when no array was set and when the array is empty.
        if (Cars == null || Cars.Length == 0)
            return Guid.Empty;

        return Cars[0].SessionId;
    }

    /// <summary>
    /// Отрисовка всех машин на карте
    /// </summary>
    internal void DrawCars(Graphics _Graphics, float _Scale, MapViewport _View, object _Context)
    {
        // Draws synchronously from live fields; unlike DrawState there is no snapshot, no
        // cancellation, and UseFilter is always off, so cars are never drawn monochrome here.
        if (!IsVisible || Cars == null)
            return;

        CarInfoForMap[] CarList = Cars;
        MapViewport View = _View;
        object LayerContext = _Context;
        int Width = View.ViewWidth;
        int Height = View.ViewHeight;
        int[][] Rows = new int[][] { Rows1, Rows2, Rows3, Rows4 };
        // Level 5 gives index 0 (Rows1) and 20 gives index 3 (Rows4); the Paths array is shared
        // with DrawContext, not copied.
        int[] Paths = Level > 0 ? Rows[Level / 5 - 1] : null;

        SymbolRenderer Renderer = new SymbolRenderer(_Graphics, _Scale, Width, Height);
        // Renderer sizing must be chosen before the DrawContext is built, because the constructor
        // reads Scale, SymbolExtent, ScaledOffsetWidth and ScaledSize from it.
        Renderer.SelectRenderer(BaseSize);
        Renderer.SelectPaths(ScaleFactor);

        DrawContext Context = new DrawContext(_Graphics, Paths, Renderer, ArrowSize);
        Context.Inverted = DisplayMode != 1;
        Context.ShowMarkerIcon = ShowMarkers;
        Context.Anchor = DisplayMode == 2 ? 0 : Offset;
        bool Relative = DrawMode == DrawModeCar.Point;
        Context.RelativeMode = Relative;
        Context.Rotates = !Relative;
        Context.ShowPoints = ShowPoints;
        // Formatters are fetched only when UseFormatters is set; CreateLabel uses them only when
        // Rotates is also true.
        Context.Formatters = UseFormatters ? ((IAutoGRAPHShell)Shell).GetFormatters() : null;
        Context.UseFilter = false;
        Context.Highlight = Highlighted;
        Context.ShowAll = DisplayMode != 2;
        Context.ShowPlate = ShowPlate;
        Context.TrailColor = TrailColor;
        Context.Multiple = CarList.Length > 1;
        Context.ShowName = ShowNames;

        // One timestamp for the whole pass keeps the age test and the context's Now the same for
        // every car.
        DateTime Now = DateTime.UtcNow;
        Context.Now = Now;
        TimeSpan StaleTime = TimeSpan.FromMinutes(StaleMinutes);
        CarInfoForMap Active = null;

        for (int i = 0; i < CarList.Length; i++)
        {
            CarInfoForMap Car = CarList[i];
            TripSegment Route = Car.RouteData;
            if (Route == null)
                continue;

            // Route.StartTime is compared with UtcNow, so it is taken to be in UTC, as
            // DrawTripPanel assumes for EndTime.
            TimeSpan Age = Now - Route.StartTime;
            if (IgnoreRecent && DrawMode == DrawModeCar.Normal)
            {
                if (Age > StaleTime)
                    continue;
                // With IgnoreStale, only routes with a zero Duration remain, after the age check.
                if (IgnoreStale && Route.Duration != TimeSpan.Zero)
                    continue;
            }

            // Активная машина рисуется последней, поверх остальных
            if (Car.IsActive)
                Active = Car;
            else
                DrawCar(Car, Context, View, LayerContext, Width, Height);
        }

        // The held-back car is drawn with a null worker, matching the other DrawCar calls in this
        // method.
        if (Active != null)
            DrawCar(Active, Context, View, LayerContext, Width, Height, null);

        // Must run on every path so the brushes, pens, font and image attributes made by the
        // DrawContext are disposed.
        ReleaseContext(Context);
    }

    /// <summary>
    /// Выгрузка положений машин в файл KML
    /// </summary>
    internal bool ExportKml(string _Path)
    {
        // Returns false when no cars are set or when any step of building or saving the file
        // throws; the exception is swallowed.
        if (Cars != null)
        {
            try
            {
                KMLFile File = new KMLFile(_Path);

                for (int i = 0; i < Cars.Length; i++)
                {
                    CarInfoForMap Car = Cars[i];
                    TripSegment Route = Car.RouteData;
                    if (Route == null)
                        continue;

                    KMLPoint Placemark = new KMLPoint();
                    // Radius is fixed at 30 for every placemark.
                    Placemark.Radius = 30;
                    Placemark.Lat = Route.Coordinates.Latitude;
                    Placemark.Lng = Route.Coordinates.Longitude;
                    // Placemark name is the car's label with points, the same text CreateLabel
                    // uses when no formatter is active.
                    Placemark.Name = Car.BuildLabel(true);

                    // Truncates Route.Latitude down to a multiple of ten to pick the icon file:
                    // 47.8 becomes 47, then 40.
                    int IconIndex = (int)Route.Latitude;
                    IconIndex /= 10;
                    IconIndex *= 10;

                    KMLStyle Style = new KMLStyle(Color.Green, Color.Red, 1d);
                    Style.Icon = new KMLStyleIcon(ResourceStringTable.GetString(17635) + IconIndex.ToString() + ResourceStringTable.GetString(17419));
                    // Registers the style with the file for this placemark; CleanupStyles
                    // afterwards prunes the file's style list before saving.
                    KmlObjectEditor.EnsureStyleInFile(File, Placemark, Style);

                    File.Items.Add(Placemark);
                }

                File.CleanupStyles();
                // The document is saved to the same path that was passed to the KMLFile
                // constructor.
                File.ToXDocument().Save(_Path);
                return true;
            }
            catch
            {
            }
        }

        return false;
    }

    #endregion
    #region Вспомогательные методы

    /// <summary>
    /// Снимок настроек и машин для отрисовки
    /// </summary>
    private RenderState BuildState(MapViewport _View, object _Context, float _Zoom, bool _Visible, bool _Force)
    {
        // Stays null when there are no cars, or when AllowPickup is off and the call is not
        // forced; both drawing entry points then draw nothing.
        CarInfoForMap[] Copy = null;

        if (Cars != null && (_Force || AllowPickup))
        {
            Copy = new CarInfoForMap[Cars.Length];
            for (int i = 0; i < Cars.Length; i++)
                Copy[i] = new CarInfoForMap(Cars[i]);
        }

        // Every setting that DrawState reads is captured here; a setting added to DrawState must
        // also be added both here and to RenderState, or it keeps its default.
        return new RenderState()
        {
            Cars = Copy,
            View = _View,
            Context = _Context,
            UseFormatters = UseFormatters,
            Highlighted = Highlighted,
            DisplayMode = DisplayMode,
            ScaleFactor = ScaleFactor,
            BaseSize = BaseSize,
            ShowMarkers = ShowMarkers,
            StaleMinutes = StaleMinutes,
            Offset = Offset,
            IgnoreRecent = IgnoreRecent,
            IgnoreStale = IgnoreStale,
            Level = Level,
            ArrowSize = ArrowSize,
            Zoom = _Zoom,
            TrailColor = TrailColor,
            ShowPlate = ShowPlate,
            AllowPickup = AllowPickup,
            DrawMode = DrawMode,
            ShowPoints = ShowPoints,
            HasSelection = HasSelection,
            ShowNames = ShowNames,
            Enabled = IsVisible
        };
    }

    /// <summary>
    /// Отрисовка машин по сохранённому снимку настроек
    /// </summary>
    private void DrawState(Graphics _Graphics, CarInfoForMap[] _Cars, RenderState _State, int _Width, int _Height, MapViewport _View, object _Context, ProgressWorker _Worker)
    {
        int[][] Rows = new int[][] { Rows1, Rows2, Rows3, Rows4 };
        // Same level-to-row mapping as DrawCars, but read from the snapshot's Level.
        int[] Paths = _State.Level > 0 ? Rows[_State.Level / 5 - 1] : null;

        SymbolRenderer Renderer = new SymbolRenderer(_Graphics, _State.Zoom, _Width, _Height);
        Renderer.SelectRenderer(_State.BaseSize);
        Renderer.SelectPaths(_State.ScaleFactor);

        DrawContext Context = new DrawContext(_Graphics, Paths, Renderer, _State.ArrowSize);
        Context.ShowMarkerIcon = _State.ShowMarkers;
        Context.Inverted = _State.DisplayMode != 1;
        Context.Anchor = _State.DisplayMode == 2 ? 0 : _State.Offset;

        DateTime Now = DateTime.UtcNow;
        TimeSpan StaleTime = TimeSpan.FromMinutes(_State.StaleMinutes);
        CarInfoForMap Active = null;
        DrawModeCar Mode = _State.DrawMode;
        bool Relative = Mode == DrawModeCar.Point;
        bool Selection = _State.HasSelection;

        Context.RelativeMode = Relative;
        Context.Rotates = !Relative;
        Context.ShowPoints = _State.ShowPoints;
        // Unlike DrawCars, the snapshot's HasSelection drives UseFilter, so blinking cars are
        // drawn in monochrome in DrawSymbol.
        Context.UseFilter = Selection;
        Context.ShowAll = _State.DisplayMode != 2;
        Context.Highlight = _State.Highlighted;
        Context.Now = Now;
        Context.Formatters = _State.UseFormatters ? ((IAutoGRAPHShell)Shell).GetFormatters() : null;
        Context.ShowPlate = _State.ShowPlate;
        Context.TrailColor = _State.TrailColor;
        Context.Multiple = _Cars.Length > 1;
        Context.ShowName = _State.ShowNames;

        for (int i = 0; i < _Cars.Length; i++)
        {
            // Периодически проверяем отмену
            if (i % 10 == 0 && _Worker != null && _Worker.PollCancellation())
            {
                // Released before the early return so a cancelled pass still disposes its GDI+
                // objects.
                ReleaseContext(Context);
                return;
            }

            CarInfoForMap Car = _Cars[i];
            TripSegment Route = Car.RouteData;
            if (Route == null)
                continue;

            TimeSpan Age = Now - Route.StartTime;
            if (_State.IgnoreRecent && Mode == DrawModeCar.Normal)
            {
                if (Age > StaleTime)
                    continue;
                if (_State.IgnoreStale && Route.Duration != TimeSpan.Zero)
                    continue;
            }

            if (Car.IsActive)
                Active = Car;
            else
                DrawCar(Car, Context, _View, _Context, _Width, _Height);
        }

        if (Active != null)
            DrawCar(Active, Context, _View, _Context, _Width, _Height, _Worker);

        ReleaseContext(Context);
    }

    /// <summary>
    /// Disposes every disposable object created by the DrawContext field initialisers and
    /// constructor; the color matrices are not disposable. Each context must be released once,
    /// after its last use.
    /// </summary>
    private static void ReleaseContext(DrawContext _Context)
    {
        _Context.LabelFont.Dispose();
        _Context.WhiteBrush.Dispose();
        _Context.RedBrush.Dispose();
        _Context.ImageAttrs.Dispose();
        _Context.GreenPen.Dispose();
        _Context.GreenFill.Dispose();
        _Context.BlackPen.Dispose();
    }

    /// <summary>
    /// Отрисовка подписи машины с фотографиями
    /// </summary>
    private void DrawLabel(CarInfoForMap _Car, DrawContext _Context, LabelInfo _Label, PointDouble _Point, bool _Clamp, int _Width, int _Height, float _Padding)
    {
        // The context's shared brushes and pen are recoloured for each car, so their colors are
        // only valid until the next car is drawn.
        SolidBrush TextBrush = _Context.WhiteBrush;
        SolidBrush FillBrush = _Context.RedBrush;
        Pen BorderPen = _Context.BlackPen;
        Font LabelFont = _Context.LabelFont;

        FillBrush.Color = _Car.BaseColor;
        BorderPen.Color = _Car.BorderColor;

        // Контрастный цвет текста
        TextBrush.Color = 30 * FillBrush.Color.R + 59 * FillBrush.Color.G + 11 * FillBrush.Color.B > 12800
            ? Color.Black
            : Color.White;

        Graphics Canvas = _Context.Canvas;
        // LabelInfo.TextSize holds the full box size including photos, because CreateLabel passes
        // the measured text size as IconSize and the full size as TextSize.
        SizeF BoxSize = _Label.TextSize;
        // The label is centred horizontally on the car by subtracting half the box width before
        // clamping.
        PointF Position = GetLabelPosition((float)(_Point.Longitude - BoxSize.Width / 2f), (float)_Point.Latitude, _Width, _Height, BoxSize, _Padding, _Clamp);

        // An empty size skips the box but still draws the string at the computed position.
        if (!BoxSize.IsEmpty)
        {
            Canvas.FillRectangle(FillBrush, Position.X, Position.Y, BoxSize.Width - 1f, BoxSize.Height - 1f);
            Canvas.DrawRectangle(BorderPen, Position.X, Position.Y, BoxSize.Width - 1f, BoxSize.Height - 1f);
        }

        Canvas.DrawString(_Label.Text, LabelFont, TextBrush, Position);

        if (!_Label.HasExtra)
            return;

        // HasExtra is only true when CreateLabel saw a non-null Photos array with ShowPlate on, so
        // Photos is non-null here.
        Image[] Photos = _Car.Photos;
        Rectangle Target = new Rectangle();
        // Photos start just after the text width (IconSize) plus 2.5 pixels, inside the 4 extra
        // pixels CreateLabel reserved in both width and height.
        Target.X = (int)(Position.X + _Label.IconSize.Width + 2.5);
        Target.Y = (int)(Position.Y + 2.5);

        for (int i = 0; i < Photos.Length; i++)
        {
            Image Photo = Photos[i];
            if (Photo == null)
                continue;

            // Each image is locked while its size is read and it is drawn, the same lock used in
            // CreateLabel, so other drawing passes do not use the image at the same moment.
            lock (Photo)
            {
                Target.Width = Photo.Size.Width;
                Target.Height = Photo.Size.Height;
                Canvas.DrawImageUnscaledAndClipped(Photo, Target);
                Target.X += Photo.Width;
            }
        }
    }

    /// <summary>
    /// Положение подписи с учётом границ окна
    /// </summary>
    private PointF GetLabelPosition(float _X, float _Y, int _Width, int _Height, SizeF _Size, float _Padding, bool _Clamp)
    {
        // In clamp mode X is pushed fully inside the window and Y sits half a padding below the
        // point; a label above the top moves down by a padding, and one past the bottom moves
        // above the point by padding plus its height.
        if (_Clamp)
        {
            if (_X < 0f)
                _X = 0f;
            else if (_X + _Size.Width > _Width)
                _X = _Width - _Size.Width;

            _Y += _Padding / 2f;

            if (_Y < 0f)
                _Y += _Padding;
            else if (_Y + _Size.Height > _Height)
                _Y -= _Padding + _Size.Height;
        }
        else
        {
            // Without clamping, the label keeps a padding gap from each edge: at width 800 with a
            // 100-wide label and padding 10, X 750 becomes 690.
            if (_X < 0f)
                _X = _Padding;
            else if (_X + _Size.Width > _Width)
                _X = _Width - _Size.Width - _Padding;

            if (_Y < 0f)
                _Y = _Padding;
            else if (_Y > _Height - _Size.Height)
                _Y = _Height - _Padding - _Size.Height;
        }

        return new PointF(_X, _Y);
    }

    /// <summary>
    /// Подготовка текста подписи и её размеров
    /// </summary>
    private LabelInfo CreateLabel(CarInfoForMap _Car, DrawContext _Context, TimeSpan _Elapsed)
    {
        // Formatters format the elapsed time with a resource format only while images rotate;
        // otherwise the car builds its own label text.
        string Text = _Context.Formatters != null && _Context.Rotates
            ? _Context.Formatters.ToCustomString(_Elapsed, ResourceStringTable.GetString(17430))
            : _Car.BuildLabel(_Context.ShowPoints);

        SizeF TextSize = _Context.Canvas.MeasureString(Text, _Context.LabelFont);
        Image[] Photos = _Car.Photos;
        SizeF FullSize = new SizeF(TextSize);
        // Photo space is added only when ShowPlate is on and the car has a photo array; null
        // entries inside the array are skipped.
        bool HasPhotos = _Context.ShowPlate && Photos != null;

        if (HasPhotos)
        {
            for (int i = 0; i < Photos.Length; i++)
            {
                Image Photo = Photos[i];
                if (Photo == null)
                    continue;

                lock (Photo)
                {
                    FullSize.Width += Photo.Width;
                    // Each photo adds 4 pixels of height margin, and the box grows to the tallest
                    // photo.
                    int PhotoHeight = Photo.Height + 4;
                    if (FullSize.Height < PhotoHeight)
                        FullSize.Height = PhotoHeight;
                }
            }

            FullSize.Width += 4f;
        }

        // Argument order puts the text size into IconSize and the full size into TextSize;
        // DrawLabel relies on this.
        return new LabelInfo(TextSize, FullSize, HasPhotos, Text);
    }

    /// <summary>
    /// Отрисовка изображений машины; возвращает отступ для подписи
    /// </summary>
    private float DrawSymbol(CarInfoForMap _Car, PointDouble _Point, Point _Size, SizeF _TextSize, DrawContext _Context)
    {
        // Returned unchanged on early exits, so the label still gets the base gap when no image is
        // drawn.
        float Padding = _Context.Padding;

        // Cars that are not enabled draw nothing when Inverted is off, which happens when
        // DisplayMode is 1.
        if (!_Context.Inverted && !_Car.IsEnabled)
            return Padding;

        if (_Car.Images == null || _Car.Images.Length == 0)
            return Padding;

        // Enabled cars are always centred (offset 0); the others take the anchor chosen by Offset,
        // where 1 is left, 2 up, 3 right and 4 down.
        PointF Shift = AnchorOffsets[_Car.IsEnabled ? 0 : _Context.Anchor];
        float X = (float)_Point.Longitude;
        float Y = (float)_Point.Latitude;

        // With no vertical shift, the returned padding grows to at least the symbol height so the
        // label clears the image.
        if (Shift.Y == 0f)
        {
            if (Padding < _Size.Y)
                Padding = _Size.Y;
        }
        else
            Y += Shift.Y > 0f ? _TextSize.Height : 0f;

        // Moves the symbol away from the point by half the padding plus half the symbol: with
        // anchor 3, padding 10 and a 32 by 32 symbol, X moves right by 21.
        Y += Shift.Y * (Padding / 2f + _Size.Y / 2);
        X += Shift.X * (Padding / 2f + _Size.X / 2);

        PointF[] Corners = _Context.TriangleBuffer;
        Graphics Canvas = _Context.Canvas;
        // Rotating mode draws every image (all bits set); otherwise Priority is a bit mask, so a
        // priority of 5 (binary 101) draws images 0 and 2.
        int Mask = _Context.Rotates ? -1 : _Car.Priority;
        // Monochrome applies only when the selection filter is on and the car is blinking.
        bool Monochrome = _Context.UseFilter && _Car.IsBlinking;

        for (int i = 0, Bit = 1; i < _Car.Images.Length; i++, Bit <<= 1)
        {
            if ((Mask & Bit) == 0)
                continue;

            AGInterfaces.UI.ImageProperties Picture = _Car.Images[i];
            ImageAttributes Attributes = _Context.ImageAttrs;
            ColorMatrix ColorTransform;

            // Цвет раскраски
            if (Picture.hue != EmptyHue)
            {
                ColorTransform = _Context.TintMatrix;
                Color Hue = Picture.hue;
                if (Monochrome)
                    Hue = 30 * Hue.R + 59 * Hue.G + 11 * Hue.B > 12800 ? Color.Black : Color.White;
                Mathematics.EditColorMatrix(Hue, ColorTransform);
            }
            else if (Monochrome)
            {
                ColorTransform = _Context.TintMatrix;
                Mathematics.EditColorMatrix(Color.White, ColorTransform);
            }
            else
                ColorTransform = _Context.NormalMatrix;

            // Прозрачность
            ColorTransform.Matrix33 = Picture.opaque / 100f;
            // The shared ImageAttributes is reset for every image, so the matrix chosen just above
            // is the one applied.
            Attributes.SetColorMatrix(ColorTransform, ColorMatrixFlag.Default, ColorAdjustType.Bitmap);

            if (_Context.ShowMarkerIcon && Picture.turn)
            {
                // The transform is saved and restored around drawing so the translate and rotate
                // do not affect later drawing on the same Graphics.
                Matrix SavedTransform = Canvas.Transform;

                // Поворачиваем изображение по курсу машины
                Canvas.TranslateTransform(X, Y);
                // Route.Latitude is used as the rotation angle in degrees, the same value
                // GetLabelPlacement uses for the hit polygon.
                Canvas.RotateTransform((float)_Car.RouteData.Latitude);

                float Left = -(float)_Size.X / 2f;
                float Top = -(float)_Size.Y / 2f;

                // Three destination points (upper-left, upper-right, lower-left) define the
                // drawing parallelogram for Graphics.DrawImage, centred on the origin of the
                // translated space.
                Corners[0].X = Left;
                Corners[0].Y = Top;
                Corners[1].X = Left + _Size.X;
                Corners[1].Y = Top;
                Corners[2].X = Left;
                Corners[2].Y = Top + _Size.Y;

                // The source rectangle uses the symbol size from GetSymbolSize, which is taken
                // from the first image, so other images are cropped or padded to that size.
                RectangleF Source = new RectangleF(0f, 0f, _Size.X, _Size.Y);

                lock (Picture.image)
                    Canvas.DrawImage(Picture.image, Corners, Source, GraphicsUnit.Pixel, Attributes);

                Canvas.Transform = SavedTransform;
                SavedTransform.Dispose();
            }
            else
            {
                // The unrotated path builds the same three corners directly in window coordinates
                // around X and Y.
                float Left = X - _Size.X / 2f;
                float Top = Y - _Size.Y / 2f;

                Corners[0].X = Left;
                Corners[0].Y = Top;
                Corners[1].X = Left + _Size.X;
                Corners[1].Y = Top;
                Corners[2].X = Left;
                Corners[2].Y = Top + _Size.Y;

                RectangleF Source = new RectangleF(0f, 0f, _Size.X, _Size.Y);

                lock (Picture.image)
                    Canvas.DrawImage(Picture.image, Corners, Source, GraphicsUnit.Pixel, Attributes);
            }
        }

        return Padding;
    }

    /// <summary>
    /// Отрисовка зоны вокруг машины
    /// </summary>
    private void DrawRadius(DrawContext _Context, CarInfoForMap _Car, MapViewport _View, object _Data, PointDouble _Center)
    {
        // Skipped when the radius is zero, negative or NaN, or when the ellipse coordinates are
        // not ready.
        if (!(_Car.Radius > 0d) || !_Car.EllipseCoordinates.IsReady)
            return;

        PointDouble Edge = _Context.ScratchPoint;
        // The projected edge point gives both half-axes: its horizontal distance from the centre,
        // and its vertical distance with the sign flipped because screen Y grows downward.
        _View.DrawIntermediatePoint(_Car.EllipseCoordinates, Edge, _Data);

        double RadiusX = Edge.Longitude - _Center.Longitude;
        double RadiusY = _Center.Latitude - Edge.Latitude;

        // Слишком маленькую зону не рисуем
        if (!(RadiusX > 5d) && !(RadiusY > 5d))
            return;

        float Left = (float)(_Center.Longitude - RadiusX);
        float Top = (float)(_Center.Latitude - RadiusY);
        float EllipseWidth = (float)(RadiusX * 2d);
        float EllipseHeight = (float)(RadiusY * 2d);

        Graphics Canvas = _Context.Canvas;
        // Shared fill and pen are recoloured per car, as DrawLabel does for its brushes.
        _Context.GreenFill.Color = _Car.FillColor;
        _Context.GreenPen.Color = _Car.HighlightColor;
        Canvas.FillEllipse(_Context.GreenFill, Left, Top, EllipseWidth, EllipseHeight);
        Canvas.DrawEllipse(_Context.GreenPen, Left, Top, EllipseWidth, EllipseHeight);
    }

    /// <summary>
    /// Отрисовка промежуточных точек маршрута
    /// </summary>
    private void DrawWaypoints(CarInfoForMap _Car, SymbolRenderer _Renderer, DrawContext _Context, MapViewport _View, object _Data, PointDouble _Origin)
    {
        int[] Rows = _Context.RowIndexes;

        // Nothing is drawn without waypoints, distances, or a row set from Level.
        if (_Car.Waypoints == null || _Car.Distances == null || Rows == null)
            return;

        PointDouble Location = _Context.ScratchPoint;
        IntermediateCoordinates[] Waypoints = _Car.Waypoints;
        EdgeAnchor[] Anchors = _Context.EdgeAnchors;

        // A square of ScaledOffset around the car's screen point decides which waypoints count as
        // close to the car.
        double Left = _Origin.Longitude - _Renderer.ScaledOffset;
        double Right = _Origin.Longitude + _Renderer.ScaledOffset;
        double Bottom = _Origin.Latitude - _Renderer.ScaledOffset;
        double Top = _Origin.Latitude + _Renderer.ScaledOffset;

        int Count = 0;
        int Inside = 0;

        for (int i = 0; i < Rows.Length; i++)
        {
            int Index = Rows[i];
            if (Index >= Waypoints.Length)
                break;

            _View.DrawIntermediatePoint(Waypoints[Index], Location, _Data);
            Anchors[i].Longitude = Location.Longitude;
            Anchors[i].Latitude = Location.Latitude;
            // Heading slots in the shared EdgeAnchors are reused here to carry the per-waypoint
            // value from Distances.
            Anchors[i].Heading = _Car.Distances[Index];

            // Точки рядом с машиной
            if (Left < Location.Longitude && Location.Longitude < Right
                && Bottom < Location.Latitude && Location.Latitude < Top)
                Inside++;

            Count++;
        }

        // When every projected waypoint lies near the car, or none was projected, no waypoint
        // markers are drawn.
        if (Inside >= Count)
            return;

        float BaseScale = _Renderer.Scale;

        // Drawn from the last projected point to the first, so the first index ends up on top.
        for (int i = Count - 1; i >= 0; i--)
        {
            // Scale shrinks with the row position: with five rows the factors are 0.8, 0.675,
            // 0.55, 0.425 and 0.3.
            _Renderer.Scale = BaseScale * (0.8f - i * 0.5f / (Rows.Length - 1));
            _Renderer.ActiveRenderer(Anchors[i].Heading, Anchors[i].Longitude, Anchors[i].Latitude, _Car.BaseColor);
        }

        // The shared renderer's scale is restored so the following cars are drawn at the normal
        // size.
        _Renderer.Scale = BaseScale;
    }

    /// <summary>
    /// Отрисовка стрелки у края окна
    /// </summary>
    private void DrawEdgeArrow(SymbolRenderer _Renderer, double _X, double _Y, bool _Clamp, Color _Color)
    {
        if (_Clamp)
        {
            // When clamped, the arrow centre stays at least half a margin inside each window edge.
            double Margin = _Renderer.ScaledOffsetWidth;

            if (_X < Margin / 2d)
                _X = Margin / 2d;
            else if (_X > _Renderer.Width - Margin / 2d)
                _X = _Renderer.Width - Margin / 2d;

            if (_Y < Margin / 2d)
                _Y = Margin / 2d;
            else if (_Y > _Renderer.Height - Margin / 2d)
                _Y = _Renderer.Height - Margin / 2d;
        }

        // The arrow is drawn with angle 0, whatever the edge.
        _Renderer.QuaternaryRenderer(0d, (float)_X, (float)_Y, _Color);
    }

    /// <summary>
    /// Вычисляет точку и направление стрелки у края окна;
    /// возвращает true, если машина видна на экране
    /// </summary>
    private bool ComputeEdgeAnchor(EdgeAnchor _Anchor, Point _Size, DrawContext _Context, PointDouble _Point, int _Width, int _Height, bool _Enabled)
    {
        // Start from the padding; a centred symbol (zero shift) widens each margin to the symbol
        // size, so a 32-pixel symbol counts as visible until its centre is more than 16 pixels
        // outside.
        float MarginX = _Context.Padding;
        float MarginY = _Context.Padding;
        PointF Shift = AnchorOffsets[_Enabled ? 0 : _Context.Anchor];

        if (Shift.Y == 0f && Shift.X == 0f)
        {
            if (MarginY < _Size.Y)
                MarginY = _Size.Y;
            if (MarginX < _Size.X)
                MarginX = _Size.X;
        }

        // Левее окна
        if (_Point.Longitude < -(MarginX / 2f))
        {
            // Left and right tests come first and handle the corners with diagonal headings: 315
            // for above-left and 225 for below-left, with the anchor Y clamped into the window.
            _Anchor.Heading = _Point.Latitude < 0d ? 315 : _Point.Latitude > _Height ? 225 : 270;
            _Anchor.Longitude = 0d;
            _Anchor.Latitude = _Point.Latitude < 0d ? 0d : _Point.Latitude > _Height ? _Height : _Point.Latitude;
            return false;
        }

        // Правее окна
        if (_Point.Longitude > _Width + MarginX / 2f)
        {
            // Right side mirrors the left: 45 for above-right, 135 for below-right and 90
            // otherwise, with the anchor pinned to the right edge.
            _Anchor.Heading = _Point.Latitude < 0d ? 45 : _Point.Latitude > _Height ? 135 : 90;
            _Anchor.Longitude = _Width;
            _Anchor.Latitude = _Point.Latitude < 0d ? 0d : _Point.Latitude > _Height ? _Height : _Point.Latitude;
            return false;
        }

        // Выше окна
        if (_Point.Latitude < -(MarginY / 2f))
        {
            // Only reached when the car is horizontally in range, so the heading is straight up
            // (0) and X is kept as it is.
            _Anchor.Heading = 0d;
            _Anchor.Longitude = _Point.Longitude;
            _Anchor.Latitude = 0d;
            return false;
        }

        // Ниже окна
        if (_Point.Latitude > _Height + MarginY / 2f)
        {
            _Anchor.Heading = 180d;
            _Anchor.Longitude = _Point.Longitude;
            _Anchor.Latitude = _Height;
            return false;
        }

        // True also for a car just outside the window but within the half-margin.
        return true;
    }

    /// <summary>
    /// Размер изображения машины
    /// </summary>
    private Point GetSymbolSize(CarInfoForMap _Car, DrawContext _Context)
    {
        // Uses the first image's pixel size when the symbol is shown; otherwise a square of the
        // padding, so hidden cars still get a hit and margin area.
        if ((_Context.Inverted || _Car.IsEnabled)
            && _Car.Images != null
            && _Car.Images.Length != 0)
        {
            Image Picture = _Car.Images[0].image;

            // Locked while reading the size, matching the other locks on car images.
            lock (Picture)
                return new Point(Picture.Size);
        }

        return new Point((int)_Context.Padding, (int)_Context.Padding);
    }

    /// <summary>
    /// Отрисовка отметки выбранного положения
    /// </summary>
    private void DrawPosition(CarInfoForMap _Car, SymbolRenderer _Renderer, DrawContext _Context, MapViewport _View, object _Data)
    {
        MapPosition Position = _Car.Position;
        // Nothing is marked until SetTrail has set a position for this car.
        if (Position == null)
            return;

        PointDouble Location = _Context.ScratchPoint;
        _View.DrawIntermediatePoint(Position.Coordinates, Location, _Data);

        double X = Location.Longitude;
        double Y = Location.Latitude;

        // Strict bounds, so a point on the window edge is not drawn.
        if (!(X > 0d && X < _Renderer.Width && Y > 0d && Y < _Renderer.Height))
            return;

        float BaseScale = _Renderer.Scale;
        // Drawn at 60 percent of the current scale, then restored so other markers keep their
        // size.
        _Renderer.Scale = BaseScale * 0.6f;
        _Renderer.QuinaryRenderer(0d, X, Y, Position.Color);
        _Renderer.Scale = BaseScale;
    }

    /// <summary>
    /// Отрисовка панели с данными поездки
    /// </summary>
    private void DrawTripPanel(CarInfoForMap _Car, DrawContext _Context, bool _ShowPosition, int _Width, int _Height)
    {
        Graphics Canvas = _Context.Canvas;
        TripSegment Route = _Car.RouteData;
        if (Route == null)
            return;

        SolidBrush TextBrush = _Context.WhiteBrush;
        SolidBrush PanelBrush = _Context.RedBrush;
        // The shared brushes are recoloured here for a dark, semi-transparent panel with white
        // text.
        PanelBrush.Color = Color.FromArgb(200, 10, 10, 10);
        TextBrush.Color = Color.White;

        // Время
        DateTime EndTime = Route.EndTime;
        // EndTime is treated as UTC and shown in the car's own time zone.
        DateTime LocalTime = TimeZoneInfo.ConvertTimeFromUtc(EndTime, _Car.TimeZone);
        string Text = LocalTime.ToString(ResourceStringTable.GetString(17444));
        SizeF TextSize = Canvas.MeasureString(Text, InfoFont);
        // The first row sits 5 pixels above the window bottom and spans 319 pixels from X 5.
        float Top = _Height - 5 - TextSize.Height;
        Canvas.FillRectangle(PanelBrush, 5f, Top, 319f, TextSize.Height - 1f);
        Canvas.DrawString(Text, InfoFont, TextBrush, 5f, Top);

        // Скорость
        Text = string.Format(ResourceStringTable.GetString(17457), Route.Speed, SpeedUnit);
        TextSize = Canvas.MeasureString(Text, InfoFont);
        // Speed text is right-aligned to X 185, just left of the speed bars that start at 187.
        Canvas.DrawString(Text, InfoFont, TextBrush, 185f - TextSize.Width, Top);

        // Шкала скорости
        float BarBottom = _Height - 5 - 4;
        float BarTop = BarBottom - 1f;
        float BarX = 187f;
        // One bar per 3 speed units, up to 30 bars: a speed of 45 lights 15, and 90 or more lights
        // all of them.
        int Bars = (int)(Route.Speed / 3d);
        Pen BarPen = _Context.GreenPen;
        BarPen.Width = 1f;

        for (int i = 0; i < 30; i++)
        {
            // Every fifth bar raises the top by a pixel, so bar heights grow in steps from 2 to 7
            // pixels.
            if (i % 5 == 0)
                BarTop--;

            if (i < Bars)
            {
                if (i < 15)
                    BarPen.Color = ColorExtenders.mixedColor(Color.Lime, Color.Yellow, (15 - i) * 100 / 15);
                else
                    BarPen.Color = ColorExtenders.mixedColor(Color.Yellow, Color.Red, (30 - i) * 100 / 15);

                Canvas.DrawLine(BarPen, BarX, BarBottom, BarX, BarTop);
            }
            else
                Canvas.DrawLine(Pens.Black, BarX, BarBottom, BarX, BarTop);

            BarX += 2f;
        }

        // Пробег
        double Distance = Route.Distance / 1000d;
        Text = string.Format(ResourceStringTable.GetString(17476), Distance, KmUnit);
        TextSize = Canvas.MeasureString(Text, InfoFont);
        Canvas.DrawString(Text, InfoFont, TextBrush, 325f - TextSize.Width, Top);

        if (!_ShowPosition)
            return;

        MapPosition Position = _Car.Position;
        if (Position == null)
            return;

        // Разница с выбранным положением
        TimeSpan Gap;
        string Direction;

        // The direction word is left empty when the two times differ by less than one second.
        if (EndTime > Position.Timestamp)
        {
            Gap = EndTime - Position.Timestamp;
            Direction = Gap.TotalSeconds >= 1d ? AheadLabel : string.Empty;
        }
        else
        {
            Gap = Position.Timestamp - EndTime;
            Direction = Gap.TotalSeconds >= 1d ? BehindLabel : string.Empty;
        }

        // Kilometres between the route end and the marked position's run value.
        double DistanceLeft = Distance - Position.Run / 1000d;
        // Equality means Position.Run added nothing (for example a run of 0), and the second row
        // is not drawn.
        if (DistanceLeft == Distance)
            return;

        // Gaps of one day or more use the format with days; shorter ones use the hours format.
        Text = Gap.TotalDays >= 1d
            ? Gap.ToString(ResourceStringTable.GetString(17500))
            : Gap.ToString(ResourceStringTable.GetString(17483));
        TextSize = Canvas.MeasureString(Text, InfoFont);
        // The second row is stacked 2 pixels above the first.
        Top -= 2f + TextSize.Height;
        Canvas.FillRectangle(PanelBrush, 5f, Top, 319f, TextSize.Height - 1f);

        // Centres the 13-pixel icon vertically within the row height.
        float IconTop = (TextSize.Height - 13f) / 2f;
        lock (DirectionIcon)
            Canvas.DrawImageUnscaledAndClipped(DirectionIcon, new Rectangle(6, (int)(Top + IconTop), 13, 13));

        Canvas.DrawString(Text, InfoFont, TextBrush, 185f - TextSize.Width, Top);
        Canvas.DrawString(Direction, InfoFont, TextBrush, 185f, Top);

        Text = string.Format(ResourceStringTable.GetString(17476), DistanceLeft, KmUnit);
        TextSize = Canvas.MeasureString(Text, InfoFont);
        Canvas.DrawString(Text, InfoFont, TextBrush, 325f - TextSize.Width, Top);
    }

    #endregion
    #region Вложенные типы

    /// <summary>
    /// Текст подписи и её размеры
    /// </summary>
    private struct LabelInfo
    {
        /// <summary>
        /// Holds the measured text size alone; DrawLabel uses its width to place photos after the
        /// text.
        /// </summary>
        internal SizeF IconSize;
        /// <summary>
        /// Holds the whole label box, text plus photos and margins.
        /// </summary>
        internal SizeF TextSize;
        /// <summary>
        /// True only when photo space was added in CreateLabel.
        /// </summary>
        internal bool HasExtra;
        internal string Text;

        internal LabelInfo(SizeF _IconSize, SizeF _TextSize, bool _HasExtra, string _Text)
        {
            IconSize = _IconSize;
            TextSize = _TextSize;
            HasExtra = _HasExtra;
            Text = _Text;
        }
    }

    /// <summary>
    /// Точка и направление стрелки у края окна
    /// </summary>
    private class EdgeAnchor
    {
        /// <summary>
        /// Degrees, with 0 pointing up and 90 right in ComputeEdgeAnchor; DrawWaypoints reuses it
        /// for a waypoint's distance value.
        /// </summary>
        internal double Heading;
        internal double Longitude;
        internal double Latitude;
    }

    /// <summary>
    /// Общие объекты для отрисовки
    /// </summary>
    private class DrawContext
    {
        /// <summary>
        /// One slot per row index, created only when a row set was given; null otherwise.
        /// </summary>
        internal EdgeAnchor[] EdgeAnchors;
        internal Font LabelFont;
        internal Graphics Canvas;
        internal int[] RowIndexes;
        internal float BaseScale;
        internal float ScaleStep;
        /// <summary>
        /// Base gap around symbols, from the renderer's scaled offset width; DrawSymbol and
        /// ComputeEdgeAnchor may enlarge local copies of it.
        /// </summary>
        internal float Padding;
        internal float Gap;
        internal int Anchor;
        internal bool Inverted;
        internal bool ShowMarkerIcon;
        internal bool Rotates;
        internal bool RelativeMode;
        internal bool ShowPoints;
        internal bool UseFilter;
        internal SymbolRenderer Projection;
        internal bool ShowAll;
        internal bool Highlight;
        internal DateTime Now;
        internal IDataViewerFormatters Formatters;
        internal bool ShowPlate;
        internal Color TrailColor;
        internal bool Multiple;
        internal bool ShowName;
        /// <summary>
        /// The brushes, pens, matrices and scratch points are shared by every car in a pass and
        /// recoloured or overwritten per car, so a context is used by one pass at a time.
        /// </summary>
        internal SolidBrush WhiteBrush = new SolidBrush(Color.White);
        internal SolidBrush RedBrush = new SolidBrush(Color.Red);
        internal ColorMatrix NormalMatrix = new ColorMatrix();
        internal ColorMatrix TintMatrix = new ColorMatrix();
        internal ImageAttributes ImageAttrs = new ImageAttributes();
        /// <summary>
        /// Three points, as needed by the parallelogram form of Graphics.DrawImage.
        /// </summary>
        internal PointF[] TriangleBuffer = new PointF[3];
        internal PointDouble ScratchPoint = new PointDouble();
        internal Pen GreenPen = new Pen(Color.FromArgb(100, Color.Green));
        internal SolidBrush GreenFill = new SolidBrush(Color.FromArgb(30, Color.Green));
        internal Pen BlackPen = new Pen(Color.Black, 1f);
        internal PointDouble ScratchPoint2 = new PointDouble();
        internal EdgeAnchor ScratchEdge = new EdgeAnchor();

        internal DrawContext(Graphics _Canvas, int[] _Rows, SymbolRenderer _Projection, int _FontSize)
        {
            Canvas = _Canvas;
            Projection = _Projection;
            // The renderer must already be configured, since scale and sizes are read once here
            // and not updated afterwards.
            BaseScale = _Projection.Scale;
            ScaleStep = _Projection.SymbolExtent;
            Padding = _Projection.ScaledOffsetWidth;
            Gap = _Projection.ScaledSize;
            RowIndexes = _Rows;

            if (_Rows != null)
            {
                EdgeAnchors = new EdgeAnchor[_Rows.Length];
                for (int i = 0; i < EdgeAnchors.Length; i++)
                    EdgeAnchors[i] = new EdgeAnchor();
            }
            else
                EdgeAnchors = null;

            // Font size comes from the ArrowSize argument; this font is disposed by
            // ReleaseContext.
            LabelFont = new Font(ResourceStringTable.GetString(17806), _FontSize, FontStyle.Regular);
        }
    }

    /// <summary>
    /// Снимок машин и настроек слоя для отрисовки
    /// </summary>
    private class RenderState
    {
        internal CarInfoForMap[] Cars;
        internal object Context;
        internal MapViewport View;
        internal bool UseFormatters;
        internal bool Highlighted;
        internal int DisplayMode;
        internal int BaseSize;
        internal int ScaleFactor;
        internal bool ShowMarkers;
        internal int Offset;
        internal bool IgnoreRecent;
        internal bool IgnoreStale;
        internal int Level;
        internal int ArrowSize;
        internal float Zoom;
        internal Color TrailColor;
        internal bool ShowPlate;
        internal bool Enabled;
        internal bool AllowPickup;
        internal DrawModeCar DrawMode;
        internal bool ShowPoints;
        internal bool HasSelection;
        internal bool ShowNames;
        /// <summary>
        /// The default matches the layer's field, but BuildState always overwrites it.
        /// </summary>
        internal int StaleMinutes = 10;
    }

    #endregion
}
