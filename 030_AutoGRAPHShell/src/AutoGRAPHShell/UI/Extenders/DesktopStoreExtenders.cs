using AutoGRAPHShell.Classes;
using Polenter.Serialization;
using System;
using System.Linq;

namespace AutoGRAPHShell.UI.Extenders {
    /// <summary>
    /// Extension methods for sizing and saving stored desktop layouts.
    /// </summary>
    public static class DesktopStoreExtenders {
        /// <summary>
        /// Resizes the form to fit within the specified bounds of the area.
        /// </summary>
        /// <param name="optionsFormStore">The <see cref="OptionsFormStore"/> instance</param>
        /// <param name="bounds">The boundaries of an area representing space on the desktop.</param>
        public static void trimFormSize(this OptionsFormStore optionsFormStore, System.Drawing.Rectangle bounds) {
            var size = optionsFormStore.formSize;
            var width = size.Width;
            var height = size.Height;
            if (width > bounds.Width) { width = bounds.Width; }
            if (height > bounds.Height) { height = bounds.Height; }
            if (optionsFormStore.leftLayoutWidth > width) { optionsFormStore.leftLayoutWidth = width; }
            if (optionsFormStore.middleLayoutWidth > width) { optionsFormStore.middleLayoutWidth = width; }
            optionsFormStore.formSize = new System.Drawing.Size(width, height);
        }

        /// <summary>
        /// Serializes the object and writes the serialization output to a file.
        /// </summary>
        /// <param name="desktopStore">The <see cref="DesktopStore"/> instance.</param>
        /// <param name="fileName">The target fully qualified path for the serialized object.</param>
        public static void SaveDesktopStore(
            this DesktopStore desktopStore,
            string fileName) {
            WriteIfChanged(desktopStore.GetBytes(), fileName);
        }

        /// <summary>
        /// Serializes the desktop store to a byte array.
        /// </summary>
        /// <param name="desktopStore">The <see cref="DesktopStore"/> instance.</param>
        /// <returns>The serialized bytes, or an empty array if serialization fails.</returns>
        public static byte[] GetBytes(this DesktopStore desktopStore) {
            var serializer = new SharpSerializer(GlobalSettings.serializerXmlSettings);
            using (var stream = new System.IO.MemoryStream()) {
                try {
                    serializer.Serialize(desktopStore, stream);
                    return stream.ToArray();
                } catch (Exception e) {
                    GlobalSettings.LogError("", e);
                    return new byte[] { };
                }
            }
        }

        /// <summary>
        /// Saves bytes to file unless the file already holds the same bytes.
        /// </summary>
        /// <param name="serializedBlob">The serialized store to write.</param>
        /// <param name="fileName">The target location to save the file.</param>
        private static void WriteIfChanged(byte[] serializedBlob, string fileName) {
            if (System.IO.File.Exists(fileName)) {
                var existing = System.IO.File.ReadAllBytes(fileName);
                if (serializedBlob.SequenceEqual(existing)) { return; }
            }
            AGInterfaces.UI.FileExtenders.Write(serializedBlob, fileName, true);
        }
    }
}
