using AGInterfaces;

namespace AutoGRAPHShell
{
    /// <summary>
    /// A group or element of the scheme as the shell keeps it in its element containers (devices,
    /// geofences, drivers, implements, tasks) and writes it to the scheme's elements stores.
    /// </summary>
    public class ElementNode : GroupOrElementInfo
    {
        public ElementNode()
        {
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
            foreach (var pair in new[] { (GrpComSettings, source.GrpComSettings), (GrpIndSettings, source.GrpIndSettings), (ElmComSettings, source.ElmComSettings), (ElmIndSettings, source.ElmIndSettings) })
                pair.Item1.Settings = new System.Collections.Generic.Dictionary<UI.Classes.ModuleClassInfo, IAutoGRAPHSettings[]>(pair.Item2.Settings);
        }

        /// <summary>The four kinds of settings the node holds per module (group common/individual, element common/individual).</summary>
        public UI.ElementSettingsHolder GrpComSettings { get; } = new UI.ElementSettingsHolder();
        public UI.ElementSettingsHolder GrpIndSettings { get; } = new UI.ElementSettingsHolder();
        public UI.ElementSettingsHolder ElmComSettings { get; } = new UI.ElementSettingsHolder();
        public UI.ElementSettingsHolder ElmIndSettings { get; } = new UI.ElementSettingsHolder();

        /// <summary>The node's main image; null when it has none.</summary>
        public MainImageProps ImageProps { get; set; }
    }
}
