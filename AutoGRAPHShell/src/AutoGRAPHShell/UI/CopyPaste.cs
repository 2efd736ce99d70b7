/*
 * Copies any object of type T through the Windows clipboard or through a string. SharpSerializer
 * turns the object into XML using GlobalSettings.serializerXmlSettings, and the result is decoded
 * as UTF-8 text. Copy stores that text under a caller-chosen data format name, and Paste reads it
 * back under the same name. Both directions must use the same serializer settings for a round trip
 * to work. Every failure is logged with a code and returns default or an empty string instead of
 * throwing, so callers must check the result. WinForms clipboard calls need an STA thread.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using AutoGRAPHShell.Classes;
using Polenter.Serialization;

namespace AutoGRAPHShell.UI
{
    /// <summary>
    ///     Класс копи / паста объектов через BUF.
    /// </summary>
    public static class CopyPaste<T>
    {
        /// <summary>
        ///     Копирование объекта в буфер обмена.
        /// </summary>
        public static void Copy(T obj, string dataFormatName)
        {
            try
            {
                using (MemoryStream serStream = new MemoryStream())
                {
                    new SharpSerializer(GlobalSettings.serializerXmlSettings).Serialize(obj,
                        serStream);
                    // The clipboard holds a plain string, so Paste must cast the data back to
                    // string.
                    Clipboard.SetDataObject(
                        new DataObject(dataFormatName, Encoding.UTF8.GetString(serStream.ToArray())));
                }
            }
            catch (Exception ex)
            {
                // The exception is swallowed, so the caller gets no signal that the copy failed.
                GlobalSettings.LogError("ER_57", ex);
            }
        }

        /// <summary>
        ///     Вставка объекта из буфера обмена.
        /// </summary>
        public static T Paste(string dataFormatName)
        {
            // If the format is absent, a warning is logged and nothing is deserialized.
            if (!Clipboard.ContainsData(dataFormatName))
            {
                GlobalSettings.LogWarn("ER_43");
                return default;
            }

            try
            {
                IDataObject dataObject = Clipboard.GetDataObject();
                if (dataObject == null)
                {
                    GlobalSettings.LogWarn("ER_43");
                    return default;
                }

                // If the data is not a string, the cast throws. If it is null, GetBytes throws.
                // The catch below handles both.
                string serializedObject =
                    (string) dataObject.GetData(dataFormatName);
                MemoryStream serStream =
                    new MemoryStream(Encoding.UTF8.GetBytes(serializedObject));
                T obj;
                using (serStream)
                {
                    // If the clipboard holds a different serialized type, this cast throws
                    // InvalidCastException, which is logged, and default is returned.
                    obj = (T) new SharpSerializer(GlobalSettings.serializerXmlSettings)
                        .Deserialize(serStream);
                }

                return obj;
            }
            catch (Exception ex)
            {
                GlobalSettings.LogError("ER_55", ex);
            }

            // This line is reached only after an exception has been caught and logged.
            return default;
        }

        public static bool CheckDataFormat(string dataFormatName)
        {
            return Clipboard.ContainsData(dataFormatName);
        }

        /// <summary>
        ///     Сериализация объекта в строку.
        /// </summary>
        public static string CopyToStreamString(T obj)
        {
            try
            {
                using (MemoryStream serStream = new MemoryStream())
                {
                    new SharpSerializer(GlobalSettings.serializerXmlSettings).Serialize(obj,
                        serStream);
                    // ToArray returns the whole buffer whatever the stream position is, so no
                    // rewind is needed after serializing.
                    return Encoding.UTF8.GetString(serStream.ToArray());
                }
            }
            catch (Exception ex)
            {
                GlobalSettings.LogError("ER_56", ex);
                // An empty string marks failure, so callers cannot tell it apart from a real
                // serialization result.
                return string.Empty;
            }
        }

        /// <summary>
        ///     Возвращает объект через строку с объектом.
        /// </summary>
        public static T PasteFromStreamString(string streamStr)
        {
            // This stays default when decoding fails, including when streamStr is null, because
            // GetBytes then throws inside the try.
            T obj = default;
            try
            {
                MemoryStream serStream = new MemoryStream(Encoding.UTF8.GetBytes(streamStr));
                using (serStream)
                {
                    obj = (T) new SharpSerializer(GlobalSettings.serializerXmlSettings).Deserialize(serStream);
                }
            }
            catch (Exception ex)
            {
                GlobalSettings.LogError("ER_55", ex);
            }

            return obj;
        }
    }
}
