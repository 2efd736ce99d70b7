/*
 * Creates the UI-side exporter for an element type and export format. It returns null unless the
 * inherited _exportList registers that format for that type.
 */
using System;
using System.Linq;
using AGInterfaces;
using AutoGRAPHShell.Classes.Exporters;
using AutoGRAPHShell.Exporters;
using NLog;

namespace AutoGRAPHShell.UI.Exporters
{
    public class ObjectExporterFactoryUI: ObjectExporterFactory, IObjectExporterFactoryUI
    {
        public IObjectExporterUI CreateExporterInstanceUI(ElementType elementType, ExportFormat exportFormat, ILogger logger)
        {
            if (!_exportList.ContainsKey(elementType) || !_exportList[elementType].Contains(exportFormat))
            {
                return null;
            }
            // TKS2 and any unlisted format also return null, even when registered, so every caller
            // must handle a null result. The KML exporter is created without the element type.
            switch (exportFormat)
            {
                case ExportFormat.AGE:
                    return new AGEExporterUI(elementType, logger);
                case ExportFormat.XLSX:
                    return new XlsxExporterUI(elementType, logger);
                case ExportFormat.KML:
                    return new KMLExporterUI(logger);
                case ExportFormat.TKS2:
                    return null;
                default:
                    return null;
            }
        }
    }
}
