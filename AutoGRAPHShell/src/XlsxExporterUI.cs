/*
 * Feeds elements from the application's node set to the XLSX exporter. Either the root nodes are
 * sent and the base walks their children, or every element-type node is sent as a flat list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AutoGRAPHShell;
using AutoGRAPHShell.UI;
using AutoGRAPHShell.Classes.Exporters;
using AGInterfaces;
using NLog;
using AutoGRAPHShell.Classes;
using AutoGRAPHShell.Classes.Extensions;
using AutoGRAPHShell.Exporters;

class XlsxExporterUI: XLSXExporter, IObjectExporterUI
{
    public XlsxExporterUI(ElementType elementType, ILogger logger) 
        : base(elementType, logger)
    {
    }

    public byte[] Export(List<ElementTreeViewNode> exportListUI, GlobalSettings settings, ElementType setupMode = ElementType.Undefined)
    {
        // Stored in the inherited fields before the base Export runs.
        _settings = settings;
        _setupMode = setupMode;
        // The null sheet name makes the base class name the sheet after the element type.
        return base.Export(GetElementsToExport(), null);
    }

    /// <summary>
    /// Выборка всех объектов перед экспортом
    /// </summary>
    private IEnumerable<GroupOrElementInfo> GetElementsToExport()
    {
        // The list is built from every node in AppState.NodesByGuid; exportListUI is not
        // consulted.
        var allElements = AppState.NodesByGuid.ToElementNodeList(new Polenter.Serialization.SharpSerializer(GlobalSettings.serializerXmlSettings), new System.IO.MemoryStream(), false);

        // With hierarchy, only parentless nodes go in because the base recurses through Children,
        // and adding non-roots as well would write them twice. Without hierarchy, groups are
        // dropped and each element becomes one row.
        return _exportWithHierarchy ?
            allElements.Where(e => e.Parent == null) :
            allElements.Where(e => e.Type == GroupNodeType.Element);
    }
}
