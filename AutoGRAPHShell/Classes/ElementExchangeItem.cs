using System;
using System.Collections.Generic;
using System.Linq;
using AGInterfaces;
using AutoGRAPHShell.UI;

namespace AutoGRAPHShell
{
    /// <summary>
    /// An element of the element editor as it is exchanged (exported to the exchange format, copied and pasted):
    /// its own data and, for a group, the items below it, found among all the editor's nodes by their parent.
    /// </summary>
    [Serializable]
    public class ElementExchangeItem
    {
        public ElementExchangeItem()
        {
        }

        public ElementExchangeItem(ElementTreeViewNode node, ElementType elementType, Dictionary<Guid, ElementTreeViewNode> nodesByGuid)
        {
            ID = node.ID;
            ParentID = node.ParentID;
            Type = node.Type;
            Name = node.Name;
            ImageIndex = node.ImageIndex;
            hue = node.hue.ToArgb();
            GrpComSettings = ToExchange(node.GrpComSettings);
            GrpIndSettings = ToExchange(node.GrpIndSettings);
            ElmComSettings = ToExchange(node.ElmComSettings);
            ElmIndSettings = ToExchange(node.ElmIndSettings);
            SerialNo = node.SerialNo;
            Number = node.Number;
            Identifier = node.Identifier;
            ElementType = elementType;
            Childs = (nodesByGuid ?? new Dictionary<Guid, ElementTreeViewNode>()).Values
                .Where(child => child.ParentID == node.ID && child.ID != node.ID)
                .Select(child => new ElementExchangeItem(child, elementType, nodesByGuid))
                .ToArray();
        }

        public Guid ID { get; set; }

        public Guid ParentID { get; set; }

        public GroupNodeType Type { get; set; }

        public string Name { get; set; }

        public int? SerialNo { get; set; }

        public string Number { get; set; }

        public string Identifier { get; set; }

        public ElementType ElementType { get; set; }

        public ElementExchangeItem[] Childs { get; set; }

        public int ImageIndex { get; set; }

        /// <summary>Colour the node's image is tinted with, as ARGB.</summary>
        public int hue { get; set; }

        /// <summary>The node's settings of each kind, by the full type name of the module class they belong to.</summary>
        public Dictionary<string, IAutoGRAPHSettings[]> GrpComSettings { get; set; }

        public Dictionary<string, IAutoGRAPHSettings[]> GrpIndSettings { get; set; }

        public Dictionary<string, IAutoGRAPHSettings[]> ElmComSettings { get; set; }

        public Dictionary<string, IAutoGRAPHSettings[]> ElmIndSettings { get; set; }

        private static Dictionary<string, IAutoGRAPHSettings[]> ToExchange(ElementSettingsHolder holder)
        {
            Dictionary<string, IAutoGRAPHSettings[]> result = new Dictionary<string, IAutoGRAPHSettings[]>();
            if (holder?.Settings == null)
                return result;
            foreach (KeyValuePair<UI.Classes.ModuleClassInfo, IAutoGRAPHSettings[]> pair in holder.Settings)
                if (pair.Value != null)
                    result[pair.Key.TypeFullName] = pair.Value;
            return result;
        }

        /// <summary>Hands the exchanged settings of each kind to the node, for the installed modules whose class they belong to.</summary>
        public void ApplySettingsTo(ElementTreeViewNode node, IEnumerable<InstalledModule> modules)
        {
            FromExchange(GrpComSettings, node.GrpComSettings, modules);
            FromExchange(GrpIndSettings, node.GrpIndSettings, modules);
            FromExchange(ElmComSettings, node.ElmComSettings, modules);
            FromExchange(ElmIndSettings, node.ElmIndSettings, modules);
        }

        private static void FromExchange(Dictionary<string, IAutoGRAPHSettings[]> source, ElementSettingsHolder holder, IEnumerable<InstalledModule> modules)
        {
            if (source == null || modules == null)
                return;
            foreach (InstalledModule module in modules)
            {
                if (module?.ModuleInfo != null && source.TryGetValue(module.ModuleInfo.TypeFullName, out IAutoGRAPHSettings[] settings))
                {
                    foreach (ICopySettingsHandler copied in settings?.OfType<ICopySettingsHandler>() ?? Enumerable.Empty<ICopySettingsHandler>())
                        copied.Update();
                    holder.Settings[module.ModuleInfo] = settings;
                }
            }
        }
    }
}
