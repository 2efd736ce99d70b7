// Stand-in for DevExpress XtraGauges (a plain replacement over Windows Forms): only what the code calls.
namespace DevExpress.XtraGauges.Presets.PresetManager
{
    /// <summary>A ready-made gauge: its name and its saved layout.</summary>
    public class GaugePreset
    {
        public string Name { get; set; }
        public byte[] LayoutInfo { get; set; }
    }
}
