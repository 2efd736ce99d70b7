using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Controls;
using Maler;

namespace JallaDex.UI
{
    // The panel calls the vector map layer's members under other names; they are these.
    internal sealed partial class VectorMapControl
    {
        internal SettingsVectorMapLayer GetSettings() => CreateLayerSettings();

        internal bool SetCheckedItems(BarCheckItem[] items, BarCheckItem item) => ApplyType3DSelection(items, item);

        internal bool Update3DItems(BarCheckItem[] items, BarCheckItem item) => ApplyType3DSelection(items, item);

        internal bool FillLevelItems(BarCheckItem[] items) => UpdateZoomMenuChecks(items);

        internal bool SetScaleItems(BarCheckItem[] items) => UpdateZoomMenuChecks(items);

        /// <summary>The map's points of interest are drawn (the map's labels switch).</summary>
        internal bool ShowPoi { get => IsLabelVisible; set => IsLabelVisible = value; }

        /// <summary>
        /// The palette's object kinds as list items: each kind's name in the shell's language
        /// (English or Russian), the kind itself as the value, checked when the kind is drawn.
        /// </summary>
        private static CheckedListBoxItem[] GetPaletteItems(IAutoGRAPHShell ags, PaletteInfo[] palette)
        {
            bool english = ags != null && ags.TwoLetterLang == "en";
            CheckedListBoxItem[] items = new CheckedListBoxItem[palette.Length];
            for (int i = 0; i < palette.Length; i++)
            {
                PaletteInfo info = palette[i];
                items[i] = new CheckedListBoxItem(info, english ? info.objectStringEngl : info.objectString,
                    info.objectVisibly ? CheckState.Checked : CheckState.Unchecked, true);
            }
            return items;
        }

        /// <summary>The layer's own ready flag, which the conversion form reads as its crossings option.</summary>
        internal bool IsMapReady2 { get => IsMapReady; set => IsMapReady = value; }
    }
}
