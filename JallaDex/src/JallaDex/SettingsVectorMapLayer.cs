using AGInterfaces;
using JallaDex;
using Maler;
using System;

namespace JallaDex
{
    /// <summary>
    /// Класс установок позиционирования векторной карты
    /// </summary>
    public class SettingsVectorMapLayer
    {
        private int _Dx;

        /// <summary>
        /// Сдвиг слоя карты по вертикали
        /// </summary>
        private int _Dy;

        private double _Zoom;

        private int _Level;

        /// <summary>
        /// Установлен ли 3Д режим
        /// </summary>
        private TypeMode3D _Type3D;

        /// <summary>
        /// Максимальный угол 3Д режима (не применяется)
        /// </summary>
        private double _MnaSm;




        private Boolean _enabledPointers;

        public int Dx
        {
            get { return _Dx; }
            set { _Dx = value; }
        }

        /// <summary>
        /// Сдвиг слоя карты по вертикали
        /// </summary>
        public int Dy
        {
            get { return _Dy; }
            set { _Dy = value; }
        }

        public double Zoom
        {
            get { return _Zoom; }
            set { _Zoom = value; }
        }

        public int Level
        {
            get { return _Level; }
            set { _Level = value; }
        }

        /// <summary>
        /// Установлен ли 3Д режим
        /// </summary>
        public TypeMode3D Type3D
        {
            get { return _Type3D; }
            set { _Type3D = value; }
        }

        /// <summary>
        /// Максимальный угол 3Д режима (не применяется)
        /// </summary>
        public double MnaSm
        {
            get { return _MnaSm; }
            set { _MnaSm = value; }
        }

        public Boolean enabledPointers
        {
            get { return _enabledPointers; }
            set { _enabledPointers = value; }
        }
    }
}
