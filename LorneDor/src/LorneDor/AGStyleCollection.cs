/*
 * Wraps a FastReport style collection together with a Guid and lets the styles round-trip through
 * a byte array. Reading Bytes saves the styles to a memory stream, and writing Bytes loads them
 * back into the existing collection. The color methods read or replace the solid fill of styles
 * looked up by name.
 */
using System;
using System.Drawing;
using System.IO;
using FastReport;

namespace LorneDor
{
    /// <summary>
    /// Обвязка над коллекцией стилей фастрепорта.
    /// Необходима для сохранения и загрузки в БД
    /// </summary>
    public partial class AGStyleCollection
    {
        public Guid Guid { get; set; }

        [NonSerialized]
        public StyleCollection Styles;

        public byte[] Bytes
        {
            get
            {
                using MemoryStream memoryStream = new MemoryStream();
                Styles.Save(memoryStream);
                return memoryStream.ToArray();
            }
            // Loads into the current Styles instance rather than replacing it, so Styles must not
            // be null here.
            set
            {
                using MemoryStream memoryStream = new MemoryStream(value);
                Styles.Load(memoryStream);
            }
        }

        public Color GetMainColor() => (GetStyleByName(Styles, "MainBack").Fill as SolidFill).Color;

        public void SetMainColor(Color value) => SetMainBackColor(value);

        public Color GetSubColor() => (GetStyleByName(Styles, "SubBack").Fill as SolidFill).Color;

        public void SetSubColor(Color value) => SetSubBackCoolor(value);

        public AGStyleCollection()
        {
            Styles = new StyleCollection();
        }

        public AGStyleCollection(Guid _guid)
        {
            Guid = _guid;
            Styles = new StyleCollection();
        }

        public AGStyleCollection(Guid _guid, StyleCollection _styleCollection)
        {
            Guid = _guid;
            Styles = _styleCollection;
        }

        /// <summary>
        /// The copy gets a fresh Guid and the result of Clone on the source styles, not the source
        /// instance itself.
        /// </summary>
        public AGStyleCollection(AGStyleCollection styleCollection)
        {
            Guid = Guid.NewGuid();
            Styles = styleCollection.Styles.Clone();
        }

        /// <summary>
        /// When the name is absent, this returns a new Style that belongs to no collection, so
        /// callers never get null. A fill set on that Style leaves the collection unchanged.
        /// </summary>
        public static Style GetStyleByName(StyleCollection collection, string name)
        {
            int index = collection.IndexOf(name);
            if (index <= -1)
                return new Style();
            
            return collection[index];
        }

        private void SetSubBackCoolor(Color color)
        {
            GetStyleByName(Styles, "SubBack").Fill = new SolidFill(color);
        }
    }
}
