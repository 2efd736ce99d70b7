using System;
using Maler;

using InternetMaps; // для InternetMapType для загрузки интернет-тайлов


namespace JallaDex
{
    /// <summary>
    /// настройки отображения  интернет-карт
    /// </summary>
    public class SettingsInternetMapLayer
    {
        /// <summary>
        /// смещение по оси X
        /// </summary>
        private int _Dx;
        /// <summary>
        /// смещение по оси Y
        /// </summary>
        private int _Dy;

        /// <summary>
        /// Уровень зума
        /// </summary>
        private int _Level;
        /// <summary>
        /// Тип интернет-карт
        /// </summary>
        private InternetMaps.InternetMapType _TypeMap;
         /// <summary>
        /// Тип интернет-карт (новый InternetMaps.dll ( Ver 3.0.1))
        /// </summary>
        private int _iTypeMap; 
        /// <summary>
        /// Режим подгрузки тайлов
        /// </summary>
        private InternetMaps.ModeLoadTile _modeLoadTile;

        /// <summary>
        /// интервал между перезагрузками трафика (отрицательное- загрузки отключены)
        /// </summary>
        private int _ReloadTrafficInterval;

        /// <summary>
        /// показывать дополнительный слои (дороги, море, гидронимы)
        /// </summary>
        private bool _IsShowAdditionalLayers;
        
        /// <summary>
        /// показывать дорожные условия
        /// </summary>
        private bool _IsShowTraffic;



        /// <summary>
        /// смещение по оси X
        /// </summary>
        public int Dx
        {
            // Dx and Dy are stored as given with no bounds. A default instance has zero offset and
            // zoom level 0.
            get { return _Dx; }
            set { _Dx = value; }
        }
        /// <summary>
        /// смещение по оси Y
        /// </summary>
        public int Dy
        {
            get { return _Dy; }
            set { _Dy = value; }
        }
        /// <summary>
        /// уровень zoom
        /// </summary>
        public int Level
        {
            get { return _Level; }
            set { _Level = value; }
        }

        /// <summary>
        /// Тип интернет-карт
        /// </summary>
        [Obsolete]
        public InternetMaps.InternetMapType TypeMap
        {
            // Marked obsolete. iTypeMap holds the map type as a plain int, and the two values are
            // not kept in step by this class.
            get { return _TypeMap; }
            set { _TypeMap = value; }
        }

        /// <summary>
        /// Тип интернет-карт
        /// </summary>
        public int iTypeMap
        {
            // Not validated against any list of map types. An unknown number is passed on as it
            // is.
            get { return _iTypeMap; }
            set { _iTypeMap = value; }
        }


        /// <summary>
        /// Режим подгрузки тайлов
        /// </summary>
        public InternetMaps.ModeLoadTile modeLoadTile
        {
            get { return _modeLoadTile; }
            set { _modeLoadTile = value; }
        }

        /// <summary>
        /// интервал между перезагрузками трафика (отрицательное- загрузки отключены)
        /// </summary>
        public int ReloadTrafficInterval
        {
            // The default is 0, which is not negative, so traffic reloading counts as enabled
            // until a negative value is set.
            get { return _ReloadTrafficInterval; }
            set { _ReloadTrafficInterval = value; }       
        }

        /// <summary>
        /// показывать дополнительный слои (дороги, море, гидронимы)
        /// </summary>
        public bool IsShowAdditionalLayers
        {
            get { return _IsShowAdditionalLayers; }
            set { _IsShowAdditionalLayers = value; }
        }
        
        /// <summary>
        ///  показывать дорожные условия
        /// </summary>
        public bool IsShowTraffic
        {
            // Independent of ReloadTrafficInterval. Traffic can be shown while reloads are
            // switched off by a negative interval.
            get { return _IsShowTraffic; }
            set { _IsShowTraffic = value; }
        }

    }
}
