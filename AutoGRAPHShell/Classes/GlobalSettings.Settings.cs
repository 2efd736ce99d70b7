using System;
using AGInterfaces;

namespace AutoGRAPHShell.Classes
{
    /// <summary>
    /// The modules' settings as the scheme holds them: a module's own settings (common, individual, view)
    /// and, per element or group of an element container, the four kinds its node holds for each module.
    /// </summary>
    public partial class GlobalSettings
    {
        /// <summary>
        /// The module's settings of the kind for the element: with an empty guid the module's own settings,
        /// else the node's. Common settings a node does not hold are taken from the groups above it unless
        /// inheritType asks for the node's own only. Null when there are none.
        /// </summary>
        public IAutoGRAPHSettings[] GetMySettings(SettingsType type, ElementType element, Guid guid, InheritType inheritType, AutoGRAPHShell.InstalledModule module)
        {
            if (module == null)
                return null;
            if (guid == Guid.Empty)
                return type == SettingsType.View ? module.ViewSettings
                    : IsIndividual(type) ? module.IndividualSettings
                    : module.CommonSettings;

            var elements = GetElements(element, true);
            if (elements == null || !elements.ElementGuids.TryGetValue(guid, out GroupOrElementInfo info))
                return null;
            var node = info as ElementNode;
            if (node == null)
                return null;
            var settings = GetHolder(node, type).getSettings(module);
            if (settings != null || IsIndividual(type) || !Inherits(inheritType))
                return settings;
            for (var parent = node.Parent as ElementNode; parent != null; parent = parent.Parent as ElementNode)
            {
                settings = parent.GrpComSettings.getSettings(module);
                if (settings != null)
                    return settings;
            }
            return null;
        }

        /// <summary>
        /// Stores the module's settings of the kind for the element (its own ones with an empty guid); returns
        /// what was there before, or null when the element is not in the scheme.
        /// </summary>
        public IAutoGRAPHSettings[] SetMySettings(IAutoGRAPHSettings[] settings, SettingsType type, ElementType element, Guid guid, AutoGRAPHShell.InstalledModule module)
        {
            var previous = GetMySettings(type, element, guid, InheritType.NoInheritance, module);
            if (guid == Guid.Empty)
            {
                if (type == SettingsType.View)
                    module.ViewSettings = settings;
                else if (IsIndividual(type))
                    module.IndividualSettings = settings;
                else
                    module.CommonSettings = settings;
                return previous;
            }

            var elements = GetElements(element, true);
            if (elements == null || !elements.ElementGuids.TryGetValue(guid, out GroupOrElementInfo info) || !(info is ElementNode node))
                return null;
            GetHolder(node, type).updateSettings(module, settings);
            return previous;
        }

        /// <summary>The settings of the binary serializer the scheme's settings are written with.</summary>
        public static Polenter.Serialization.SharpSerializerBinarySettings getSerializerBinarySettings()
        {
            return serializerBinarySettings;
        }

        private static UI.ElementSettingsHolder GetHolder(ElementNode node, SettingsType type)
        {
            bool group = node.Type == GroupNodeType.Group;
            if (IsIndividual(type))
                return group ? node.GrpIndSettings : node.ElmIndSettings;
            return node.GrpComSettings; // a device's own class settings too, where the elements window's applied check gives them
        }

        private static bool IsIndividual(SettingsType type)
        {
            return type == SettingsType.Individual || type == SettingsType.IndividualSettings || type == SettingsType.ModuleIndividual
                || type == SettingsType.ModInd || type == SettingsType.ModuleInd || type == SettingsType.grpIndSettings || type == SettingsType.ElementIndividual;
        }

        private static bool Inherits(InheritType inheritType)
        {
            switch (inheritType)
            {
                case InheritType.None:
                case InheritType.No:
                case InheritType.NoInheritance:
                case InheritType.NoInherit:
                case InheritType.NotInherit:
                case InheritType.NotInherited:
                case InheritType.ThisElement:
                case InheritType.OnlyCurrent:
                case InheritType.Self:
                case InheritType.SelfOnly:
                case InheritType.OwnSettings:
                case InheritType.LocalOnly:
                    return false;
                default:
                    return true;
            }
        }
    }
}
