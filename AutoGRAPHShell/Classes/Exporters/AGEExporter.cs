/*
 * Serializes a list of exchange items into an in-memory byte array with SharpSerializer and the
 * shared XML settings, then logs the item count together with the element type given at
 * construction.
 */
using System.Collections.Generic;
using System.IO;
using AGInterfaces;
using AutoGRAPHShell.Classes;
using Polenter.Serialization;

namespace AutoGRAPHShell.Exporters
{
    /// <summary>Exports elements in the program's exchange format (.age): the exchange items written by SharpSerializer.</summary>
    public class AGEExporter
    {
        protected readonly ElementType _elementType;

        protected readonly NLog.ILogger _logger;

        public AGEExporter(ElementType elementType, NLog.ILogger logger)
        {
            _elementType = elementType;
            _logger = logger;
        }

        public byte[] Export(List<ElementExchangeItem> items)
        {
            using (MemoryStream stream = new MemoryStream())
            {
                // A null list throws here, before anything is logged.
                new SharpSerializer(GlobalSettings.serializerXmlSettings).Serialize(items.ToArray(), stream);
                _logger?.Info("Exported {0} items of {1}", items.Count, _elementType);
                // ToArray returns the written bytes, so the caller gets data that outlives the
                // stream.
                return stream.ToArray();
            }
        }
    }
}
