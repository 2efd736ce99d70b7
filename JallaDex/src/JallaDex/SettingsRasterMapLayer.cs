/*
 * Holds the positioning of a raster map layer as plain read-write integers that start at zero: two
 * offsets, Dx and Dy, and a level index.
 */
using AGInterfaces;
using JallaDex;

namespace JallaDex
{
    /// <summary>
    /// Класс установок позиционирования растровой карты
    /// </summary>
    public class SettingsRasterMapLayer
    {
        private int _Dx;

        private int _Dy;

        private int _LevelIndex;

        public int Dx
        {
            get { return _Dx; }
            set { _Dx = value; }
        }

        public int Dy
        {
            get { return _Dy; }
            set { _Dy = value; }
        }

        public int LevelIndex
        {
            get { return _LevelIndex; }
            set { _LevelIndex = value; }
        }
    }
}
