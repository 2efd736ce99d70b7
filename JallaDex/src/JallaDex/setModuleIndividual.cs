/*
 * Holds one set of map drawing options for a module and exposes them to the settings host through
 * IAutoGRAPHSettings. The options cover the cursor and marker look, track and trail display, label
 * contents, scale adjustment and bar visibility. The parameterless constructor fills in the
 * defaults, and the copy constructor clones another instance property by property, so a caller can
 * edit a copy and keep the original. Every property is a plain get/set over its private field with
 * no checks, so any range named in a member summary is kept only by the code that writes the
 * value.
 */
using System;
using System.Drawing;
using AGInterfaces;

using GeoClasses;
using System.Drawing.Imaging;

using InternetMaps;
namespace JallaDex
{
	public sealed class setModuleIndividual : IAutoGRAPHSettings
	{
		/// <summary>The device selector the map recommends (the shell's module class of that name).</summary>
		public const string FactoryName = "DeviceSelector";
		/// <summary>
		/// Backing fields, one per property below. In the code shown they are touched only inside
		/// their own property, and both constructors also go through the properties.
		/// </summary>
		private float _factorCursor;
		private int _cursorColorInt;
		private int _backgroundColorInt;
		private int _indexSelectCursor;
		private bool _bDirectionVehicle;
		private int _iDisplayIndex;
		private int _timeTrainVehide;
		private bool _bViewMoveVehicle;
		private bool _bViewOnlyMoveVehicle;
		private bool _bEnableImageRotation;
		private int _indexSelectCrIm;
		private int _indexOffsetImage;
		private int _tViewMoveVehicle;
		private int _indexTrailCursor;
		private int _iTextSizeVehicle;
		private int _iThicknessTrack;
		private bool _enableAdjustScale;
		private bool _enableAdjustScaleVehicle;
		private bool _enableAdjustScaleGeoFence;
		private bool _enableAdjustScaleGeoFences;
		private bool _drawContour;
		private int _indexSelectPointTrack;
		private bool _enabledStatuses;
		private bool _enableIndex;
		private bool _enableDate;
		private bool _enableDuration;
		private bool _enableSerialNumberCar;
		private bool _displayDurationIndexOneLine;
		private int _levelBackgroundTransparence;
		private GeoFenceNameStatus _geoFenceNameStatus;
		private bool _isChpTextTopMost;
		private bool _isVisibleTopBar;
		private bool _isVisibleBottomBar;
		private bool _isDoNotCenterMultitrackMode;
		private bool _isDisableOptimalDrawingGfLine;
		private int _chpSizeFontName;
		private bool _isEnabledVehicleFlashing;
		private bool _isPreviousViewGeoFence;

		/// <summary>
		/// Explicit interface implementation, reachable only through an IAutoGRAPHSettings
		/// reference. Each read builds a new three-element array: one literal caption followed by
		/// two strings looked up in StringResources by number. A caller can therefore change the
		/// returned array without affecting later reads.
		/// </summary>
		string[] IAutoGRAPHSettings.Descriptions
		{
			get
			{
				return
					new string[]
					{
						"Параметры рисования",
						StringResources.jc(8207),
						StringResources.jc(8238),
					}
				;
			}
		}

