using Maler;
using InternetMaps; // для InternetMapType


namespace JallaDex
{
    /// <summary>
    /// настройки отображения для класса  classChpLayer
    /// </summary>
    public class SettingsChpLayer
    {
        /// <summary>
        /// Позиция X формы ввода
        /// </summary>
        private int _xEditChpForm;
        /// <summary>
        /// Позиция Y формы ввода
        /// </summary>
        private int _yEditChpForm;

        /// <summary>
        /// Последний вид парметров  нового ЧП: линия или площадь
        /// </summary>
        private ParamNewMode _lastParamNewMode;
        /// <summary>
        /// Последний вид ввода нового ЧП: линия или площадь
        /// </summary>
        private ChpEditMode _lastChpEditMode;
        /// <summary>
        /// Последний введенный цвет линии
        /// </summary>
        private int _lastLineColor;
        /// <summary>
        /// Последний введенный цвет заливки
        /// </summary>
        private int _lastFillColor;
        /// <summary>
        /// Последняя введенная ширина линии
        /// </summary>
        private float _lastLineWidth;
        /// <summary>
        /// Последняя введенная прозрачность
        /// </summary>
        private int _lastAlfaColor;

        /// <summary>
        /// ширина окружности закругления вершин полигона
        /// </summary>
        private int _widthPolygone;
        /// <summary>
        /// качество отображения закругления вершин полигона
        /// </summary>
        private double _qualityPolygone;
        /// <summary>
        /// Рисовать центральную часть закругленного полигона
        /// </summary>
        private bool _IsInternalPolygone;

        ///<summary>
        ///Рисовать зыкрывающую линию для нового закрытого полигона
        ///</summary>
        private bool _IsPreviewLineToPolygone;

        /// <summary>
        /// Количество вершин линии или полигона для создания нового ЧП
        /// Количество избыточных вершин линии для редактирования ЧП
        /// </summary>
        private int _CountVertex;

        /// <summary>
        /// Привязка курсора к элементам линии или полигона вводимого нового объекта
        /// </summary>
        private bool _IsMoveNewChp;

        /// <summary>
        /// Привязка курсора к элементам линии вводимого нового объекта
        /// </summary>
        private bool _IsMoveEditChp;

        /// <summary>
        /// Закрывать линию при вводе трека (начальная и конечная точки совпадают)
        /// </summary>
        private bool _IsCloseStartEndTrack;

        /// <summary>
        /// Выводить длину радиуса
        /// </summary>
        private bool _IsOutputRadiusLength;

        /// <summary>
        /// Выводить длину ребра 
        /// </summary>
        private bool _IsOutputEdgesLength;

        /// <summary>
        /// Отображать точку прицела
        /// </summary>
        private bool _IsEnabledOnTheNose;

        /// <summary>
        /// Вид географических координат
        /// </summary>
        private ChpEditViewGeoСoordinates _viewGeoСoordinates;


        /// <summary>
        /// Конструктор
        /// </summary>
        public SettingsChpLayer()
        {
            // Defaults for a new instance: cursor snapping is on both for new and for edited
            // figures, and all length and crosshair overlays are off. Fields not set here keep
            // zero or false, for example CountVertex = 0, widthPolygone = 0 and lastLineWidth =
            // 0.0f.
            IsMoveNewChp = true;

            IsEnabledOnTheNose = false;
            IsCloseStartEndTrack = false;
            IsOutputEdgesLength = false;
            // Degrees-and-minutes is the starting coordinate format, unlike the enum's zero value,
            // which a bare field would otherwise hold.
            viewGeoСoordinates = ChpEditViewGeoСoordinates.DD_MM;
            IsOutputRadiusLength = false;
            IsMoveEditChp = true;
        }

        /// <summary>
        /// Позиция X формы ввода
        /// </summary>
        public int xEditChpForm
        {
            get { return _xEditChpForm; }
            set { _xEditChpForm = value; }
        }
        /// <summary>
        /// Позиция Y формы ввода
        /// </summary>
        public int yEditChpForm
        {
            get { return _yEditChpForm; }
            set { _yEditChpForm = value; }
        }
        /// <summary>
        /// Последний вид парметров  нового ЧП: линия или площадь
        /// </summary>
        public ParamNewMode lastParamNewMode
        {
            // A plain stored value with no range check. The same applies to every property in this
            // class, so callers must validate the values themselves.
            get { return _lastParamNewMode; }
            set { _lastParamNewMode = value; }
        }

