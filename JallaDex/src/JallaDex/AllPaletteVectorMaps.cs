/*
 * Holds three style palettes for vector map objects (polygons, polylines and points) and converts
 * them to a byte array and back with BinaryFormatter. Numeric, boolean and DashStyle style
 * properties are stored, while the type strings and bitmap are NonSerialized. Reading goes through
 * a nested binder that rejects type names outside a short list. Both directions swallow
 * exceptions: a failed save yields an empty array, and a bad input yields a new empty palette set.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization; //для сериализации
using System.Runtime.Serialization.Formatters.Binary; // для сериализации


namespace JallaDex
{
    [System.Serializable()]
    public sealed class AllPaletteVectorMaps
    {
        public classPaletteVectorMaps[] paletteVMPolygone { get; set; }
        public classPaletteVectorMaps[] paletteVMPolyline { get; set; }
        public classPaletteVectorMaps[] paletteVMPointers { get; set; }

        
        /// <summary>
        /// The arrays start empty rather than null, so a fresh palette can be iterated directly.
        /// </summary>
        public AllPaletteVectorMaps()
        {
            paletteVMPolygone = new classPaletteVectorMaps[0];
            paletteVMPolyline = new classPaletteVectorMaps[0];
            paletteVMPointers = new classPaletteVectorMaps[0];
        }

        

        /// <summary>
        /// Сериализация объекта ВМ-палитры
        /// </summary>
        public static byte[] SerializeObject(AllPaletteVectorMaps allPaletteVectorMaps)
        {
            try
            {
                using (MemoryStream stream = new MemoryStream())
                {
                    (new BinaryFormatter()).Serialize(stream, allPaletteVectorMaps);
                    return stream.ToArray();
                }
            }
            catch (Exception)
            {
                // DeserializeObject reads an empty array back as a new empty palette set, so a
                // failed save comes back as defaults.
                return new byte[0];
            }
        }


        /// <summary>
        /// Десериализация объекта ВМ-палитры
        /// </summary>
        public static AllPaletteVectorMaps DeserializeObject(byte[] bytes)
        {
            try
            {
                // A null array throws here and is caught, giving the same empty result as a
                // zero-length one.
                if (bytes.Length!=0)
                {
                    using (MemoryStream stream = new MemoryStream(bytes))
                    {
                        // If the root object is not an AllPaletteVectorMaps, the as cast yields
                        // null instead of throwing.
                        return (new BinaryFormatter { Binder = new PaletteSerializationBinder() }).Deserialize(stream) as AllPaletteVectorMaps;
                    }                   
                }
                else
                {
                    return new AllPaletteVectorMaps();
                }
            }
            catch (Exception)
            {
                // Any failure, including the binder's SerializationException for a disallowed
                // type, discards the error and returns an empty palette set.
                return new AllPaletteVectorMaps();
            }
        }

        /// <summary>
        /// Допускает при десериализации только типы ВМ-палитры
        /// </summary>
        private sealed class PaletteSerializationBinder : SerializationBinder
        {
            /// <summary>
            /// Entries are compared with the typeName the formatter passes in; assemblyName is not
            /// checked.
            /// </summary>
            private static readonly HashSet<string> AllowedTypes = new HashSet<string>
            {
                typeof(AllPaletteVectorMaps).FullName,
                typeof(classPaletteVectorMaps).FullName,
                typeof(classPaletteVectorMaps[]).FullName,
                typeof(System.Drawing.Drawing2D.DashStyle).FullName
            };

            public override Type BindToType(string assemblyName, string typeName)
            {
                if (!AllowedTypes.Contains(typeName))
                    throw new SerializationException("Недопустимый тип: " + typeName);
                // Returning null after the check lets the formatter resolve the allowed type by
                // its default rules.
                return null;
            }
        }
    }

    [System.Serializable()]
    public sealed class classPaletteVectorMaps
    {
        /// <summary>
        /// These fields are not stored, so after a round trip they, the oType, oString and
        /// oTypeGroup getters, and oImage are all null.
        /// </summary>
        [System.NonSerialized]
        public string sType;
        [System.NonSerialized]
        public string sString;
        [System.NonSerialized]
        public string sTypeGroup;

        [System.NonSerialized]
        public System.Drawing.Bitmap oImage;

        public string oType { get { return sType; } }
        public string oString { get { return sString; } }
        public string oTypeGroup { get { return sTypeGroup; } }
        public int oTypeInt { get; set; }
        public int oColor { get; set; }
        public int oTwoColor { get; set; }
        public int oWidth { get; set; }
        public int oTwoWidth { get; set; }
        public int oLayerPriority{get;set;}
        public int oFontColor { get; set; }
        public bool olfWeight { get; set; }
        public bool olfItalic{ get; set; }
        public bool olfUnderline { get; set; }
        public int olfTypeFont { get; set; }
        public int oTextSize { get; set; }
        public System.Drawing.Drawing2D.DashStyle oTypeLine { get; set; }
        public System.Drawing.Drawing2D.DashStyle oTwoTypeLine { get; set; }
        public bool oYesNo { get; set; }
        public int oZoomType { get; set; }
        public bool oVisibly { get; set; }

        /// <summary>
        /// Compares only style settings; oTypeInt, oLayerPriority and the unstored strings and
        /// image are left out, so entries of different types with the same look are equal. It
        /// overloads rather than overrides object.Equals, and a null argument throws
        /// NullReferenceException.
        /// </summary>
        public bool Equals(classPaletteVectorMaps pvm)
        {
            if (oColor != pvm.oColor) return false;
            if (oTextSize != pvm.oTextSize) return false;
            if (olfItalic != pvm.olfItalic) return false;
            if (oTwoColor != pvm.oTwoColor) return false;
            if (oZoomType != pvm.oZoomType) return false;
            if (olfUnderline != pvm.olfUnderline) return false;

            if (oTwoTypeLine != pvm.oTwoTypeLine) return false;
            if (oTwoWidth != pvm.oTwoWidth) return false;

            if (olfWeight != pvm.olfWeight) return false;

            if (oWidth != pvm.oWidth) return false;
            if (oTypeLine != pvm.oTypeLine) return false;
            if (oFontColor != pvm.oFontColor) return false;

            if (oYesNo != pvm.oYesNo) return false;

            if (olfTypeFont != pvm.olfTypeFont) return false;
            
            if (oVisibly != pvm.oVisibly) return false;
            
            return true;
        }
    }
}
