/*
 * Turns the tree-view nodes chosen in the UI into ElementExchangeItem objects for the AGE
 * exporter, and returns the bytes produced by the base Export.
 */
using System.Collections.Generic;
using AGInterfaces;
using NLog;
using Polenter.Serialization;
using AutoGRAPHShell.Classes;
using AutoGRAPHShell.Exporters;
using AutoGRAPHShell.Classes.Extensions;

namespace AutoGRAPHShell.UI.Exporters
{
    public class AGEExporterUI : AGEExporter, IObjectExporterUI
    {
        public AGEExporterUI(ElementType elementType, NLog.ILogger logger)
            : base(elementType, logger)
        {
        }

        /// <summary>
        /// settings and setupMode are not read here. Items keep the order of exportListUI, and each
        /// is built with this exporter's element type and the shared AppState.NodesByGuid lookup.
        /// </summary>
        public byte[] Export(List<ElementTreeViewNode> exportListUI, GlobalSettings settings, ElementType setupMode = ElementType.Undefined)
        {
            var list = new List<ElementExchangeItem>();
            foreach (var element in exportListUI)
            {
                list.Add(new ElementExchangeItem(element, _elementType, AppState.NodesByGuid));
            }

           return base.Export(list);
        }
    }
}