		/// <summary>
		/// Defaults: cursor factor 1, white cursor on a gray background, direction pointer on,
		/// index and serial-number labels on, track thickness 3, both label fonts 8, top and bottom
		/// bars visible, and all four scale-adjust flags off. The two [Obsolete] properties are not
		/// set here and stay at 0.
		/// </summary>
		public setModuleIndividual()
		{
			factorCursor = 1;
			// Colors are kept as packed 32-bit ARGB ints. Color.White.ToArgb() is 0xFFFFFFFF,
			// which is -1 as an int, and Color.FromArgb turns the int back into a Color.
			cursorColorInt = Color.White.ToArgb();
			backgroundColorInt = Color.Gray.ToArgb();
			indexSelectCursor = 0;
			bDirectionVehicle = true;

			enableIndex = true;
			enableDate = false;
			indexSelectCrIm = 1;
			indexOffsetImage = 0;
			// The unit is given on tViewMoveVehicle, so this default is 10 of those units.
			tViewMoveVehicle = 10;
			indexTrailCursor = 0;
			// 0 means no shift. The documented ±60 limit is not enforced anywhere in this class.
			timeTrainVehide = 0;
			bViewMoveVehicle = false;

			iTextSizeVehicle = 8;
			iThicknessTrack = 3;
			EnableAdjustScale = false;
			EnableAdjustScaleVehicle = false;
			EnableAdjustScaleGeoFence = false;
			EnableAdjustScaleGeoFences = false;
			DrawContour = true;
			enabledStatuses = false;
			enableDuration = false;
			enableSerialNumberCar = true;
			displayDurationIndexOneLine = false;
			// The setter accepts any int, so keeping this within the range the drawing code
			// expects is up to whoever writes it.
			levelBackgroundTransparence = 255;
			geoFenceNameStatus = GeoFenceNameStatus.IfPlaced;
			IsChpTextTopMost = false;
			IsVisibleTopBar = true;
			IsVisibleBottomBar = true;
			IsDoNotCenterMultitrackMode = false;
			IsDisableOptimalDrawingGfLine = false;
			chpSizeFontName = 8;
			IsEnabledVehicleFlashing = false;
			// bViewOnlyMoveVehicle starts true while bViewMoveVehicle starts false. The class
			// keeps no link between the two flags, so each must be set on its own.
			bViewOnlyMoveVehicle = true;
			bEnableImageRotation = true;
			IsPreviousViewGeoFence = false;
		}
		/// <summary>
		/// Copies every property of inclass except the two [Obsolete] ones, which stay 0 on the
		/// copy. A null inclass throws NullReferenceException on the first read. The float, int and
		/// bool values become independent copies, so later changes to either object do not reach
		/// the other.
		/// </summary>
		public setModuleIndividual(setModuleIndividual inclass)
		{
			factorCursor = inclass.factorCursor;
			cursorColorInt = inclass.cursorColorInt;
			backgroundColorInt = inclass.backgroundColorInt;
			indexSelectCursor = inclass.indexSelectCursor;
			bDirectionVehicle = inclass.bDirectionVehicle;
			enableIndex = inclass.enableIndex;
			enableDate = inclass.enableDate;
			indexSelectCrIm = inclass.indexSelectCrIm;
			indexOffsetImage = inclass.indexOffsetImage;
			tViewMoveVehicle = inclass.tViewMoveVehicle;
			indexTrailCursor = inclass.indexTrailCursor;
			timeTrainVehide = inclass.timeTrainVehide;
			bViewMoveVehicle = inclass.bViewMoveVehicle;

			iTextSizeVehicle = inclass.iTextSizeVehicle;
			iThicknessTrack = inclass.iThicknessTrack;
			EnableAdjustScale = inclass.EnableAdjustScale;
			EnableAdjustScaleVehicle = inclass.EnableAdjustScaleVehicle;
			EnableAdjustScaleGeoFence = inclass.EnableAdjustScaleGeoFence;
			EnableAdjustScaleGeoFences = inclass.EnableAdjustScaleGeoFences;
			DrawContour = inclass.DrawContour;
			enabledStatuses = inclass.enabledStatuses;
			enableDuration = inclass.enableDuration;
			enableSerialNumberCar = inclass.enableSerialNumberCar;
			displayDurationIndexOneLine = inclass.displayDurationIndexOneLine;
			levelBackgroundTransparence = inclass.levelBackgroundTransparence;
			geoFenceNameStatus = inclass.geoFenceNameStatus;
			IsChpTextTopMost = inclass.IsChpTextTopMost;
			IsVisibleTopBar = inclass.IsVisibleTopBar;
			IsVisibleBottomBar = inclass.IsVisibleBottomBar;
			IsDoNotCenterMultitrackMode = inclass.IsDoNotCenterMultitrackMode;
			IsDisableOptimalDrawingGfLine = inclass.IsDisableOptimalDrawingGfLine;
			chpSizeFontName = inclass.chpSizeFontName;
			IsEnabledVehicleFlashing = inclass.IsEnabledVehicleFlashing;
			bViewOnlyMoveVehicle = inclass.bViewOnlyMoveVehicle;
			bEnableImageRotation = inclass.bEnableImageRotation;

			// A new property needs a line here and a default in the parameterless constructor.
			// Without the line here, a copy silently gets the field's zero value instead of the
			// source's value.
			IsPreviousViewGeoFence = inclass.IsPreviousViewGeoFence;
		}
		/// <summary>
		/// Коэффициент размеров относительно размеров
		/// </summary>
		public float factorCursor
		{
			// Stored as given: 0 or negative factors are not rejected.
			get
			{
				return _factorCursor;
			}
			set
			{
				_factorCursor = value;
			}
		}
		/// <summary>
		/// Цвет курсора
		/// </summary>
		public int cursorColorInt
		{
			// Holds Color.ToArgb() output, so use Color.FromArgb(cursorColorInt) to get a Color
			// back.
			get
			{
				return _cursorColorInt;
			}
			set
			{
				_cursorColorInt = value;
			}
		}
		/// <summary>
		/// Цвет подложки маркера курсора
		/// </summary>
		public int backgroundColorInt
		{
			get
			{
				return _backgroundColorInt;
			}
			set
			{
				_backgroundColorInt = value;
			}
		}
		/// <summary>
		/// Индекс изображения курсора состояния
		/// </summary>
		public int indexSelectCursor
		{
			get
			{
				return _indexSelectCursor;
			}
			// Not checked against any image list, so an out-of-range index is stored as is.
			set
			{
				_indexSelectCursor = value;
			}
		}
		/// <summary>
		/// Строить указатель курсора состояния по напрвлению
		/// </summary>
		public bool bDirectionVehicle
		{
			get
			{
				return _bDirectionVehicle;
			}
			set
			{
				_bDirectionVehicle = value;
			}
		}
		/// <summary>
		/// Индекс подписи отображения маркера
		/// </summary>
		[Obsolete]
		public int iDisplayIndex
		{
			// Neither constructor assigns this, so a new or copied instance holds 0 until it is
			// set directly.
			get
			{
				return _iDisplayIndex;
			}
			set
			{
				_iDisplayIndex = value;
			}
		}
		/// <summary>
		/// Сдвиг отображения полоски состояния машину
		/// </summary>
		/// <remarks>Значение +- 60 минут</remarks>
		public int timeTrainVehide
		{
			get
			{
				return _timeTrainVehide;
			}
			// Any int is stored. A value outside ±60 is not clamped here.
			set
			{
				_timeTrainVehide = value;
			}
		}
		/// <summary>
		/// Отображать движение машины
		/// </summary>
		public bool bViewMoveVehicle
		{
			get
			{
				return _bViewMoveVehicle;
			}
			set
			{
				_bViewMoveVehicle = value;
			}
		}
		/// <summary>
		/// Отображать только перемещаемые машины
		/// </summary>
		public bool bViewOnlyMoveVehicle
		{
			get
			{
				return _bViewOnlyMoveVehicle;
			}
			// Changing this does not touch bViewMoveVehicle, and the reverse is also true.
			set
			{
				_bViewOnlyMoveVehicle = value;
			}
		}
		/// <summary>
		/// Отображать точки трека движения с поворотом
		/// </summary>
		public bool bEnableImageRotation
		{
			get
			{
				return _bEnableImageRotation;
			}
			// Defaults to true in the parameterless constructor, so rotation is on unless turned
			// off.
			set
			{
				_bEnableImageRotation = value;
			}
		}
		/// <summary>
		/// Индекс Изображения маркера для трека движения
		/// </summary>
		public int indexSelectCrIm
		{
			get
			{
				return _indexSelectCrIm;
			}
			set
			{
				_indexSelectCrIm = value;
			}
		}
		/// <summary>
		/// Текущее смещение изображения трека движения в списке
		/// </summary>
		public int indexOffsetImage
		{
			get
			{
				return _indexOffsetImage;
			}
			set
			{
				_indexOffsetImage = value;
			}
		}
		/// <summary>
		/// Время отображения последнего положения движения машины в секундах
		/// </summary>
		public int tViewMoveVehicle
		{
			get
			{
				return _tViewMoveVehicle;
			}
			// Zero and negative values are stored unchanged.
			set
			{
				_tViewMoveVehicle = value;
			}
		}
		/// <summary>
		/// Индекс изображения последующих трека движения машины
		/// </summary>
		public int indexTrailCursor
		{
			get
			{
				return _indexTrailCursor;
			}
			set
			{
				_indexTrailCursor = value;
			}
		}
		/// <summary>
		/// Размер шрифта подписи маркера о машине
		/// </summary>
		public int iTextSizeVehicle
		{
			get
			{
				return _iTextSizeVehicle;
			}
			set
			{
				_iTextSizeVehicle = value;
			}
		}
		/// <summary>
		/// Размер толщины линии выделения трека движения машины
		/// </summary>
		public int iThicknessTrack
		{
			get
			{
				return _iThicknessTrack;
			}
			set
			{
				_iThicknessTrack = value;
			}
		}
		/// <summary>
		/// One of four scale-adjust flags, all false by default. The setters do not make them
		/// exclusive, so several can be true at once.
		/// </summary>
		public bool EnableAdjustScale
		{
			get
			{
				return _enableAdjustScale;
			}
			// No side effects: setting this does not clear or set the other scale-adjust flags.
			set
			{
				_enableAdjustScale = value;
			}
		}
		public bool EnableAdjustScaleVehicle
		{
			get
			{
				return _enableAdjustScaleVehicle;
			}
			set
			{
				_enableAdjustScaleVehicle = value;
			}
		}
		/// <summary>
		/// Параметры масштабирования данного Геозона в произвольном масштабе
		/// </summary>
		public bool EnableAdjustScaleGeoFence
		{
			get
			{
				return _enableAdjustScaleGeoFence;
			}
			set
			{
				_enableAdjustScaleGeoFence = value;
			}
		}
		/// <summary>
		/// Масштабировать на все геозоны или на заданные
		/// </summary>
		public bool EnableAdjustScaleGeoFences
		{
			get
			{
				return _enableAdjustScaleGeoFences;
			}
			// Starts false, like EnableAdjustScaleGeoFence. The two are stored separately and not
			// kept consistent here.
			set
			{
				_enableAdjustScaleGeoFences = value;
			}
		}
		/// <summary>
		/// Подсвечивать контуры вокруг подписей
		/// </summary>
		public bool DrawContour
		{
			get
			{
				return _drawContour;
			}
			// Defaults to true, so label contours are drawn unless this is turned off.
			set
			{
				_drawContour = value;
			}
		}
		/// <summary>
		/// [Устарело]
		/// </summary>
		[Obsolete]
		public int indexSelectPointTrack
		{
			// Like iDisplayIndex, it is not set by either constructor and stays 0 on a fresh or
			// copied instance.
			get
			{
				return _indexSelectPointTrack;
			}
			set
			{
				_indexSelectPointTrack = value;
			}
		}
		/// <summary>
		/// Подсвечивать статусы маркеров при размещении
		/// </summary>
		public bool enabledStatuses
		{
			get
			{
				return _enabledStatuses;
			}
			set
			{
				_enabledStatuses = value;
			}
		}

