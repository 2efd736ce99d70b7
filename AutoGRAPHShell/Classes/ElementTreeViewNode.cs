using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using AGInterfaces;

namespace AutoGRAPHShell.UI
{
    /// <summary>
    /// An element or group of the scheme's element tree (devices, geofences, drivers, ...): its place
    /// in the tree, its name and serial number, and the four kinds of settings it holds per module.
    /// Which settings were changed is noted per module until the changes are handed on.
    /// </summary>
    public partial class ElementTreeViewNode
    {
        private readonly Dictionary<InstalledModule, SettingsType> modifiedSettings = new Dictionary<InstalledModule, SettingsType>();

        public Guid ID { get; set; }

        public Guid ParentID { get; set; }

        public GroupNodeType Type { get; set; }

        public string Name { get; set; }

        public int? SerialNo { get; set; }

        public string Number { get; set; }

        public string Identifier { get; set; }

        public int ImageIndex { get; set; }

        /// <summary>Colour the node's image is tinted with.</summary>
        public Color hue { get; set; }

        public ElementSettingsHolder GrpComSettings { get; } = new ElementSettingsHolder();

        public ElementSettingsHolder GrpIndSettings { get; } = new ElementSettingsHolder();

        public ElementSettingsHolder ElmComSettings { get; } = new ElementSettingsHolder();

        public ElementSettingsHolder ElmIndSettings { get; } = new ElementSettingsHolder();

        /// <summary>The four kinds of settings as they were at the last copySettings.</summary>
        public Dictionary<UI.Classes.ModuleClassInfo, IAutoGRAPHSettings[]>[] PreviousSettings { get; private set; }

        /// <summary>Keeps a copy of the settings so the modules can read what they were before a change.</summary>
        public void copySettings()
        {
            PreviousSettings = new[] { GrpComSettings, GrpIndSettings, ElmComSettings, ElmIndSettings }
                .Select(holder => new Dictionary<UI.Classes.ModuleClassInfo, IAutoGRAPHSettings[]>(holder.Settings))
                .ToArray();
        }

        /// <summary>Notes that settings of the kind changed for the module.</summary>
        public void fixModifiedSettings(SettingsType type, InstalledModule module)
        {
            modifiedSettings.TryGetValue(module, out SettingsType types);
            modifiedSettings[module] = types | type;
        }

        public SettingsType getModifiedSettingsTypes(InstalledModule module)
        {
            return modifiedSettings.TryGetValue(module, out SettingsType types) ? types : SettingsType.None;
        }

        public void clearModifiedSettings()
        {
            modifiedSettings.Clear();
        }

        /// <summary>The geofence's shapes (for a geofence node); null while none are cached.</summary>
        public AutoGRAPHShell.Classes.GeoCache GeoCache { get; set; }

        /// <summary>Comparers of two nodes by the element tree's columns, in column order: name, number, identifier, serial number, flag.</summary>
        public static readonly Func<ElementTreeViewNode, ElementTreeViewNode, int>[] CompareNodes =
        {
            (a, b) => string.Compare(a.Name, b.Name, StringComparison.CurrentCultureIgnoreCase),
            (a, b) => string.Compare(a.Number, b.Number, StringComparison.CurrentCultureIgnoreCase),
            (a, b) => string.Compare(a.Identifier, b.Identifier, StringComparison.CurrentCultureIgnoreCase),
            (a, b) => Nullable.Compare(a.SerialNo, b.SerialNo),
            (a, b) => 0
        };

        public override string ToString()
        {
            return Name;
        }
    }
}
