/*
 * Defines a fixed twelve-colour palette and a factory that creates a TripSharer and passes it
 * through InitializeNewSharer before returning it.
 */
using System.Drawing;
using AutoGRAPHShell.Modules.TripsSelector;

namespace AutoGRAPHShell.UI.Modules.TripsSelector {
    public partial class TripsSelectorGrpIndOptSheetControl : System.Windows.Forms.UserControl {
        /// <summary>
        /// Static, so one array is shared by every instance of this control.
        /// </summary>
        static readonly System.Drawing.Color[] palette = new System.Drawing.Color[]
           {Color.Red, Color.Yellow, Color.Lime,Color.Aqua, Color.Maroon, Color.Orange, Color.Green, Color.Blue, Color.Magenta, Color.Purple, Color.Teal, Color.Gray};
        private TripSharer CreateDefaultSharer() {
            var sharer = new TripSharer();
            this.InitializeNewSharer(sharer);
            return sharer;
        }
    }

}