        /// <summary>
        /// Последний вид ввода нового ЧП: линия или площадь
        /// </summary>
        public ChpEditMode lastChpEditMode
        {
            get { return _lastChpEditMode; }
            set { _lastChpEditMode = value; }        

        }
        /// <summary>
        /// Последний введенный цвет линии
        /// </summary>
        public int lastLineColor
        {
            get { return _lastLineColor; }
            set { _lastLineColor = value; }
        }
        /// <summary>
        /// Последний введенный цвет заливки
        /// </summary>
        public int lastFillColor
        {
            get { return _lastFillColor; }
            set { _lastFillColor = value; }
        }

        /// <summary>
        /// Последняя введенная ширина линии
        /// </summary>
        public float lastLineWidth
        {
            // A float, unlike the int colour fields, so fractional widths such as 1.5 are kept.
            get { return _lastLineWidth; }
            set { _lastLineWidth = value; }
        }
        /// <summary>
        /// Последняя введенная прозрачность
        /// </summary>
        public int lastAlfaColor
        {
            // Stored separately from lastLineColor and lastFillColor, so it is not read from the
            // high byte of those colour ints.
            get { return _lastAlfaColor; }
            set { _lastAlfaColor = value; }
        }


        /// <summary>
        /// ширина окружности закругления вершин полигона
        /// </summary>
        public int widthPolygone
        {
            get { return _widthPolygone; }
            set { _widthPolygone = value; }
        }
        /// <summary>
        /// качество отображения закругления вершин полигона
        /// </summary>
        public double qualityPolygone
        {
            // No range is enforced here. Any limit on the rounding quality is applied by whatever
            // code draws with it.
            get { return _qualityPolygone; }
            set { _qualityPolygone = value; }
        }
        /// <summary>
        /// Рисовать центральную часть закругленного полигона
        /// </summary>
        public bool IsInternalPolygone
        {
            get { return _IsInternalPolygone; }
            set { _IsInternalPolygone = value; }
        }

        ///<summary>
        ///Рисовать зыкрывающую линию для нового закрытого полигона
        ///</summary>
        public bool IsPreviewLineToPolygone
        {
            get { return _IsPreviewLineToPolygone; }
            set { _IsPreviewLineToPolygone = value; }
        }

        /// <summary>
        /// Количество вершин линии или полигона для создания нового ЧП
        /// </summary>
        public int CountVertex
        {
            // The same value serves two purposes: the vertex count for a new figure and the number
            // of extra vertices allowed when editing.
            get { return _CountVertex; }
            set { _CountVertex = value; }
        }

        /// <summary>
        /// Привязка курсора к элементам линии или полигона вводимого нового объекта
        /// </summary>
        public bool IsMoveNewChp
        {
            get { return _IsMoveNewChp; }
            set { _IsMoveNewChp = value; }
        }

        /// <summary>
        /// Привязка курсора к элементам линии вводимого нового объекта
        /// </summary>
        public bool IsMoveEditChp
        {
            get { return _IsMoveEditChp; }
            set { _IsMoveEditChp = value; }
        }
        /// <summary>
        /// Закрывать линию при вводе трека (начальная и конечная точки совпадают)
        /// </summary>
        public bool IsCloseStartEndTrack
        {
            get { return _IsCloseStartEndTrack; }
            set { _IsCloseStartEndTrack = value; }
        }

        /// <summary>
        /// Выводить длину радиуса
        /// </summary>
        public bool IsOutputRadiusLength
        {
            get { return _IsOutputRadiusLength; }
            set { _IsOutputRadiusLength = value; }
        }

        /// <summary>
        /// Выводить длину ребра 
        /// </summary>
        public bool IsOutputEdgesLength
        {
            get { return _IsOutputEdgesLength; }
            set { _IsOutputEdgesLength = value; }
        }

        /// <summary>
        /// отбражать точку прицела
        /// </summary>
        public bool IsEnabledOnTheNose
        {
            get { return _IsEnabledOnTheNose; }
            set { _IsEnabledOnTheNose = value; }
        }

        /// <summary>
        /// Вид географических координат
        /// </summary>
        public ChpEditViewGeoСoordinates viewGeoСoordinates
        {
            get { return _viewGeoСoordinates; }
            set { _viewGeoСoordinates = value; }
        }



    }
}
