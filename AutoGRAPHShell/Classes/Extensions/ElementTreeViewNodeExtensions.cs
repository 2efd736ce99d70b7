using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using AGInterfaces;
using AutoGRAPHShell.UI;
using Polenter.Serialization;

namespace AutoGRAPHShell.Classes.Extensions
{
    /// <summary>The element editor's nodes made into the scheme's element nodes.</summary>
    public static class ElementTreeViewNodeExtensions
    {
        /// <summary>
        /// One element node per editor node, linked to its parent and children as the editor's parent ids say; the
        /// modules' settings are copied through the serializer (buffer is its work stream) so that the nodes share
        /// no settings object with the editor, and a geofence keeps the shapes the scheme's node of its id has.
        /// With checkElementDefaultSettings the modules whose settings are empty (the defaults) are left out.
        /// </summary>
        public static ElementNode[] ToElementNodeList(this Dictionary<Guid, ElementTreeViewNode> nodesByGuid, SharpSerializer serializer, MemoryStream buffer, bool checkElementDefaultSettings)
        {
            if (nodesByGuid == null)
                return new ElementNode[0];

            Dictionary<Guid, ElementNode> schemeNodes = new Dictionary<Guid, ElementNode>();
            GlobalSettings settings = AppState.AppSettings;
            if (settings != null)
                foreach (ElementNode node in new[] { settings.Devices, settings.GeoFences, settings.Drivers, settings.Implements, settings.Tasks }.SelectMany(elements => elements.Nodes))
                    schemeNodes[node.GUID] = node;

            Dictionary<Guid, ElementNode> result = new Dictionary<Guid, ElementNode>();
            foreach (ElementTreeViewNode viewNode in nodesByGuid.Values)
            {
                ElementNode node = new ElementNode(viewNode.Name)
                {
                    GUID = viewNode.ID,
                    Type = viewNode.Type,
                    SerialNo = viewNode.SerialNo,
                    Identifier = viewNode.Identifier,
                    ImageIndex = viewNode.ImageIndex,
                    Number = int.TryParse(viewNode.Number, out int number) ? number : null
                };
                node.GrpComSettings.Settings = Copy(viewNode.GrpComSettings.Settings, serializer, buffer, checkElementDefaultSettings);
                node.GrpIndSettings.Settings = Copy(viewNode.GrpIndSettings.Settings, serializer, buffer, checkElementDefaultSettings);
                node.ElmComSettings.Settings = Copy(viewNode.ElmComSettings.Settings, serializer, buffer, checkElementDefaultSettings);
                node.ElmIndSettings.Settings = Copy(viewNode.ElmIndSettings.Settings, serializer, buffer, checkElementDefaultSettings);
                if (schemeNodes.TryGetValue(viewNode.ID, out ElementNode schemeNode))
                    node.geoCache = schemeNode.geoCache;
                result[viewNode.ID] = node;
            }

            foreach (ElementTreeViewNode viewNode in nodesByGuid.Values)
                if (viewNode.ParentID != viewNode.ID && result.TryGetValue(viewNode.ParentID, out ElementNode parent))
                    result[viewNode.ID].Parent = parent;
            foreach (ElementNode node in result.Values)
                node.Children = result.Values.Where(child => child.Parent == node).Cast<GroupOrElementInfo>().ToArray();

            return result.Values.ToArray();
        }

        private static Dictionary<UI.Classes.ModuleClassInfo, IAutoGRAPHSettings[]> Copy(Dictionary<UI.Classes.ModuleClassInfo, IAutoGRAPHSettings[]> source,
            SharpSerializer serializer, MemoryStream buffer, bool leaveOutEmpty)
        {
            Dictionary<UI.Classes.ModuleClassInfo, IAutoGRAPHSettings[]> copy = new Dictionary<UI.Classes.ModuleClassInfo, IAutoGRAPHSettings[]>();
            if (source == null)
                return copy;
            foreach (KeyValuePair<UI.Classes.ModuleClassInfo, IAutoGRAPHSettings[]> pair in source)
            {
                if (leaveOutEmpty && (pair.Value == null || pair.Value.Length == 0))
                    continue;
                if (pair.Value == null)
                {
                    copy[pair.Key] = null;
                    continue;
                }
                buffer.SetLength(0);
                serializer.Serialize(pair.Value, buffer);
                buffer.Position = 0;
                copy[pair.Key] = serializer.Deserialize(buffer) as IAutoGRAPHSettings[] ?? pair.Value;
            }
            return copy;
        }
    }
}
