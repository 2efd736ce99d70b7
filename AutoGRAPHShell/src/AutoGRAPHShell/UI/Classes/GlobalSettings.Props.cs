using System;
using System.Collections.Generic;
using System.Linq;
using AGInterfaces;
using AutoGRAPHShell.Modules.PropertiesRegistry;

namespace AutoGRAPHShell.UI.Classes
{
    public partial class GlobalSettings
    {
        /// <summary>
        /// Writes registry properties into the common settings the properties registry module keeps for the node
        /// (the node being edited in the open setup window when there is one, noted as changed for the registry so the
        /// window stores it, else the scheme's node). A folder
        /// is added when the node has none of its name; a property of the same name takes the new value: a
        /// value table gets an entry from dt on unless replaceTableToItem (or a table is written) replaces it;
        /// other properties are added. True when the node's properties changed.
        /// </summary>
        private bool SetGrpComSettings(bool isTableProperties, ElementType element, Guid guid, AutoGRAPHShell.Classes.ElementSources elementSources,
            bool isDataMode, RegistryProperty[] properties, bool toGroup, bool replaceTableToItem, DateTime dt)
        {
            var registry = base.propertiesRegistryModule;
            if (registry == null || properties == null)
                return false;

            UI.ElementSettingsHolder holder = null;
            UI.ElementTreeViewNode treeViewNode = null;
            if (elementSources?.ElementTreeViewNodes != null && elementSources.ElementTreeViewNodes.TryGetValue(guid, out treeViewNode))
                holder = treeViewNode.GrpComSettings;
            else if (GetElements(element, true)?.ElementGuids.TryGetValue(guid, out var info) == true && info is ElementNode node)
                holder = node.GrpComSettings;
            if (holder == null)
                return false;

            var current = holder.getSettings(registry);
            var grpComSettings = current != null && current.Length >= 1 ? current[0] as GrpComSettings : null;
            var stored = (grpComSettings?.properties ?? new RegistryProperty[0]).ToList();
            bool changed = false;

            foreach (var property in properties.Where(p => p != null))
            {
                var existing = stored.FirstOrDefault(p => p.IsDirectory == property.IsDirectory
                    && string.Equals(p.name, property.name, StringComparison.OrdinalIgnoreCase));
                if (existing == null)
                {
                    var added = RegistryProperty.Copy(property);
                    if (added.ID == Guid.Empty)
                        added.ID = Guid.NewGuid();
                    added.inherited = false;
                    stored.Add(added);
                    changed = true;
                    continue;
                }
                if (property.IsDirectory)
                    continue;
                if (existing.value is PropertyTable table && !(property.value is PropertyTable) && !replaceTableToItem && !isTableProperties)
                {
                    table.addEntry(new PropertyTableItem { startDT = dt, value = property.value });
                    changed = true;
                    continue;
                }
                if (!Equals(existing.value, property.value) || existing.type != property.type)
                {
                    existing.value = property.value is PropertyTable newTable ? newTable.Clone() : property.value;
                    existing.type = property.type;
                    existing.IsReadOnly = property.IsReadOnly;
                    changed = true;
                }
            }

            if (!changed)
                return false;
            treeViewNode?.fixModifiedSettings(SettingsType.GrpComSettings, registry);
            var settings = grpComSettings ?? new GrpComSettings();
            settings.properties = stored.ToArray();
            if (current == null || current.Length == 0)
                holder.updateSettings(registry, new IAutoGRAPHSettings[] { settings });
            return true;
        }
    }
}
