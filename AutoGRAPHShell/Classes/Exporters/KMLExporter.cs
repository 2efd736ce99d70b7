using System.Collections.Generic;
using System.Linq;
using System.Text;
using AGInterfaces;
using AutoGRAPHShell.Classes;
using KML;

namespace AutoGRAPHShell.Exporters
{
    /// <summary>Exports geofences as a KML document: a folder per group, a shape per element that has one.</summary>
    public class KMLExporter
    {
        protected readonly NLog.ILogger _logger;

        public KMLExporter(NLog.ILogger logger)
        {
            _logger = logger;
        }

        /// <summary>The elements (with their groups) as a KML document; style null draws each element with its own style.</summary>
        public byte[] Export(List<GroupOrElementInfo> elements, GlobalSettings settings, KMLStyle style, ElementType setupMode)
        {
            List<KMLBaseObject> items = elements.Select(element => ToKML(element, settings, style, setupMode)).Where(item => item != null).ToList();
            KMLFile file = new KMLFile(settings?.CurrentScheme?.Name ?? "Export", items.ToArray());
            _logger?.Info("Exported {0} KML objects", items.Count);
            return Encoding.UTF8.GetBytes(file.ToXDocument().ToString());
        }

        private static KMLBaseObject ToKML(GroupOrElementInfo element, GlobalSettings settings, KMLStyle style, ElementType setupMode)
        {
            if (element.Type == GroupNodeType.Group)
            {
                KMLFolder folder = new KMLFolder(element.GUID, element.Name);
                folder.Items.AddRange((element.Children ?? new GroupOrElementInfo[0]).Select(child => ToKML(child, settings, style, setupMode)).Where(item => item != null));
                return folder;
            }
            return (element as ElementNode)?.GetKMLObjectWithStyle(settings, style, setupMode);
        }
    }
}
