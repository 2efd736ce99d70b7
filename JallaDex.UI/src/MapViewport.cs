/*
 * MapViewport holds the view state shared by map layers shown in a window: view size, content and
 * drag offsets, zoom and display flags. Most members are virtual hooks that return neutral
 * defaults (false, null, zero, empty) for derived layer types to override. Panning is split across
 * calls: OnMouseDown with the left button seeds offsetX/offsetY from the content origin,
 * OnMouseMove adds cursor deltas to them, and RecenterContent turns them into
 * contentLeft/contentTop through CenterContent, which relies on an overridden GetContentSize.
 * Static helpers check map files by extension, resolve a map folder through the shell and find a
 * neutral culture by language code. TrackRenderSettings copies track drawing options from frame
 * settings plus four caller flags.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Globalization;
using System.Windows.Forms;
using AGInterfaces;
using JallaDex.UI;
using GeoClasses;

#region Классы внутреннего пользования
internal partial class MapViewport : ICloneable {

    #region Подструктуры.
    /// <summary>
    /// Shell object for this viewport; ReleaseShell sets it back to null, and the copy constructor
    /// does not carry it over.
    /// </summary>
    internal AGInterfaces.IAutoGRAPHShell Shell = null;
    /// <summary>
    /// Ширина объекта, куда выводиться её карта.
    /// </summary>
    internal int ViewWidth;
    /// <summary>
    /// Same value as the initial CenterLatitude below.
    /// </summary>
    internal const double DefaultCenterLatitude = 38.4;
    internal const double ZoomStep = 0.05;
    /// <summary>
    /// Высота объекта, куда выводиться её карта.
    /// </summary>
    internal int ViewHeight;
    internal bool IsMapReady;
    internal ActionHandler Renderer;
    internal IntBoolHandler Overlay;
    internal StringFlagsHandler Marker;
    #endregion

    #region Защищённые поля
    /// <summary>
    /// Requested content position: set from contentLeft/contentTop on left mouse down and shifted
    /// by each drag move, then passed to CenterContent, which may clamp it.
    /// </summary>
    protected int offsetX;
    protected int offsetY;
    /// <summary>
    /// Top-left corner of the drawn content in view pixels; in this class written only by
    /// RecenterContent and recorded by SaveContentPosition.
    /// </summary>
    protected int contentLeft;
    protected int contentTop;
    protected int contentScale;
    protected int defaultIndex = -1;
    /// <summary>
    /// Stays -1 until SaveContentPosition first stores the content position.
    /// </summary>
    protected int savedContentTop = -1;
    protected int savedContentLeft = -1;
    protected int padding;
    protected int margin;
    protected bool IsInteractive = true;
    #endregion

    #region Свойства
    /// <summary>
    /// Each of these tests the runtime type of the instance; the layer kind is not stored in any
    /// field.
    /// </summary>
    internal bool IsTileLayer { get => this is MapTileLoader; }
    internal bool IsFileLayer { get => this is VectorMapControl; }
    internal bool IsRouteLayer { get => this is RasterMapLayer; }

    internal int ZoomLevel = 1;
    /// <summary>
    /// Масштаб карты.
    /// </summary>
    internal double Scale = 10.0;
    /// <summary>
    /// Тип отображаемой карты.
    /// </summary>
    internal JallaDex.AGMapType MapType = JallaDex.AGMapType.MixOfSchemeAndHybrid;
    internal double CenterLatitude = 38.4;
    internal bool IsLabelVisible = true;
    internal bool IsTrackVisible = true;
    /// <summary>
    /// TryApplyPrecision only accepts values from 1 to 100.
    /// </summary>
    internal int Precision = 2;
    internal bool IsGridVisible = true;
    /// <summary>
    /// Показывать ли масштабные отметки на карте.
    /// </summary>
    internal bool IsScaleVisible = true;
    #endregion

    #region Приватные поля
    /// <summary>
    /// Старое положение мыши по X.
    /// </summary>
    private int lastMouseX;
    /// <summary>
    /// Старое положение мыши по Y.
    /// </summary>
    private int lastMouseY;
    /// <summary>
    /// Нажата ли кнопка мыши.
    /// </summary>
    private bool isDragging = false;
    #endregion

    /// <summary>
    /// Сконструировать и инициализировать класс: указать размеры карты.
    /// </summary>
    /// <param name="width">Ширина карты.</param>
    /// <param name="height">Высота карты.</param>
    internal MapViewport(int width, int height) {
        // Only the view size and map type are set here; every other field keeps its initializer.
        ViewWidth = width;
        ViewHeight = height;
        MapType = JallaDex.AGMapType.MixOfSchemeAndHybrid;
    }
    #region Конструкторы, не доступные вне этой библиотеки.
    /// <summary>
    /// Выполнить копирование нужных параметров карты.
    /// </summary>
    /// <param name="p">Параметры карты.</param>
    internal MapViewport(MapViewport p) {
        // With a null source the object keeps its initializers. Shell, CenterLatitude, the
        // callbacks, saved positions and drag state are not copied.
        if (p != null) {
            ViewWidth = p.ViewWidth;
            ViewHeight = p.ViewHeight;
            IsScaleVisible = p.IsScaleVisible;
            IsGridVisible = p.IsGridVisible;
            offsetX = p.offsetX;
            Scale = p.Scale;
            contentScale = p.contentScale;
            contentLeft = p.contentLeft;
            offsetY = p.offsetY;
            ZoomLevel = p.ZoomLevel;
            IsLabelVisible = p.IsLabelVisible;
            IsMapReady = p.IsMapReady;
            IsTrackVisible = p.IsTrackVisible;
            Precision = p.Precision;
            contentTop = p.contentTop;
        }
        // The map type is reset even when a source is given, so a copy never inherits the source's
        // MapType.
        MapType = JallaDex.AGMapType.MixOfSchemeAndHybrid;
    }
    #endregion
    /// <summary>
    /// Accepts 1 to 100 inclusive: 100 is stored and returns true, while 0 or 101 leave Precision
    /// unchanged and return false.
    /// </summary>
    internal bool TryApplyPrecision(int e) {
        if (e > 0 && e < 101) {
            Precision = e;
            return true;
        }
        return false;
    }
    internal void SetTrackVisible(bool value) {
        this.IsTrackVisible = value;
    }
    #region Cлужебные методы карт
    /// <summary>
    /// Base layers have no data; like the other virtual hooks, the default is a neutral value, so a
    /// layer type overrides only what it supports.
    /// </summary>
    internal virtual object GetLayerData() { return null; }
    #endregion
    #region Cлужебные методы карт. Работа с изображениями.
    /// <summary>
    /// Виртуальный метод покраски изображения карты.
    /// </summary>
    internal virtual object RenderTile(Bitmap img, object ndraw, ProgressWorker shell) { return null; }
    #endregion
    #region Cлужебные методы карт. Рисование и расчёт координат курсора мыши на карте.
    internal virtual bool IsWithinBounds(double X, double Y, double longitude, bool isNow) => false;
    internal virtual bool IsCarInRange(double X, JallaDex.UI.CarInfoForMap car) => false;

    #region Обработка мыши на карте
    /// <summary>
    /// Виртуальный метод обработки нажатия кнопки мыши на карте.
    /// </summary>
    /// <param name="Sender">Отправитель события.</param>
    /// <param name="e">Контекст отправителя события.</param>
    internal virtual void OnMouseDown(object Sender, MouseEventArgs e) {
        // Only the left button starts a drag; other buttons leave the drag state and offsets as
        // they were.
        MouseButtons b = e.Button;

        switch (b) {
            case MouseButtons.Left:
                lastMouseX = e.X;
                lastMouseY = e.Y;
                // Seeding the offsets from the current content origin makes the drag continue from
                // where the content is drawn, not from a stale position.
                offsetX = contentLeft;
                offsetY = contentTop;
                isDragging = true;
                break;
        }
    }
    /// <summary>
    /// Виртуальный метод обработки отпускания кнопки мыши на карте.
    /// </summary>
    /// <param name="Sender">Отправитель события.</param>
    /// <param name="e">Контекст отправителя события.</param>
    internal virtual void OnMouseUp(object Sender, MouseEventArgs e) {
        // Releasing any mouse button ends the drag.
        isDragging = false;
    }
    /// <summary>
    /// Виртуальный метод обработки события движения мыши над картой (перемещение курсора).
    /// </summary>
    /// <param name="Sender">Отправитель события.</param>
    /// <param name="e">Контекст отправителя события.</param>
    internal virtual bool OnMouseMove(object Sender, MouseEventArgs e) {
        // Returns true for every move during a drag, even a zero move. Example: left press at
        // (100,50) with content at (0,0), then a move to (130,40): offsetX becomes 30 and offsetY
        // -10. The content moves only after RecenterContent runs.
        if (isDragging) {
            if (e.X - lastMouseX != 0)
                offsetX += e.X - lastMouseX;
            if (e.Y - lastMouseY != 0)
                offsetY += e.Y - lastMouseY;
            // Storing the last position means each move adds only the delta since the previous
            // event, not since the press.
            lastMouseX = e.X;
            lastMouseY = e.Y;
            return true;
        }
        else
            return false;
    }
    /// <summary>
    /// Виртуальный метод обработки события показа ToolTip'a - маленького окошка с информацией о той точке, над которой находится курсор мыши.
    /// </summary>
    /// <param name="Sender">Отправитель события.</param>
    /// <param name="e">Контекст отправителя события.</param>
    /// <param name="TuText">Возвращаемая информация на показ.</param>
    internal virtual bool TryGetTooltip(object Sender, MouseEventArgs e, out string TuText) {
        // The base layer has no tooltip: empty text and false.
        TuText = string.Empty;
        return false;
    }
    #endregion
    internal virtual bool IsNearPoint(double X, double Y) => false;
    internal virtual bool IsNearRoutePoint(IntermediateCoordinates p) => false;
    #region Размеры карты
    /// <summary>
    /// An empty size makes CenterContent leave its X and Y arguments untouched.
    /// </summary>
    internal virtual Size GetContentSize() => Size.Empty;
    /// <summary>
    /// Получить установки для размещения карты по центру формы.
    /// </summary>
    /// <param name="cX">Координата изображения на карте, по горизонтали.</param>
    /// <param name="cY">Координата изображения на карте, по вертикали.</param>
    /// <param name="X">Координата начальной точки изображения на карте, по горизонтали.</param>
    /// <param name="Y">Координата начальной точки изображения на карте, по вертикали.</param>
    protected void CenterContent(int cX, int cY, ref int X, ref int Y) {
        // Each axis is handled on its own. Content smaller than the view is centred, and the
        // request is ignored. Otherwise the requested coordinate is clamped to the range from view
        // size minus content size up to 0, so no gap shows at either edge.
        Size s = GetContentSize();
        if (!s.IsEmpty) {
            // Example with view width 800: content 600 gives X = (800 - 600) / 2 = 100 for any cX,
            // using integer division.
            if (s.Width < ViewWidth)
                X = (ViewWidth - s.Width) / 2;
            else {
                // Example with view width 800 and content 1000: cX 50 gives 0, cX -250 gives -200
                // because -250 + 1000 < 800, and cX -100 is kept.
                if (cX > 0) X = 0;
                else if (cX + s.Width < ViewWidth) X = ViewWidth - s.Width;
                else X = cX;
            }
            if (s.Height < ViewHeight)
                Y = (ViewHeight - s.Height) / 2;
            else {
                if (cY > 0) Y = 0;
                else if (cY + s.Height < ViewHeight) Y = ViewHeight - s.Height;
                else Y = cY;
            }
        }
    }
    #endregion
    /// <summary>
    /// Panning done by OnMouseMove shows up in contentLeft/contentTop only after this runs.
    /// </summary>
    internal virtual void RecenterContent() {
        //Обновление координат левой верхней точки формы карты, в собственных координатах карты.
        CenterContent(offsetX, offsetY, ref contentLeft, ref contentTop);
    }

    internal virtual bool CanMoveTo(double Minutes, double Seconds) => false;
    internal virtual bool CanMoveToPoint(IntermediateCoordinates Interval) => false;
    internal virtual bool CanRemovePoint(double Minutes, double Seconds) => false;
    internal virtual bool CanRemoveIntermediate(IntermediateCoordinates Interval) => false;
    internal virtual void ResetRoute() { }
    internal virtual PointDouble GetCursorPoint() => null;
    /// <summary>
    /// Виртуальный метод сохранения текущего положения изображения карты.
    /// </summary>
    internal virtual void SaveContentPosition() { savedContentLeft = contentLeft; savedContentTop = contentTop; }
    /// <summary>
    /// The base layer reports no change in the view.
    /// </summary>
    internal virtual bool IsViewUnchanged() { return true; }
    #endregion

    #region Масштаб
    internal virtual double GetZoomFactor() => 0;
    internal virtual double GetZoomFactorFor(object o) => 0;
    internal virtual void SetScale(double scale) { }
    internal virtual void ApplyModification(object tm) { }
    #endregion
    #region Функции для работы с Интернет картой. Используются только Интернет картами
    internal virtual bool IsLayerSource(object ssrp) => false;
    internal virtual bool HasPendingChanges() => false;
    internal virtual int GetLayerIndex(object ttc) => 0;
    internal virtual int GetLayerOrder(object ttc) => 0;
    internal virtual bool CanLoadLayers(int count) => false;
    #region Работа с видами карты
    /// <summary>
    /// Виртуальный метод заполнения надписей строки состояния.
    /// </summary>
    internal virtual bool ApplyMapTypeCaptions(JallaDex.UI.ucModulMap win, string[] TileDownLoadingMode, string[] GMstatusKadr, string[] GMstatus, JallaDex.AGMapType type) {
        // The map type's integer value indexes GMstatusKadr, so that array needs an entry for
        // every type value used. GMstatus needs at least one entry. Four captions get the same
        // resource string, and the address is cleared.
        win.mapNameStatus.Caption = GMstatusKadr[(int)type];
        win.coordinatesStatus.Caption = ResourceStringTable.GetString(17639);
        win.scaleStatus.Caption = ResourceStringTable.GetString(17639);
        win.zoomStatus.Caption = ResourceStringTable.GetString(17639);
        win.timeStatus.Caption = ResourceStringTable.GetString(17639);
        win.addressStatus.Caption = string.Empty;
        win.pointStatus.Caption = GMstatus[0];
        // The base version reports false after filling in the captions.
        return false;
    }
    /// <summary>
    /// Виртуальный метод управления состоянием кнопок.
    /// </summary>
    /// <param name="win"></param>
    internal virtual void UpdateToolbarState(JallaDex.UI.ucModulMap win) {
        // The base layer enables these three controls; derived layers may restrict them.
        win.disable3DCheck.Enabled = true;
        win.viewSubItem.Enabled = true;
        win.layersSubItem.Enabled = true;
    }
    #endregion
    #endregion
    #region Интерактивность карты
    internal virtual void DrawPoint(double testX, double testY, PointDouble sample2, object ttc) { }
    internal virtual void DrawIntermediatePoint(IntermediateCoordinates location, PointDouble sample2, object ttc) { }
    internal virtual void DrawRoutePoint(double mapX, double mapY, PointDouble smaple2, object ttc) { }
    #endregion
    #region Рамка карты
    internal virtual AGInterfaces.BorderFrameMap CreateBorderFrame(float stepX, float stepY, object shell) => null;
    internal virtual AGInterfaces.BorderFrameMap CreateDefaultBorderFrame(float stepX, float stepY) => null;
    #endregion
    /// <summary>
    /// The enum value is used as an index when it is below the array length. Example: with three
    /// strings, values 0 to 2 take str entries, and value 5 falls back to proj.ToString().
    /// </summary>
    protected string GetProjectionName(MapProjection proj, string[] str) {
        MapProjection caseLabelVariable = proj;
        return (int)caseLabelVariable >= str.Length ? proj.ToString() : str[(int)proj];
    }

    internal virtual Color GetBackgroundColor() => Color.Black;


    internal virtual PointDouble ProjectPoint(double X, double Y, double x0, double y0, double width, double height) => null;
    internal virtual PointDouble ProjectPointInverse(double X, double Y, double x0, double y0, double width, double height) => null;
    internal virtual bool IsPointInRange(double X, double Y) => false;
    internal virtual Point3D GetViewBounds(float sX, float sY, object shell) => new Point3D(0, 0, 0, 0);
    /// <summary>
    /// The default unit point is 1 by 1 in longitude and latitude.
    /// </summary>
    internal virtual PointDouble GetUnitPoint(float sX, float sY, object shell) => new PointDouble { Longitude = 1, Latitude = 1 };

    #region dir
    internal virtual double GetMinLatitude(object Obj) => 0;
    /// <summary>
    /// The default latitude range is 0 to 90.
    /// </summary>
    internal virtual double GetMaxLatitude(object Obj) => 90;
    #endregion
    internal virtual void Initialize() { }
    internal virtual void ReleaseShell() { Shell = null; }
    internal virtual bool TryCommitChange(object graphicsContext, bool BM) => false;
    internal virtual GeoClasses.RoutingPointDouble[] GetRoutingPoints(object graphicsContext, double scaleX, double scaleY, double s1x, double s1y, ProgressWorker wm) => null;
    #region Работа с картой
    internal virtual bool IsRoutingAvailable() => false;
    internal virtual bool IsReadOnly() => false;
    internal virtual bool HasRoute() => false;
    /// <summary>
    /// Выполнить клонирование.
    /// </summary>
    /// <returns>Клон данного объекта.</returns>
    internal virtual MapViewport CloneViewport() => null;
    /// <summary>
    /// Delegates to CloneViewport, so on the base class Clone returns null.
    /// </summary>
    public object Clone() => CloneViewport();
    /// <summary>
    /// Clears the drag flag like OnMouseUp and reports success; the base CanDrag reports that
    /// dragging is not available.
    /// </summary>
    internal virtual bool EndDrag() { isDragging = false; return true; }
    internal virtual bool CanDrag() { return false; }
    internal virtual bool CanEditLabel(object gx, double scaleX, double scaleY, int maxX, double longitude) => false;
    #endregion
    /// <summary>
    /// The extension is lower-cased before both checks. A file is checked only if
    /// RasterMapLayer.IsEmptyName rejects the extension and VectorMapControl recognises it. Then
    /// TryIsInsideMap decides the result. In every other case the method returns false without
    /// opening anything.
    /// </summary>
    internal static bool LoadMapFile(string name, double latitude, double longitude, Action<string> writeStatus) {
        string extension = Path.GetExtension(name).ToLower();

        if (!RasterMapLayer.IsEmptyName(extension)) {
            if (VectorMapControl.IsMapFileExtension(extension))
                return VectorMapControl.TryIsInsideMap(name, latitude, longitude, writeStatus);
        }
        return false;
    }
    /// <summary>
    /// Uses the same extension gate as LoadMapFile, but checks an interval of coordinates through
    /// TryIsPointInsideFile.
    /// </summary>
    internal static bool LoadIntermediateFile(string name, IntermediateCoordinates DistansInterval, Action<string> writeStatus) {
        string extension = Path.GetExtension(name).ToLower();

        if (!RasterMapLayer.IsEmptyName(extension)) {
            if (VectorMapControl.IsMapFileExtension(extension))
                return VectorMapControl.TryIsPointInsideFile(name, DistansInterval, writeStatus);
        }
        return false;
    }
    internal virtual MapProjection GetProjection(object o) => default(MapProjection);

    internal virtual MapProjection GetProjection() => default(MapProjection);

    internal virtual JallaDex.UI.KMLGeoObjectKMLStyle[] CreateStyles(JallaDex.ParamNewMode Setting, int[] elements, int color, int width) => null;
    #region Управление состоянием кнопок
    internal virtual bool HasStyles() { return false; }
    #endregion
    internal virtual ImportState GetTile(int lat, int lon) => null;

    internal virtual bool IsTileValid(ImportState DC) => false;

    public static string ResolveMapFolder(AGInterfaces.IAutoGRAPHShell ssl, string tail, JallaDex.BaseFolderLocalMap act) {
        // The default enum value selects the shell folder, and any other value selects the common
        // data folder. The tail is then resolved against it by the shell.
        string folder = act == default(JallaDex.BaseFolderLocalMap) ? ssl.ShellFolder : ssl.CommonDataFolder;
        return ssl.GetAbsoluteFileName(folder, tail, true);
    }
    /// <summary>
    /// Compares the two-letter ISO code of each neutral culture with the argument, ignoring case,
    /// so "EN" and "en" match the same culture. FirstOrDefault yields null when nothing matches.
    /// </summary>
    internal static CultureInfo FindCultureByLanguage(string language) => CultureInfo.GetCultures(CultureTypes.NeutralCultures).FirstOrDefault(culture => string.Compare(culture.TwoLetterISOLanguageName, language, StringComparison.OrdinalIgnoreCase) == 0);
}
#endregion

#region Настройки отрисовки трека
/// <summary>
/// Flags and data for drawing a track, taken partly from frame map settings and partly from
/// separate constructor arguments.
/// </summary>
internal class TrackRenderSettings {
    internal bool IsDrawLabels;
    internal bool IsDrawCar;
    internal bool IsDrawTrack;
    internal bool IsDrawGeoFences;
    internal AGInterfaces.TrackPoint[] TrackPoints;
    internal AGInterfaces.TrackStatusesInfo[] TrackStatuses;
    internal AGInterfaces.BorderFrameMap AutoScalingBorder;
    internal bool IsShowDirection;
    internal bool IsDrawStatuses;
    internal bool IsDrawBorder;
    internal bool IsDrawTrackNames;
    /// <summary>
    /// Создать настройки отрисовки трека.
    /// </summary>
    /// <param name="e">Настройки карты.</param>
    internal TrackRenderSettings(AGInterfaces.SettingsFrameMap e, bool drawStatuses, bool drawBorder, bool drawTrackNames, bool drawLabels) {
        IsDrawCar = e.IsDrawCar;
        IsDrawTrack = e.IsDrawTrack;
        IsDrawGeoFences = e.IsDrawGeoFences;
        // The arrays and border are assigned by reference, so this object shares them with the
        // settings object rather than copying them.
        TrackPoints = e.externalArrayTrack;
        TrackStatuses = e.externalArrayTrackStatuses;
        AutoScalingBorder = e.autoScalingBorder;
        IsShowDirection = e.IsShowDirectionTrack;
        // These four flags come from the arguments, not from the settings object.
        IsDrawStatuses = drawStatuses;
        IsDrawBorder = drawBorder;
        IsDrawTrackNames = drawTrackNames;
        IsDrawLabels = drawLabels;
    }
}
#endregion
