/*
 * Stores the map module's user settings as a plain property bag behind IAutoGRAPHSettings. The
 * constructor sets every default. After that, each property only reads or writes its own backing
 * field, with no range checks, validation or change notification, so any value from a caller or a
 * deserializer is kept exactly as given. Two layer settings are typed as object and marked for
 * MessagePack runtime-type handling, so their concrete classes are recorded in the serialized
 * data.
 */
namespace JallaDex
{
  using System.Drawing;
  using AGInterfaces;
  using MsgPack.Serialization;

  public class setModulMap : IAutoGRAPHSettings
  {
    /// <summary>The trips selector and viewers player the map recommends (the shell's module classes of those names).</summary>
    public const string FactoryName = "TripsSelector";
    public const string FactoryPlayerName = "ViewersPlayer";
    /// <summary>
    /// Each field below is read and written only by its matching property, and the constructor also
    /// goes through those properties rather than setting the fields directly.
    /// </summary>
    private string _lastMapFileName;
    private bool _bSetEnable3D;
    private bool _bDrawClearGrid;
    private bool _bViewPanelInfoMap;
    private SettingsVectorMapLayer _settingsVectorMapLayer;
    private SettingsInternetMapLayer _settingsInternetMapLayer;
    private SettingsRasterMapLayer _settingsRasterMapLayer;
    /// <summary>
    /// Both indexes start at 0, and nothing in this class keeps them inside the bounds of any
    /// array.
    /// </summary>
    private int _array3dtypeIndex;
    private int _arraylevelIndex;
    private bool _showTrackPoint;
    private bool _showTrackDirection;
    private bool _showTrackStopRadius;
    private bool _bHideTrack;
    private bool _bDrawRuler;
    private AGMapType _agMapType;
    /// <summary>
    /// These two arrays start as null, so code that reads them must handle null before it indexes
    /// or counts them.
    /// </summary>
    private VisibilityInfo[] _arrayPointsTrackInfo;
    private AGMapType[] _arrayUseTypeMaps;
    private RouteMode _routeMode;
    private AddressMode _addressMode;
    private ModeViewGeoFence _modeViewGeoFence;
    private ModeViewVehicle _modeViewVehicle;
    private bool _isShowTaskGroupVehicle;
    private bool _enableDrawTrackStatuses;
    private bool _hideVmPOI;
    private int _levelOfDetailsMap;
    private bool _onOffSelectionMaps;
    /// <summary>
    /// Typed as object, so these fields can hold any layer-settings class, and they start as null.
    /// </summary>
    private object _settingsChpLayer;
    private object _settingsRouteLayer;
    private bool _visibleChp;
    private bool _isEnabledImageChp;
    private int _xConvertVectorMapForm;
    private int _yConvertVectorMapForm;
    private int _xDownloadMapForm;
    private int _yDownloadMapForm;
    private int _widthDownloadMapForm;
    private int _heightDownloadMapForm;
    private int _lastTabPageIdxDownload;
    private bool _isVehicleAlwaysCenter;
    private bool _isHideVehicleCaption;
    /// <summary>
    /// Starts at 255, the top of a byte range, but the field is an int, so nothing holds it to
    /// 0–255.
    /// </summary>
    private int _alphaExternalVectorMap;
    private bool _isColorMultiTrack;
    private bool _isDrawPhotoInfo;
    private bool _useSystemTrackColor;
    /// <summary>
    /// Holds a colour packed into one 32-bit ARGB int rather than a Color struct.
    /// </summary>
    private int _valueExtTrackColor;
    private bool _isTrackLayerTransparency;
    /// <summary>
    /// Starts at 1f, and the setter accepts any float, including values below 0 or above 1.
    /// </summary>
    private float _trackLayerOpacity;

    /// <summary>
    /// Callers that read these interface members through IAutoGRAPHSettings get null here, not an
    /// empty array or an image, so they must check for null.
    /// </summary>
    public string[] Descriptions => null;

    public Image Image => null;

