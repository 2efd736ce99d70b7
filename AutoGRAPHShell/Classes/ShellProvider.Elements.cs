using System;
using System.Collections.Generic;
using System.Linq;
using AGInterfaces;
using KML;

namespace AutoGRAPHShell
{
    /// <summary>
    /// The scheme's object model (devices, geofences, drivers, ...) as the module reads and changes it through
    /// the shell; the changes are handed on to every module.
    /// </summary>
    public partial class ShellProvider
    {
        #region Reading
        public GroupOrElementInfo GetElementNodeInfo(ElementType element, Guid guid)
        {
            var elements = settings?.GetElements(element, false);
            return elements != null && elements.ElementGuids.TryGetValue(guid, out GroupOrElementInfo info) ? info : null;
        }

        /// <summary>The nodes right under the parent, or all below it with includeSubGroups; for an empty guid the whole tree (the repository's look-ups read it so).</summary>
        public GroupOrElementInfo[] GetElementNodes(ElementType element, Guid parentGuid, bool includeSubGroups)
        {
            var elements = settings?.GetElements(element, false);
            if (elements == null)
                return new GroupOrElementInfo[0];
            return elements.Nodes.Where(node => IsBelow(node, parentGuid, includeSubGroups)).ToArray(); // an ElementNode[], as the windows read it
        }

        internal static bool IsBelow(GroupOrElementInfo node, Guid parentGuid, bool includeSubGroups)
        {
            if (parentGuid == Guid.Empty)
                return true;
            for (var parent = node.Parent; parent != null; parent = includeSubGroups ? parent.Parent : null)
            {
                if (parent.GUID == parentGuid)
                    return true;
            }
            return false;
        }

        public Dictionary<Guid, GroupOrElementInfo> GetElementGuids(ElementType element)
        {
            var elements = settings?.GetElements(element, false);
            return elements == null ? new Dictionary<Guid, GroupOrElementInfo>() : new Dictionary<Guid, GroupOrElementInfo>(elements.ElementGuids);
        }

        /// <summary>The devices the module may see: all of the scheme's.</summary>
        public virtual GroupOrElementInfo[] GetAccessibleDeviceNodes()
        {
            return settings.Devices.Nodes.Cast<GroupOrElementInfo>().ToArray();
        }

        public int? GetSerialNumber(Guid guid)
        {
            return GetElementNodeInfo(ElementType.Devices, guid)?.SerialNo;
        }

        public string GetRegistrationNumber(Guid guid)
        {
            return GetElementNodeInfo(ElementType.Devices, guid)?.Identifier;
        }

        /// <summary>The element's main image: the one handed to SetImageProps, else the one the main image selector's settings of the element or its groups choose (the elements window's main image sheet).</summary>
        public MainImageProps GetImageProps(ElementType element, Guid guid)
        {
            return (GetElementNodeInfo(element, guid) as ElementNode)?.ImageProps
                ?? (settings?.GetMySettings(SettingsType.Common, element, guid, InheritType.Forced, settings.mainImageSelectorModule)?.FirstOrDefault() as Modules.MainImageSelector.GrpElmComSettings)?.mainImage;
        }
        #endregion

        #region Changing
        /// <summary>Adds the nodes that are new and updates those the scheme holds (by guid); then tells the modules.</summary>
        public bool SetElementNodes(ElementType element, GroupOrElementInfo[] nodes)
        {
            var elements = settings?.GetElements(element, false);
            if (elements == null || nodes == null)
                return false;

            var container = elements.Nodes.ToList();
            var byGuid = container.ToDictionary(node => node.GUID);
            var newNodes = new List<ElementNode>();
            foreach (var info in nodes)
            {
                if (byGuid.TryGetValue(info.GUID, out ElementNode existing))
                {
                    if (!ReferenceEquals(existing, info))
                        CopyInfo(info, existing);
                    continue;
                }
                var node = info as ElementNode ?? CopyInfo(info, new ElementNode());
                AddMissingSettingsElement(node, element);
                container.Add(node);
                byGuid[node.GUID] = node;
                newNodes.Add(node);
            }

            // Parents point at the container's own nodes.
            foreach (var node in container)
            {
                if (node.Parent != null)
                    node.Parent = byGuid.TryGetValue(node.Parent.GUID, out ElementNode parent) ? parent : null;
            }
            container.FillChildrens();
            elements.Set(container.ToArray());
            apply(element, SettingsType.Structure, newNodes);
            return true;
        }

