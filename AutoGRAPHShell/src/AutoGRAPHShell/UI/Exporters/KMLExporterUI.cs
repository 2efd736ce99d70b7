/*
 * Maps the tree-view nodes selected in the UI to full ElementNode objects and passes them to the
 * KML exporter. The nodes are found by GUID in a node list built from the whole
 * AppState.NodesByGuid set.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using AGInterfaces;
using AutoGRAPHShell.Classes;
using AutoGRAPHShell.Classes.Exporters;
using AutoGRAPHShell.Classes.Extensions;
using AutoGRAPHShell.Exporters;
using NLog;
using Polenter.Serialization;

namespace AutoGRAPHShell.UI.Exporters
{
    public class KMLExporterUI : KMLExporter, IObjectExporterUI
    {
        public KMLExporterUI(ILogger logger) : base(logger)
        {
        }

        public byte[] Export(List<ElementTreeViewNode> exportListUI, GlobalSettings settings, ElementType setupMode)
        {
            // An empty selection returns null without serialising any nodes, so callers must check
            // for null.
            if (exportListUI.Any())
            {
                // группы и объекты схемы
                var schemeElementList = new List<GroupOrElementInfo>();

                var allElements = AppState.NodesByGuid.ToElementNodeList(new SharpSerializer(GlobalSettings.serializerXmlSettings), new MemoryStream(), false);
                // ToDictionary throws if two nodes share a GUID.
                var dict = allElements.ToDictionary(e => e.GUID, e => e);

                foreach (ElementTreeViewNode element in exportListUI)
                {
                    ElementNode elementNode;
                    // Selected nodes whose ID is not found in the dictionary are skipped without
                    // any message.
                    if (dict.TryGetValue(element.ID, out elementNode))
                    {
                        schemeElementList.Add(elementNode);
                    }
                }

                return Export(schemeElementList, settings, null, setupMode);
            }
            return null;
        }
    }
}
