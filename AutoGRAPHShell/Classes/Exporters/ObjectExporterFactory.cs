using System.Collections.Generic;
using AGInterfaces;

namespace AutoGRAPHShell.Classes.Exporters
{
    /// <summary>
    /// Makes the exporters of the elements; it knows which formats each kind of element can be exported in (every
    /// kind in the exchange format and as a workbook, geofences and consumption areas also as KML).
    /// </summary>
    public class ObjectExporterFactory
    {
        protected readonly Dictionary<ElementType, ExportFormat[]> _exportList = new Dictionary<ElementType, ExportFormat[]>
        {
            { ElementType.Devices, new[] { ExportFormat.AGE, ExportFormat.XLSX } },
            { ElementType.GeoFences, new[] { ExportFormat.AGE, ExportFormat.XLSX, ExportFormat.KML } },
            { ElementType.Drivers, new[] { ExportFormat.AGE, ExportFormat.XLSX } },
            { ElementType.Implements, new[] { ExportFormat.AGE, ExportFormat.XLSX } },
            { ElementType.Tasks, new[] { ExportFormat.AGE, ExportFormat.XLSX } },
            { ElementType.AgConsumption, new[] { ExportFormat.AGE, ExportFormat.XLSX, ExportFormat.KML } }
        };
    }
}