    /// <summary>
    /// Many of these assignments (null, false, 0) only repeat the values the runtime already gives
    /// fields. The ones that change behaviour are the enum choices, the flags set to true, the -1
    /// form values, the 255 alpha, the packed colour and the 1f opacity.
    /// </summary>
    public setModulMap()
    {
      // Starts as an empty string rather than null, so string calls on it work until a caller
      // assigns null.
      this.LastMapFileName = "";
      this.EnableDiseble3D = false;
      this.SetGrid = false;
      this.bInfoMap = false;
      this.settingsVectorMapLayer = null;
      this.settingsInternetMapLayer = null;
      this.settingsRasterMapLayer = null;
      this.array3dtypeIndex = 0;
      this.arraylevelIndex = 0;
      this.AgMapType = AGMapType.NoOpenMap;
      this.routeMode = RouteMode.Vectror;
      this.addressMode = AddressMode.YandexAddress;
      this.arrayPointsTrackInfo = null;
      this.arrayUseTypeMaps = null;
      this.modeViewGeoFence = ModeViewGeoFence.Group;
      this.modeViewVehicle = ModeViewVehicle.GroupAndInsides;
      this.IsShowTaskGroupVehicle = false;
      this.showTrackPoint = false;
      this.showTrackDirection = false;
      // Of the four track-drawing flags, only the stop radius starts switched on.
      this.showTrackStopRadius = true;
      this.bHideTrack = false;
      this.bDrawRuler = true;
      this.enableDrawTrackStatuses = false;
      this.hideVmPOI = false;
      this.levelOfDetailsMap = 0;
      this.OnOffSelectionMaps = false;
      this.settingsChpLayer = null;
      this.settingsRouteLayer = null;
      this.visibleChp = true;
      this.IsEnabledImageChp = true;
      this.xConvertVectorMapForm = 0;
      this.yConvertVectorMapForm = 0;
      this.xDownloadMapForm = 0;
      this.yDownloadMapForm = 0;
      // Width, height and tab index start at -1, which no real size or tab index can be, while the
      // two form positions start at 0.
      this.WidthDownloadMapForm = -1;
      this.HeightDownloadMapForm = -1;
      this.LastTabPageIdxDownload = -1;
      this.IsVehicleAlwaysCenter = false;
      this.IsHideVehicleCaption = false;
      // Alpha starts at 255; in Color.FromArgb terms that is fully opaque.
      this.alphaExternalVectorMap = 255;
      this.IsColorMultiTrack = false;
      this.IsDrawPhotoInfo = true;
      this.UseSystemTrackColor = true;
      // FromArgb(255, 226, 0, 127) packs alpha, red, green and blue into 0xFFE2007F. ToArgb
      // returns that as a signed int, -1965953. The colour is stored here even though
      // UseSystemTrackColor starts true, so it already has a value when that flag is turned off.
      this.ValueExtTrackColor = System.Drawing.Color.FromArgb(255, 226, 0, 127).ToArgb();
      this.IsTrackLayerTransparency = false;
      // 1f is the top of the usual 0–1 opacity range, and this pairs with transparency starting
      // off.
      this.TrackLayerOpacity = 1f;
    }

    public string LastMapFileName
    {
      get => this._lastMapFileName;
      set => this._lastMapFileName = value;
    }

    public bool EnableDiseble3D
    {
      get => this._bSetEnable3D;
      set => this._bSetEnable3D = value;
    }

    public bool SetGrid
    {
      get => this._bDrawClearGrid;
      set => this._bDrawClearGrid = value;
    }

    public bool bInfoMap
    {
      get => this._bViewPanelInfoMap;
      set => this._bViewPanelInfoMap = value;
    }

    public SettingsVectorMapLayer settingsVectorMapLayer
    {
      get => this._settingsVectorMapLayer;
      set => this._settingsVectorMapLayer = value;
    }

    public SettingsInternetMapLayer settingsInternetMapLayer
    {
      get => this._settingsInternetMapLayer;
      set => this._settingsInternetMapLayer = value;
    }

    public SettingsRasterMapLayer settingsRasterMapLayer
    {
      get => this._settingsRasterMapLayer;
      set => this._settingsRasterMapLayer = value;
    }

    public int array3dtypeIndex
    {
      get => this._array3dtypeIndex;
      set => this._array3dtypeIndex = value;
    }

    public int arraylevelIndex
    {
      get => this._arraylevelIndex;
      set => this._arraylevelIndex = value;
    }

    public bool showTrackPoint
    {
      get => this._showTrackPoint;
      set => this._showTrackPoint = value;
    }

    public bool showTrackDirection
    {
      get => this._showTrackDirection;
      set => this._showTrackDirection = value;
    }

    public bool showTrackStopRadius
    {
      get => this._showTrackStopRadius;
      set => this._showTrackStopRadius = value;
    }

    public bool bHideTrack
    {
      get => this._bHideTrack;
      set => this._bHideTrack = value;
    }

    public bool bDrawRuler
    {
      get => this._bDrawRuler;
      set => this._bDrawRuler = value;
    }

    public AGMapType AgMapType
    {
      get => this._agMapType;
      set => this._agMapType = value;
    }

    /// <summary>
    /// The getter returns the stored array itself, so changing its elements changes this settings
    /// object without calling the setter.
    /// </summary>
    public VisibilityInfo[] arrayPointsTrackInfo
    {
      get => this._arrayPointsTrackInfo;
      set => this._arrayPointsTrackInfo = value;
    }

    /// <summary>
    /// Same as above: the array is handed out by reference, not copied.
    /// </summary>
    public AGMapType[] arrayUseTypeMaps
    {
      get => this._arrayUseTypeMaps;
      set => this._arrayUseTypeMaps = value;
    }

