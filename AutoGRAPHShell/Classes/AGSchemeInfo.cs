using System;
using System.Collections.Generic;
using System.IO;
using AGInterfaces;
using Polenter.Serialization;

namespace AutoGRAPHShell
{
    /// <summary>
    /// The head of a scheme kept in the old one-file format (a SchemeStore written by SharpSerializer in XML):
    /// its id, times, version and caption, read from the file or a stream.
    /// </summary>
    public class AGSchemeInfo : ISchemeInfo
    {
        public AGSchemeInfo(string fileName)
        {
            using (FileStream stream = File.OpenRead(fileName))
                Read(stream);
        }

        public AGSchemeInfo(Stream stream, bool closeStream)
        {
            try
            {
                Read(stream);
            }
            finally
            {
                if (closeStream)
                    stream.Dispose();
            }
        }

        public Guid GUID { get; private set; }

        public DateTime Created { get; private set; }

        public DateTime Modified { get; private set; }

        public string CreatedByVersion { get; private set; }

        public bool UseIndividualCaption { get; private set; }

        public string IndividualCaption { get; private set; }

        /// <summary>The scheme's caption in other languages, by two-letter language name.</summary>
        public IEnumerable<KeyValuePair<string, string>> LocalizedCaptions { get; private set; }

        private void Read(Stream stream)
        {
            SchemeStore store = new SharpSerializer(AutoGRAPHShell.Classes.GlobalSettings.serializerXmlSettings).Deserialize(stream) as SchemeStore;
            if (store == null)
                throw new InvalidDataException("The stream holds no scheme.");
            GUID = store.GUID;
            Created = store.Created;
            Modified = store.Modified;
            CreatedByVersion = store.CreatedByVersion;
            StoreMultiCaption caption = store.Caption;
            UseIndividualCaption = caption?.UseIndividualCaption ?? false;
            IndividualCaption = caption?.IndividualCaption;
            LocalizedCaptions = caption?.TranslateTable;
        }
    }
}
