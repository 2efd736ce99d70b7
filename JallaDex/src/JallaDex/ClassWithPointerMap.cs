using System;

namespace JallaDex
{
    /// <summary>
    /// Класс-обертка для объекта карты
    /// </summary>
    public class ClassWithPointerMap
    {
        /// <summary>
        /// объект класса карты (classGDImap, classGDImapView, classOSMtiles)
        /// </summary>
        public object objectMap;
        /// <summary>
        /// абсолютный путь  карты
        /// </summary>
        public string AbsFileName;

        /// <summary>
        /// просмотровый номер
        /// </summary>
        public int Index;

        /// <summary>
        /// констуктор
        /// </summary>
        /// <param name="Index"></param>
        public ClassWithPointerMap(int Index)
        {
            // Only Index is set here. objectMap and AbsFileName stay null until the caller assigns
            // them, so code reading them must expect null.
            this.Index = Index;
        }
    }
}