    public RouteMode routeMode
    {
      get => this._routeMode;
      set => this._routeMode = value;
    }

    public AddressMode addressMode
    {
      get => this._addressMode;
      set => this._addressMode = value;
    }

    public ModeViewGeoFence modeViewGeoFence
    {
      get => this._modeViewGeoFence;
      set => this._modeViewGeoFence = value;
    }

    public ModeViewVehicle modeViewVehicle
    {
      get => this._modeViewVehicle;
      set => this._modeViewVehicle = value;
    }

    public bool IsShowTaskGroupVehicle
    {
      get => this._isShowTaskGroupVehicle;
      set => this._isShowTaskGroupVehicle = value;
    }

    public bool enableDrawTrackStatuses
    {
      get => this._enableDrawTrackStatuses;
      set => this._enableDrawTrackStatuses = value;
    }

    public bool hideVmPOI
    {
      get => this._hideVmPOI;
      set => this._hideVmPOI = value;
    }

    public int levelOfDetailsMap
    {
      get => this._levelOfDetailsMap;
      set => this._levelOfDetailsMap = value;
    }

    public bool OnOffSelectionMaps
    {
      get => this._onOffSelectionMaps;
      set => this._onOffSelectionMaps = value;
    }

    /// <summary>
    /// In MsgPack-CLI this attribute embeds the runtime type of the value, so deserializing
    /// recreates the concrete settings class instead of a generic MessagePack value.
    /// </summary>
    [MessagePackRuntimeTypeAttribute]
    public object settingsChpLayer
    {
      get => this._settingsChpLayer;
      set => this._settingsChpLayer = value;
    }

    /// <summary>
    /// Needs the same runtime-type attribute as settingsChpLayer, because this is also an
    /// object-typed member.
    /// </summary>
    [MessagePackRuntimeTypeAttribute]
    public object settingsRouteLayer
    {
      get => this._settingsRouteLayer;
      set => this._settingsRouteLayer = value;
    }

    public bool visibleChp
    {
      get => this._visibleChp;
      set => this._visibleChp = value;
    }

    public bool IsEnabledImageChp
    {
      get => this._isEnabledImageChp;
      set => this._isEnabledImageChp = value;
    }

    public int xConvertVectorMapForm
    {
      get => this._xConvertVectorMapForm;
      set => this._xConvertVectorMapForm = value;
    }

    public int yConvertVectorMapForm
    {
      get => this._yConvertVectorMapForm;
      set => this._yConvertVectorMapForm = value;
    }

    public int xDownloadMapForm
    {
      get => this._xDownloadMapForm;
      set => this._xDownloadMapForm = value;
    }

    public int yDownloadMapForm
    {
      get => this._yDownloadMapForm;
      set => this._yDownloadMapForm = value;
    }

    public int WidthDownloadMapForm
    {
      get => this._widthDownloadMapForm;
      set => this._widthDownloadMapForm = value;
    }

    public int HeightDownloadMapForm
    {
      get => this._heightDownloadMapForm;
      set => this._heightDownloadMapForm = value;
    }

    public int LastTabPageIdxDownload
    {
      get => this._lastTabPageIdxDownload;
      set => this._lastTabPageIdxDownload = value;
    }

    public bool IsVehicleAlwaysCenter
    {
      get => this._isVehicleAlwaysCenter;
      set => this._isVehicleAlwaysCenter = value;
    }

    public bool IsHideVehicleCaption
    {
      get => this._isHideVehicleCaption;
      set => this._isHideVehicleCaption = value;
    }

    public int alphaExternalVectorMap
    {
      get => this._alphaExternalVectorMap;
      set => this._alphaExternalVectorMap = value;
    }

    public bool IsColorMultiTrack
    {
      get => this._isColorMultiTrack;
      set => this._isColorMultiTrack = value;
    }

    public bool IsDrawPhotoInfo
    {
      get => this._isDrawPhotoInfo;
      set => this._isDrawPhotoInfo = value;
    }

    public bool UseSystemTrackColor
    {
      get => this._useSystemTrackColor;
      set => this._useSystemTrackColor = value;
    }

    /// <summary>
    /// Turn this back into a colour with Color.FromArgb(int). For example, the default -1965953
    /// gives alpha 255, red 226, green 0, blue 127.
    /// </summary>
    public int ValueExtTrackColor
    {
      get => this._valueExtTrackColor;
      set => this._valueExtTrackColor = value;
    }

    public bool IsTrackLayerTransparency
    {
      get => this._isTrackLayerTransparency;
      set => this._isTrackLayerTransparency = value;
    }

    /// <summary>
    /// Nothing here ties this to IsTrackLayerTransparency; the two are stored independently.
    /// </summary>
    public float TrackLayerOpacity
    {
      get => this._trackLayerOpacity;
      set => this._trackLayerOpacity = value;
    }
  }
}
