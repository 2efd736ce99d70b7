using System;
using System.Collections.Generic;
using System.Linq;
using AGInterfaces;

namespace AutoGRAPHShell
{
    /// <summary>The elements of one kind a scheme holds: its groups and its elements.</summary>
    public class ElementsStore
    {
        public ElementsStore()
        {
        }

        /// <summary>The groups and elements given, each with the group it belongs to and the modules' settings it holds.</summary>
        public ElementsStore(IEnumerable<GroupOrElementInfo> infos)
        {
            List<GroupOrElementInfo> list = infos.ToList();
            Groups = list.Where(info => info.Type == GroupNodeType.Group)
                .Select(info => WithSettings(new GroupStore { GUID = info.GUID, Name = info.Name, ParentGUID = info.Parent?.GUID ?? Guid.Empty }, info as ElementNode))
                .ToArray();
            Elements = list.Where(info => info.Type != GroupNodeType.Group)
                .Select(info => WithSettings(new ElementStore { GUID = info.GUID, Name = info.Name, ParentGUID = info.Parent?.GUID ?? Guid.Empty,
                    // a geofence's shape and style, which its element file is written with (ElementsStoreSync reads them as KmlObject/KmlStyle)
                    KmlObject = (info as ElementNode)?.GetKMLObjectWithOutStyle(ElementType.RootSettings), KmlStyle = (info as ElementNode)?.GetKMLStyle(null, ElementType.RootSettings) }, info as ElementNode))
                .ToArray();
        }

        /// <summary>The store with the settings the node holds: common ones under their class's name, a module's own under the module's name.</summary>
        private static T WithSettings<T>(T store, ElementNode node) where T : GroupStore
        {
            if (node == null)
                return store;
            store.GrpComSettings = ElementNode.ToStore(node.GrpComSettings);
            store.GrpIndSettings = ToModuleStore(node.GrpIndSettings);
            if (store is ElementStore element)
            {
                element.ElmComSettings = ElementNode.ToStore(node.ElmComSettings);
                element.ElmIndSettings = ToModuleStore(node.ElmIndSettings);
            }
            return store;
        }

        private static CustomSettingsStore[] ToModuleStore(UI.ElementSettingsHolder holder)
        {
            return (from pair in holder.Settings
                    where pair.Value != null
                    let module = global::AppState.AppSettings?.installedModules.FirstOrDefault(m => m.ModuleInfo == pair.Key)
                    select new CustomSettingsStore { ModuleName = module?.Name ?? pair.Key.ModuleName, ModuleGuid = module?.GUID ?? Guid.Empty, NewSettings = pair.Value.Select(v => new AutoGRAPHSettings(v)).ToArray() })
                .ToArray();
        }

        /// <summary>The groups and elements of the portions (read in parts), one portion after another.</summary>
        public ElementsStore(IEnumerable<ElementsStore> portions)
        {
            List<ElementsStore> list = portions.Where(portion => portion != null).ToList();
            Groups = list.SelectMany(portion => portion.Groups ?? new GroupStore[0]).ToArray();
            Elements = list.SelectMany(portion => portion.Elements ?? new ElementStore[0]).ToArray();
        }

        public GroupStore[] Groups { get; set; }

        public ElementStore[] Elements { get; set; }
    }
}