        /// <summary>Removes the nodes and all below them; then tells the modules. False when none of them was there.</summary>
        public bool DeleteElementNodes(ElementType element, Guid[] guids)
        {
            var elements = settings?.GetElements(element, false);
            if (elements == null || guids == null || !guids.Any(elements.ElementGuids.ContainsKey))
                return false;

            var removed = new HashSet<Guid>(guids);
            var container = elements.Nodes.Where(node => !IsRemoved(node, removed)).ToList();
            container.FillChildrens();
            elements.Set(container.ToArray());
            apply(element, SettingsType.Structure, null);
            return true;
        }

        private static bool IsRemoved(GroupOrElementInfo node, HashSet<Guid> removed)
        {
            for (; node != null; node = node.Parent)
            {
                if (removed.Contains(node.GUID))
                    return true;
            }
            return false;
        }

        /// <summary>Replaces the children of the parent by the objects read from a KML file; the windows' shell provider does the geofences.</summary>
        public virtual void ApplyNodeChanges(Guid parentGuid, List<KMLBaseObject> kmlObjects, Dictionary<string, KMLStyle> kmlStyles)
        {
        }

        public void SetSerialNumber(Dictionary<Guid, int?> serialNumbers)
        {
            foreach (var pair in serialNumbers)
            {
                var node = GetElementNodeInfo(ElementType.Devices, pair.Key);
                if (node != null)
                    node.SerialNo = pair.Value;
            }
            apply(ElementType.Devices, SettingsType.GroupOrElementProperties, null);
        }

        public void SetImageProps(ElementType element, Dictionary<Guid, MainImageProps> imageProps)
        {
            foreach (var pair in imageProps)
            {
                if (GetElementNodeInfo(element, pair.Key) is ElementNode node)
                    node.ImageProps = pair.Value;
            }
            apply(element, SettingsType.Images, null);
        }

        /// <summary>Gives each module its default settings on the new node where it holds none (an element's of the elements window's element kinds).</summary>
        public void AddMissingSettingsElement(ElementNode node, ElementType element = ElementType.GeoFence)
        {
            bool group = node.Type == GroupNodeType.Group;
            foreach (var installed in settings.installedModules)
            {
                (group ? node.GrpComSettings : node.ElmComSettings).addNewSettings(installed, group ? SettingsType.Common : SettingsType.CompiledElement, element, false);
                (group ? node.GrpIndSettings : node.ElmIndSettings).addNewSettings(installed, group ? SettingsType.Individual : SettingsType.IndependentElement, element, false);
            }
        }

        /// <summary>Copy of the nodes with the parent and children links pointing into the copy.</summary>
        public virtual List<ElementNode> CreateFullCopyList(ElementNode[] srcNodes)
        {
            if (srcNodes == null)
                return null;
            var result = srcNodes.Select(node => new ElementNode(node)).ToList();
            for (int i = 0; i < srcNodes.Length; i++)
            {
                int parent = Array.IndexOf<GroupOrElementInfo>(srcNodes, srcNodes[i].Parent);
                result[i].Parent = parent < 0 ? null : result[parent];
            }
            result.FillChildrens();
            return result;
        }

        private static ElementNode CopyInfo(GroupOrElementInfo source, ElementNode target)
        {
            target.GUID = source.GUID;
            target.Type = source.Type;
            target.Name = source.Name;
            target.Parent = source.Parent;
            target.ImageIndex = source.ImageIndex;
            target.hue = source.hue;
            target.Number = source.Number;
            target.SerialNo = source.SerialNo;
            target.Identifier = source.Identifier;
            target.Square = source.Square;
            target.Perimeter = source.Perimeter;
            return target;
        }
        #endregion

        #region Handing the changes on
        /// <summary>Hands the changes of the element type on to the modules.</summary>
        public virtual void apply(ElementType elementType, SettingsType modifiedTypes, List<ElementNode> newNodes)
        {
            applyMethod(elementType, modifiedTypes, newNodes);
        }

        /// <summary>Tells every module; the settings did not change here, so the previous ones are the present ones.</summary>
        protected void applyMethod(ElementType elementType, SettingsType modifiedTypes, List<ElementNode> newNodes)
        {
            NotifyModules(elementType, modifiedTypes, new PrevSettingsDelegates(GetMySettings));
        }

        /// <summary>Makes the change (change) and tells every module; a module that fails is noted in failures with its message.</summary>
        protected void applyChanges(ElementType elementType, SettingsType modifiedTypes, Action change, Dictionary<InstalledModule, string> failures)
        {
            change();
            NotifyModules(elementType, modifiedTypes, new PrevSettingsDelegates(GetMySettings), failures);
        }
        #endregion
    }
}
