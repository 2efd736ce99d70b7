using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using AGInterfaces;
using AutoGRAPHShell.Classes;
using KML;

namespace AutoGRAPHShell
{
    /// <summary>
    /// A group or element of the scheme as the shell keeps it in its element containers (devices,
    /// geofences, drivers, implements, tasks) and writes it to the scheme's elements stores.
    /// </summary>
    public partial class ElementNode : GroupOrElementInfo
    {
        public ElementNode()
        {
        }

        /// <summary>New element with a new guid and the name, placed nowhere yet.</summary>
        public ElementNode(string name)
            : base(GroupNodeType.Element, name, null)
        {
        }

        /// <summary>New node of the type with a new guid and the name under parent.</summary>
        public ElementNode(GroupNodeType type, string name, GroupOrElementInfo parent)
            : base(type, name, parent)
        {
        }

        /// <summary>
        /// Element of the type for a KML object (geofence) found under parent: the object's guid, name and shape.
        /// The module settings the object brings (objectSettings) are not applied yet.
        /// </summary>
        public ElementNode(KMLBaseObject kmlObject, KMLStyle style, ElementType elementType, GroupSettingsStore objectSettings, object parent,
            List<UI.Classes.ModuleClassInfo> availableModules, InstalledModule[] modules, List<InstalledModule> installedModules, Assembly current)
        {
            GUID = kmlObject.ID;
            Type = GroupNodeType.Element;
            Name = kmlObject.Name;
            Parent = parent as GroupOrElementInfo;
            geoCache = new GeoCache(kmlObject);
            styles[ElementType.RootSettings] = style;
        }

        /// <summary>Copy of the node: its fields, settings and image; Parent and Children still point at the source's nodes.</summary>
        public ElementNode(ElementNode source)
        {
            GUID = source.GUID;
            Type = source.Type;
            Name = source.Name;
            Parent = source.Parent;
            Children = source.Children;
            ImageIndex = source.ImageIndex;
            hue = source.hue;
            Number = source.Number;
            SerialNo = source.SerialNo;
            Identifier = source.Identifier;
            Square = source.Square;
            Perimeter = source.Perimeter;
            ImageProps = source.ImageProps;
            geoCache = source.geoCache;
            foreach (var style in source.styles)
                styles[style.Key] = style.Value;
            foreach (var pair in new[] { (GrpComSettings, source.GrpComSettings), (GrpIndSettings, source.GrpIndSettings), (ElmComSettings, source.ElmComSettings), (ElmIndSettings, source.ElmIndSettings) })
                pair.Item1.Settings = new System.Collections.Generic.Dictionary<UI.Classes.ModuleClassInfo, IAutoGRAPHSettings[]>(pair.Item2.Settings);
        }

        /// <summary>The four kinds of settings the node holds per module (group common/individual, element common/individual).</summary>
        public UI.ElementSettingsHolder GrpComSettings { get; } = new UI.ElementSettingsHolder();
        public UI.ElementSettingsHolder GrpIndSettings { get; } = new UI.ElementSettingsHolder();
        public UI.ElementSettingsHolder ElmComSettings { get; } = new UI.ElementSettingsHolder();
        public UI.ElementSettingsHolder ElmIndSettings { get; } = new UI.ElementSettingsHolder();

        /// <summary>The geofence's shapes; null for a node that is no geofence.</summary>
        public GeoCache geoCache;

        /// <summary>The styles the geofence is drawn with, per settings mode.</summary>
        private readonly Dictionary<ElementType, KMLStyle> styles = new Dictionary<ElementType, KMLStyle>();

        /// <summary>Takes the KML object's shapes as the geofence's and the style to draw them with in the mode.</summary>
        public void SetKMLObject(KMLBaseObject kmlObject, KMLStyle style, object settings, ElementType setupMode)
        {
            geoCache = new GeoCache(kmlObject);
            SetKMLStyle(style, settings, setupMode);
        }

        public void SetKMLStyle(KMLStyle style, object settings, ElementType setupMode)
        {
            styles[setupMode] = style;
        }

        /// <summary>The style of the mode; that of the root settings when the mode has none of its own.</summary>
        public KMLStyle GetKMLStyle(GlobalSettings settings, ElementType setupMode)
        {
            if (styles.TryGetValue(setupMode, out var style) && style != null)
                return style;
            return styles.TryGetValue(ElementType.RootSettings, out style) ? style : null;
        }

        /// <summary>The geofence as a KML object drawn with the style (the mode's when null); null when it has no shape.</summary>
        public KMLBaseObject GetKMLObjectWithStyle(GlobalSettings settings, KMLStyle style, ElementType setupMode)
            => geoCache?.GetKMLObject(Name, style ?? GetKMLStyle(settings, setupMode), GUID);

        public KMLBaseObject GetKMLObjectWithOutStyle(ElementType setupMode)
            => geoCache?.GetKMLObject(Name, null, GUID);

        /// <summary>
        /// As GetKMLObjectWithStyle, with the node's settings kept in the object (AgSettings) so that they come back
        /// with it when the object is applied again.
        /// </summary>
        public KMLBaseObject GetKMLObjectWithStyleAndSettings(GlobalSettings settings, KMLStyle style, ElementType setupMode)
        {
            var kmlObject = GetKMLObjectWithStyle(settings, style, setupMode);
            if (kmlObject != null)
                kmlObject.AgSettings = CreateSettingsStore();
            return kmlObject;
        }

        /// <summary>The node's common settings (and, for an element, its element common settings) in their stored form.</summary>
        private GroupSettingsStore CreateSettingsStore()
        {
            if (Type == GroupNodeType.Group)
                return new GroupSettingsStore { GrpComSettings = ToStore(GrpComSettings) };
            return new ElementSettingsStore { GrpComSettings = ToStore(GrpComSettings), ElmComSettings = ToStore(ElmComSettings) };
        }

        internal static CustomStoreModuleClass[] ToStore(UI.ElementSettingsHolder holder)
        {
            return holder.Settings
                .Where(e => e.Value != null)
                .Select(e => new CustomStoreModuleClass { ClassName = e.Key.TypeFullName, NewSettings = e.Value.Select(v => new AutoGRAPHSettings(v)).ToArray() })
                .ToArray();
        }

        /// <summary>The node's main image; null when it has none.</summary>
        public MainImageProps ImageProps { get; set; }
    }
}
