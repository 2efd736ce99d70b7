using System.Collections.Generic;
using System.Drawing;
using System.IO;
using AGInterfaces;
using Polenter.Serialization;

namespace AutoGRAPHShell.UI
{
    /// <summary>The scheme's element nodes made into the nodes the element editor shows and edits.</summary>
    public static class ElementNodeViewExtensions
    {
        /// <summary>
        /// One editor node per element node, in the same order, its parent id the parent's GUID (empty for a root);
        /// the modules' settings are copied through the serializer, so editing the nodes leaves the scheme's nodes
        /// as they are until the editor stores them back (ToElementNodeList). Each node's Parent is the list's node of its parent.
        /// </summary>
        public static List<ElementTreeViewNode> elementNodesToElementTreeViewNodeList(this AutoGRAPHShell.Classes.GlobalSettings settings, ElementType elementType, ElementNode[] nodes)
        {
            List<ElementTreeViewNode> result = new List<ElementTreeViewNode>();
            if (nodes == null)
                return result;
            SharpSerializer serializer = new SharpSerializer(Classes.GlobalSettings.serializerXmlSettings);
            MemoryStream buffer = new MemoryStream();
            foreach (ElementNode node in nodes)
            {
                ElementTreeViewNode viewNode = new ElementTreeViewNode
                {
                    ID = node.GUID,
                    ParentID = node.Parent != null ? node.Parent.GUID : default(System.Guid),
                    Type = node.Type,
                    Name = node.Name,
                    SerialNo = node.SerialNo,
                    Number = node.Number?.ToString(),
                    Identifier = node.Identifier,
                    ImageIndex = node.ImageIndex,
                    hue = Color.FromArgb(node.hue)
                };
                Copy(node.GrpComSettings, viewNode.GrpComSettings, serializer, buffer);
                Copy(node.GrpIndSettings, viewNode.GrpIndSettings, serializer, buffer);
                Copy(node.ElmComSettings, viewNode.ElmComSettings, serializer, buffer);
                Copy(node.ElmIndSettings, viewNode.ElmIndSettings, serializer, buffer);
                result.Add(viewNode);
            }
            Dictionary<System.Guid, ElementTreeViewNode> byId = new Dictionary<System.Guid, ElementTreeViewNode>();
            foreach (ElementTreeViewNode viewNode in result)
                byId[viewNode.ID] = viewNode;
            foreach (ElementTreeViewNode viewNode in result)
                viewNode.Parent = byId.TryGetValue(viewNode.ParentID, out ElementTreeViewNode parent) ? parent : null;
            return result;
        }

        private static void Copy(ElementSettingsHolder source, ElementSettingsHolder target, SharpSerializer serializer, MemoryStream buffer)
        {
            if (source.Settings == null)
                return;
            foreach (KeyValuePair<Classes.ModuleClassInfo, IAutoGRAPHSettings[]> pair in source.Settings)
            {
                if (pair.Value == null)
                {
                    target.Settings[pair.Key] = null;
                    continue;
                }
                buffer.SetLength(0);
                serializer.Serialize(pair.Value, buffer);
                buffer.Position = 0;
                target.Settings[pair.Key] = serializer.Deserialize(buffer) as IAutoGRAPHSettings[] ?? pair.Value;
            }
        }
    }
}
