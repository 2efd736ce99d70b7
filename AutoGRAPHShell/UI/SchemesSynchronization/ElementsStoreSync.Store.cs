using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using AGInterfaces;
using AutoGRAPHShell.SchemeStorage;
using ServerProtocol.Universal.Version5.SchemeItems;

namespace AutoGRAPHShell.UI.SchemesSynchronization
{
    /// <summary>
    /// A group's or element's file as the scheme storage keeps it, in this class's format (Combine, ParseFromStream):
    /// its header, an element's shape, and its modules' settings, each kind under its own settings type, common ones
    /// under their class's name and a module's own under the module's name.
    /// </summary>
    public partial class ElementsStoreSync
    {
        private const SettingsType GroupCommon = SettingsType.Group | SettingsType.Common, GroupOwn = SettingsType.Group | SettingsType.Individual,
            ElementCommon = SettingsType.Element | SettingsType.Common, ElementOwn = SettingsType.Element | SettingsType.Individual;

        public static byte[] ToContent(GroupStore store, IElementSettingsSerializer serializer)
        {
            var item = new ElementsStoreSync(store);
            item.Add(GroupCommon, store.GrpComSettings?.Select(s => Tuple.Create(s.ClassName, s.NewSettings)), serializer);
            item.Add(GroupOwn, store.GrpIndSettings?.Select(s => Tuple.Create(s.ModuleName, s.NewSettings)), serializer);
            if (store is ElementStore element)
            {
                item.Add(ElementCommon, element.ElmComSettings?.Select(s => Tuple.Create(s.ClassName, s.NewSettings)), serializer);
                item.Add(ElementOwn, element.ElmIndSettings?.Select(s => Tuple.Create(s.ModuleName, s.NewSettings)), serializer);
            }
            return item.Combine();
        }

        private void Add(SettingsType type, IEnumerable<Tuple<string, AutoGRAPHSettings[]>> settings, IElementSettingsSerializer serializer)
        {
            foreach (var pair in settings ?? new Tuple<string, AutoGRAPHSettings[]>[0])
            {
                var entry = new SettingsSync(pair.Item1, type) { NewSettings = pair.Item2 };
                entry.Serialize(serializer);
                if (entry.Content != null)
                    settingsList.Add(entry);
            }
        }

        /// <summary>The group (a GroupStore) or element (an ElementStore) the file holds.</summary>
        public static GroupStore ToStore(Stream stream, IElementSettingsSerializer serializer)
        {
            var item = new ElementsStoreSync(stream, SectionType.Unknown);
            GroupStore store = item.IsGroup ? new GroupStore() : new ElementStore(item.kmlObject, item.kmlStyle);
            store.GUID = item.GUID;
            store.Name = item.Name;
            store.ParentGUID = item.ParentGUID;
            item.settingsList.ForEach(s => s.Deserialize(serializer));
            store.GrpComSettings = item.Settings(GroupCommon).Select(s => new CustomStoreModuleClass { ClassName = s.Name, NewSettings = s.NewSettings }).ToArray();
            store.GrpIndSettings = item.Settings(GroupOwn).Select(s => new CustomSettingsStore { ModuleName = s.Name, NewSettings = s.NewSettings }).ToArray();
            if (store is ElementStore element)
            {
                element.ElmComSettings = item.Settings(ElementCommon).Select(s => new CustomStoreModuleClass { ClassName = s.Name, NewSettings = s.NewSettings }).ToArray();
                element.ElmIndSettings = item.Settings(ElementOwn).Select(s => new CustomSettingsStore { ModuleName = s.Name, NewSettings = s.NewSettings }).ToArray();
            }
            return store;
        }

        private IEnumerable<SettingsSync> Settings(SettingsType type) => settingsList.Where(s => s.SettingsType == type);
    }
}