		public bool enableIndex
		{
			// On by default, while enableDate and enableDuration start off. enableSerialNumberCar
			// also starts on.
			get
			{
				return _enableIndex;
			}
			set
			{
				_enableIndex = value;
			}
		}

		public bool enableDate
		{
			get
			{
				return _enableDate;
			}
			set
			{
				_enableDate = value;
			}
		}

		public bool enableDuration
		{
			get
			{
				return _enableDuration;
			}
			set
			{
				_enableDuration = value;
			}
		}

		public bool enableSerialNumberCar
		{
			get
			{
				return _enableSerialNumberCar;
			}
			set
			{
				_enableSerialNumberCar = value;
			}
		}

		public bool displayDurationIndexOneLine
		{
			// Starts false. It is stored apart from enableDuration and enableIndex and does not
			// change them.
			get
			{
				return _displayDurationIndexOneLine;
			}
			set
			{
				_displayDurationIndexOneLine = value;
			}
		}

		public int levelBackgroundTransparence
		{
			get
			{
				return _levelBackgroundTransparence;
			}
			set
			{
				_levelBackgroundTransparence = value;
			}
		}

		public GeoFenceNameStatus geoFenceNameStatus
		{
			// Defaults to GeoFenceNameStatus.IfPlaced. The copy constructor assigns the value read
			// from the source.
			get
			{
				return _geoFenceNameStatus;
			}
			set
			{
				_geoFenceNameStatus = value;
			}
		}

