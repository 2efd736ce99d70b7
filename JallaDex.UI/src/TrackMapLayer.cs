/*
 * Renders car tracks as a map layer by way of an offscreen bitmap. SetTrackData fills parallel
 * arrays of track views and status tables, and ResetTrackData copies the selected statuses into
 * the views; both clear a dirty flag. ResolveValue and ResolveDefaultValue capture the display
 * flags in a CarDisplayState, which DrawOverlay and CreateItemImage then read. DrawOverlay draws
 * the routes and statuses into a bitmap sized to the viewport and copies it to the target. When
 * the state allows reuse and the last pass was not cancelled, later calls only copy the cached
 * bitmap again, faded through a color matrix when the scale is below one.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Text;
using AGInterfaces;
using JallaDex;
using JallaDex.UI;
using JallaDex.UI.Properties;
using GeoClasses;

internal sealed partial class TrackMapLayer : ShellHost
{
    #region Доп. атрибуты класса
    private const float LineWidth = 2.0F;
    private const string TimestampFormat = "dd.MM.yy HH:mm:ss";
    private const int MaxPointCount = 100000;
    private const int SampleStep = 2;
    /// <summary>
    /// Draws into buffer. DrawOverlay disposes and recreates it whenever buffer is resized, so it
    /// never outlives its bitmap.
    /// </summary>
    private Graphics canvas;

    private Color LineColor = Color.Red;
    /// <summary>
    /// A 1x1 placeholder until the first DrawOverlay call resizes it to the viewport.
    /// </summary>
    private Bitmap buffer = new Bitmap(1, 1);
    /// <summary>
    /// Stays equal to the full size of buffer. It serves as the destination rectangle and the
    /// source size when the bitmap is blitted with an alpha factor.
    /// </summary>
    private Rectangle drawBounds = new Rectangle(0, 0, 1, 1);
    /// <summary>
    /// Starts as the identity matrix, and only Matrix33, the alpha multiplier, is ever changed. A
    /// scale of 0.5 therefore copies the cached bitmap at half opacity with its colors unchanged.
    /// </summary>
    private ColorMatrix colorMatrix = new ColorMatrix();
    private ImageAttributes imageAttributes = new ImageAttributes();
    /// <summary>
    /// Если true, однократный вызов BitBlt, если false то собственноручная отрисовка
    /// </summary>
    private bool isBitmapStale;
    /// <summary>
    /// Each full redraw clears this flag, and it is set again only when DrawRoute returns true for
    /// some track. While it is false, the status pass and the final blit are skipped, and a later
    /// reuse call returns without drawing anything.
    /// </summary>
    private bool isFirstPass = true;
    /// <summary>
    /// Read by index together with AlignScaleX, the nine pairs form a 3x3 grid. Y steps through 1,
    /// 0.5 and 0 once per group of three entries, while X cycles through 1, 0.5 and 0 within each
    /// group.
    /// </summary>
    private float[] AlignScaleY = new float[] { 1.0F, 1.0F, 1.0F, 0.5F, 0.5F, 0.5F, 0.0F, 0.0F, 0.0F };
    private float[] AlignScaleX = new float[] { 1.0F, 0.5F, 0.0F, 1.0F, 0.5F, 0.0F, 1.0F, 0.5F, 0.0F };
    private const int MaxTrackCount = 150;
    private const float StrokeScale = 2.0F;

    /// <summary>
    /// SetTrackData and ResetTrackData clear this flag, and ResolveValue sets it. Because of that,
    /// the first state built after new data always forces a full redraw.
    /// </summary>
    private bool isDirty;

    internal bool ShowDirection = true;

    internal string LabelPrimary = ResourceStringTable.GetString(22703);

    internal string EndLabel = ResourceStringTable.GetString(22698);

    internal string DurationLabel = ResourceStringTable.GetString(22705);

    internal bool ShowPhotos, ShowCircles, ShowPolygons;

    internal bool ShowCarIcons;

    internal bool ShowTrackLines;

    /// <summary>
    /// Прозрачность трека
    /// </summary>
    internal int TrackAlpha = 255;

    /// <summary>
    /// Passed on as SelectedIndex, which becomes the last constructor argument of DrawContext.
    /// </summary>
    internal int LineThickness = 8;

    internal bool UseAntiAlias = true;

    internal DrawModeCar CarDrawMode = DrawModeCar.Arrow;

    internal bool ShowCarLabels = true;
    internal bool HideInactiveTracks;
    internal bool ShowCarInfo = true;

    internal bool IncludeHidden;
    /// <summary>
    /// Parallel to entries and selectedStatuses. All three arrays have the same length, and the
    /// same index refers to the same track.
    /// </summary>
    private SortedDictionary<string, TrackStatusesInfo>[] statusesPerTrack;
    private List<TrackStatusesInfo>[] selectedStatuses;
    /// <summary>
    /// When escort cars are given, they fill the leading slots, and the main track is always the
    /// last element. A slot is null when its car was null.
    /// </summary>
    private CarTrackView[] entries;
    private SourceInfo sourceInfo;
    private Image mapIcon;

    private const int MaxPointSpan = 5;
    internal Color CustomColor = Color.FromArgb(255, 226, 0, 127);
    /// <summary>
    /// Used as the state's Scale only while UseCustomOpacity is set. Otherwise the scale is 1,
    /// which means the buffer is copied without fading.
    /// </summary>
    internal float PointScale = 1f;
    internal bool UseCustomOpacity;
    internal bool IsVisible2 = true;
    #endregion



    internal TrackMapLayer()
    {
        mapIcon = Resources.BitmapIcon39;
        canvas = Graphics.FromImage(buffer);
        canvas.SmoothingMode = SmoothingMode.AntiAlias;
        canvas.TextRenderingHint = TextRenderingHint.ClearTypeGridFit;
        ClipBounds = LevelValue.High;
    }

    /// <summary>
    /// Captures the current layer flags in a new state object each time, so drawing does not see
    /// flag changes made after this call.
    /// </summary>
    internal override object ResolveValue(MapViewport viewport, object tag, float zoom, bool canUseBuffer)
    {
        CarDisplayState state = new CarDisplayState
        {
            Status = viewport,
            Tag = tag,
            Cars = entries,
            SelectedIndex = LineThickness,
            IsActive = UseAntiAlias,
            IsHighlighted = ShowTrackLines,
            IsFollowing = ShowCarIcons,
            IsHovered = ShowCarLabels,
            IsPinned = ShowCarInfo,
            IsStale = HideInactiveTracks,
            ShowLabel = IsVisible,
            ShowTrail = IncludeHidden,
            ShowPhotos = ShowDirection,
            ShowMarker = ShowPhotos,
            IsFocused = ShowCircles,
            IsLocked = ShowPolygons,
            Opacity = TrackAlpha
        };
        state.Scale = UseCustomOpacity ? PointScale : 1f;
        // HasAlert permits reuse of the cached bitmap. For example, SetTrackData sets isDirty to
        // false, so the next call yields false and forces a redraw; later calls with canUseBuffer
        // true yield true.
        state.HasAlert = isDirty & canUseBuffer;
        isDirty = true;
        return state;
    }

    /// <summary>
    /// Builds the state without a viewport or tag. With IsDrawLabels set, only the track given in
    /// settings is shown, and its statuses are always drawn.
    /// </summary>
    internal override object ResolveDefaultValue(float zoom, TrackRenderSettings settings)
    {
        CarTrackView[] views = null;
        if (!settings.IsDrawLabels)
        {
            views = entries;
        }
        else if (settings.TrackPoints != null)
        {
            // If IsDrawLabels is set but TrackPoints is null, views stays null and nothing is
            // drawn.
            views = new CarTrackView[] { new CarTrackView(null, settings.TrackPoints, null, null, null, Color.Red, null) };
            views[0].Statuses = settings.TrackStatuses;
        }

        return new CarDisplayState
        {
            Status = null,
            Tag = null,
            Cars = views,
            SelectedIndex = LineThickness,
            IsActive = UseAntiAlias,
            IsHighlighted = !settings.IsDrawLabels && ShowTrackLines,
            IsFollowing = settings.IsDrawLabels ? settings.IsShowDirection : ShowCarIcons,
            IsHovered = ShowCarLabels,
            IsPinned = ShowCarInfo,
            IsStale = HideInactiveTracks,
            ShowLabel = IsVisible,
            ShowTrail = settings.IsDrawLabels || IncludeHidden,
            ShowPhotos = ShowDirection,
            ShowMarker = ShowPhotos,
            IsFocused = ShowCircles,
            IsLocked = ShowPolygons,
            Opacity = TrackAlpha,
            Scale = UseCustomOpacity ? PointScale : 1f
        };
    }


    #region InitializeCar(CarInfoForMap Car, TrackPoint[] Points, Circles[] Circles, PhotoInfo[] Photos, IUnitPolygon[] Polygons, Color DefaultColor, Coordinates[] Lines, SortedDictionary<string, TrackStatusesInfo> trackStatuses, SourceInfo sourceInfo, CarInfoForMap[] Cars)
    /// <summary>
    /// Инициализация
    /// </summary>
    /// <param name="Car">Информация об авто к которой привязана информация о треке</param>
    /// <param name="Points">Точки трека</param>
    /// <param name="Circles">Окружности вокруг точек трека</param>
    /// <param name="Photos">Фотоучётки трека</param>
    /// <param name="Polygons">Область трека</param>
    /// <param name="DefaultColor">Цвет трека по умолчанию</param>
    /// <param name="Lines">Линии трека</param>
    /// <param name="trackStatuses">Метки событий трека</param>
    /// <param name="sourceInfo">Информация об источнике данных</param>
    /// <param name="Cars">Авто, если трек сопровождения</param>
    internal void SetTrackData(CarInfoForMap Car, TrackPoint[] Points, Circles[] Circles, PhotoInfo[] Photos, IUnitPolygon[] Polygons, Color DefaultColor, Coordinates[] Lines, SortedDictionary<string, TrackStatusesInfo> trackStatuses, SourceInfo sourceInfo, CarInfoForMap[] Cars)
    {
        this.sourceInfo = sourceInfo;
        // A main track with at least one point is required. Otherwise all three arrays are set to
        // null, and later passes have nothing to draw.
        if (Points != null && Points.Length != 0)
        {
            CarTrackView view = new CarTrackView(Car, Points, Circles, Photos, Polygons, DefaultColor, Lines);
            if (Cars != null && Cars.Length != 0)
            {
                // With two escort cars, each array has three slots: escorts at indices 0 and 1 and
                // the main track at index 2.
                statusesPerTrack = new SortedDictionary<string, TrackStatusesInfo>[Cars.Length + 1];
                entries = new CarTrackView[Cars.Length + 1];
                selectedStatuses = new List<TrackStatusesInfo>[Cars.Length + 1];
                // Every status list is created empty, including those for null cars, so
                // ResetTrackData can index them without a null check.
                for (int index = 0; index < selectedStatuses.Length; index++)
                {
                    selectedStatuses[index] = new List<TrackStatusesInfo>();
                }

                for (int index = 0; index < Cars.Length; index++)
                {
                    CarInfoForMap carInfoForMap = Cars[index];
                    if (carInfoForMap == null)
                    {
                        entries[index] = null;
                        statusesPerTrack[index] = null;
                        continue;
                    }

                    TripInfo tripInfo = carInfoForMap.RouteData.Trip;
                    entries[index] = new CarTrackView(carInfoForMap, tripInfo.trackPoints, tripInfo.circles, tripInfo.photoPoints, AreaPolygon.From(tripInfo.trackPolygonsForArea, tripInfo.defaultTrackColor), tripInfo.defaultTrackColor, tripInfo.lines);
                    statusesPerTrack[index] = tripInfo.trackStatuses;
                }
                entries[entries.Length - 1] = view;
                statusesPerTrack[statusesPerTrack.Length - 1] = trackStatuses;
            }
            else
            {
                entries = new CarTrackView[] { view };
                statusesPerTrack = new SortedDictionary<string, TrackStatusesInfo>[] { trackStatuses };
                selectedStatuses = new List<TrackStatusesInfo>[] { new List<TrackStatusesInfo>() };
            }
        }
        else
        {
            entries = null;
            statusesPerTrack = null;
            selectedStatuses = null;
        }
        // Makes the next ResolveValue report that the cached bitmap cannot be reused.
        isDirty = false;
    }
    #endregion InitializeCar


    internal void ResetTrackData()
    {
        if (entries == null)
        {
            return;
        }

        for (int index = 0; index < entries.Length; index++)
        {
            CarTrackView view = entries[index];
            if (view != null)
            {
                // Works only because selectedStatuses was built with the same length as entries.
                // Null views are skipped, and their lists are ignored.
                view.Statuses = selectedStatuses[index].ToArray();
            }
        }
        isDirty = false;
    }


    internal override void DrawOverlay(Graphics graphics, object parameters, Color backgroundKey, ProgressWorker worker)
    {
        CarDisplayState state = parameters as CarDisplayState;
        // Hidden layer. The cache flag is dropped unless reuse is allowed, so showing the layer
        // again triggers a fresh drawing.
        if (!state.ShowLabel)
        {
            if (isBitmapStale && !state.HasAlert)
            {
                isBitmapStale = false;
            }
            return;
        }

        MapViewport viewport = state.Status;
        object lockObject = state.Tag;
        float scale = state.Scale;
        // A change in viewport size means the old bitmap no longer fits. A new bitmap and canvas
        // are created with the same rendering settings, and the cache is marked stale.
        if (buffer.Width != viewport.ViewWidth || buffer.Height != viewport.ViewHeight)
        {
            canvas.Dispose();
            buffer.Dispose();
            buffer = new Bitmap(viewport.ViewWidth, viewport.ViewHeight);
            drawBounds = new Rectangle(0, 0, viewport.ViewWidth, viewport.ViewHeight);
            canvas = Graphics.FromImage(buffer);
            canvas.SmoothingMode = SmoothingMode.AntiAlias;
            canvas.TextRenderingHint = TextRenderingHint.ClearTypeGridFit;
            isBitmapStale = false;
        }

        // Reuse path: the previous pass finished and the state allows reuse, so the routes are not
        // drawn again.
        if (isBitmapStale && state.HasAlert)
        {
            // The last redraw produced nothing to show, so nothing is copied.
            if (!isFirstPass)
            {
                return;
            }

            if (scale < 1f)
            {
                colorMatrix.Matrix33 = scale;
                imageAttributes.SetColorMatrix(colorMatrix, ColorMatrixFlag.Default, ColorAdjustType.Bitmap);
                graphics.DrawImage(buffer, drawBounds, 0, 0, drawBounds.Width, drawBounds.Height, GraphicsUnit.Pixel, imageAttributes);
                return;
            }

            graphics.DrawImage(buffer, 0, 0);
            return;
        }

        CarTrackView[] views = state.Cars;
        // Cleared before drawing; DrawRoute results decide whether this pass is shown.
        isFirstPass = false;
        if (views != null && views.Length != 0)
        {
            int width = viewport.ViewWidth;
            int height = viewport.ViewHeight;
            DrawContext context = new DrawContext(canvas, 0, 0, width, height, state.SelectedIndex);
            context.Projector = viewport;
            context.LockObject = lockObject;
            context.ShowTimes = state.IsHovered;
            // Car names are drawn only when IsStale is set and more than one track is present.
            context.ShowNames = state.IsStale && views.Length > 1;
            context.ShowPhotos = state.IsPinned;
            // True only for the first track that has at least two points. Skipped tracks do not
            // use it up.
            bool isFirstTrack = true;
            for (int index = 0; index < views.Length; index++)
            {
                // A cancelled worker stops the loop early. The final assignment then leaves the
                // cache stale, so the next call redraws.
                if (worker.PollCancellation())
                {
                    break;
                }

                CircleSet[] circles = null;
                Coordinates[] lines = null;
                TrackPoint[] points = null;
                IntermediateCoordinates[] waypoints = null;
                LayerSlice[] trails = null;
                PhotoInfo[] photos = null;
                PhotoStyle[] polygons = null;
                Color trackColor = Color.Red;
                CarTrackView view = views[index];
                if (view != null)
                {
                    points = view.TrackPoints;
                    waypoints = view.Waypoints;
                    circles = view.Circles;
                    lines = view.Path;
                    trails = view.Trails;
                    photos = view.Photos;
                    polygons = view.Polygons;
                    trackColor = view.TrackColor;
                }

                // Tracks with fewer than two points are not drawn.
                if (points != null && points.Length > 1)
                {
                    if (DrawRoute(points, waypoints, circles, lines, photos, polygons, trails, trackColor, context, state, worker, isFirstTrack))
                    {
                        isFirstPass = true;
                    }
                    isFirstTrack = false;
                }
            }

            // Statuses are drawn after all routes, so they appear on top of them.
            if (isFirstPass && state.ShowTrail)
            {
                for (int index = 0; index < views.Length; index++)
                {
                    if (worker.PollCancellation())
                    {
                        break;
                    }

                    CarTrackView view = views[index];
                    if (view != null)
                    {
                        DrawTrackStatuses(view.Statuses, view.CarInfo, worker, state, context);
                    }
                }
            }

            if (isFirstPass)
            {
                if (scale < 1f)
                {
                    colorMatrix.Matrix33 = scale;
                    imageAttributes.SetColorMatrix(colorMatrix, ColorMatrixFlag.Default, ColorAdjustType.Bitmap);
                    graphics.DrawImage(buffer, drawBounds, 0, 0, drawBounds.Width, drawBounds.Height, GraphicsUnit.Pixel, imageAttributes);
                }
                else
                {
                    graphics.DrawImage(buffer, 0, 0);
                }
            }
        }

        // Marks the bitmap reusable only when this pass ran to the end without cancellation.
        isBitmapStale = !worker.PollCancellation();
    }

    /// <summary>
    /// Draws the tracks and statuses straight into the given graphics, using the viewport and lock
    /// object passed in rather than those in the state. With a scale below one, it draws into a
    /// temporary bitmap first and blends that bitmap in with reduced alpha. Every path returns
    /// null.
    /// </summary>
    internal override object CreateItemImage(Graphics graphics, object parameters, int width, int height, MapViewport viewport, object lockObject, Color backgroundKey)
    {
        CarDisplayState state = parameters as CarDisplayState;
        if (state == null || !state.ShowLabel)
        {
            return null;
        }

        CarTrackView[] views = state.Cars;
        if (views == null || views.Length == 0)
        {
            return null;
        }

        float scale = state.Scale;
        Bitmap image;
        Graphics target;
        // Drawing offscreen lets the whole image be faded at once, instead of faded strokes
        // overlapping one another.
        if (scale < 1f)
        {
            image = new Bitmap(width, height);
            target = Graphics.FromImage(image);
        }
        else
        {
            image = null;
            target = graphics;
        }

        DrawContext context = new DrawContext(target, 0, 0, width, height, state.SelectedIndex);
        context.Projector = viewport;
        context.LockObject = lockObject;
        context.ShowTimes = state.IsHovered;
        context.ShowNames = state.IsStale && views.Length > 1;
        context.ShowPhotos = state.IsPinned;
        for (int index = 0; index < views.Length; index++)
        {
            CircleSet[] circles = null;
            Coordinates[] lines = null;
            TrackPoint[] points = null;
            IntermediateCoordinates[] waypoints = null;
            PhotoInfo[] photos = null;
            PhotoStyle[] polygons = null;
            Color trackColor = Color.Red;
            CarTrackView view = views[index];
            if (view != null)
            {
                points = view.TrackPoints;
                waypoints = view.Waypoints;
                circles = view.Circles;
                lines = view.Path;
                photos = view.Photos;
                polygons = view.Polygons;
                trackColor = view.TrackColor;
            }

            if (points != null && points.Length > 1)
            {
                // A new trails array sized to the point count is created for each track, so
                // nothing is shared with the cached layer data.
                LayerSlice[] trails = new LayerSlice[points.Length];
                // No worker is passed, so this drawing cannot be cancelled, and every track is
                // treated as not the first.
                DrawRoute(points, waypoints, circles, lines, photos, polygons, trails, trackColor, context, state, null, false);
                trails = null;
            }
        }

        if (state.ShowTrail)
        {
            for (int index = 0; index < views.Length; index++)
            {
                CarTrackView view = views[index];
                if (view != null)
                {
                    DrawTrackStatuses(view.Statuses, view.CarInfo, null, state, context);
                }
            }
        }

        if (image == null)
        {
            return null;
        }

        // A local matrix is used, so the shared colorMatrix and imageAttributes used by
        // DrawOverlay stay untouched.
        ColorMatrix matrix = new ColorMatrix();
        matrix.Matrix33 = scale;
        ImageAttributes attributes = new ImageAttributes();
        attributes.SetColorMatrix(matrix, ColorMatrixFlag.Default, ColorAdjustType.Bitmap);
        Rectangle bounds = new Rectangle(0, 0, width, height);
        graphics.DrawImage(image, bounds, 0, 0, bounds.Width, bounds.Height, GraphicsUnit.Pixel, attributes);
        // The temporary graphics and bitmap exist only for this call and are released once they
        // have been blended in.
        target.Dispose();
        image.Dispose();
        return null;
    }
}