		public bool IsChpTextTopMost
		{
			// Starts false.
			get
			{
				return _isChpTextTopMost;
			}
			set
			{
				_isChpTextTopMost = value;
			}
		}

		/// <summary>
		/// Видимый топ-бар при загрузке карты автоматически (без проверок SetSelectNamePlugin2)
		/// </summary>
		public bool IsVisibleTopBar
		{
			// Starts true, like IsVisibleBottomBar, and is stored independently of it.
			get
			{
				return _isVisibleTopBar;
			}
			set
			{
				_isVisibleTopBar = value;
			}
		}
		/// <summary>
		/// Видимый нижний бар при загрузке карты автоматически (без проверок SetSelectNamePlugin2)
		/// </summary>
		public bool IsVisibleBottomBar
		{
			get
			{
				return _isVisibleBottomBar;
			}
			set
			{
				_isVisibleBottomBar = value;
			}
		}

		/// <summary>
		/// Режим не центрования принудительного рисования страницы карты
		/// </summary>
		public bool IsDoNotCenterMultitrackMode
		{
			get
			{
				return _isDoNotCenterMultitrackMode;
			}
			set
			{
				_isDoNotCenterMultitrackMode = value;
			}
		}
		/// <summary>
		/// Отключить внутренний алгоритм оптимизации рисования линии геозоны
		/// </summary>
		public bool IsDisableOptimalDrawingGfLine
		{
			// Starts false.
			get
			{
				return _isDisableOptimalDrawingGfLine;
			}
			set
			{
				_isDisableOptimalDrawingGfLine = value;
			}
		}

		/// <summary>
		/// Размер шрифта подписи геозон
		/// </summary>
		public int chpSizeFontName
		{
			// Defaults to 8, the same as iTextSizeVehicle. The two are separate settings, and
			// neither setter checks for 0 or negative sizes.
			get
			{
				return _chpSizeFontName;
			}
			set
			{
				_chpSizeFontName = value;
			}
		}

		/// <summary>
		/// Разрешить прерывистое отображение мигающих транспортных средств
		/// </summary>
		public bool IsEnabledVehicleFlashing
		{
			get
			{
				// Starts false.
				return _isEnabledVehicleFlashing;
			}
			set
			{
				_isEnabledVehicleFlashing = value;
			}
		}

		/// <summary>
		/// Признак, что сделан просмотр рисования геозон
		/// </summary>
		public bool IsPreviousViewGeoFence
		{
			get
			{
				// Starts false and is carried over by the copy constructor, so a copy reports the
				// same state as its source.
				return _isPreviousViewGeoFence;
			}
			set
			{
				_isPreviousViewGeoFence = value;
			}
		}
	}
}
