/*
 * Adds to this user control a fixed twelve-color table shared by all instances, and a factory
 * method that returns an initialized TripSharer.
 */
using System.Windows.Forms;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors;
using DevExpress.Data;
using AGInterfaces;
using AutoGRAPHShell.Modules.TripsSelector;
using System.Drawing;

namespace AutoGRAPHShell.UI.Modules.TripsSelector
{
    public partial class TripsSelectorGrpIndOptSheetControl : UserControl
    {
        /// <summary>
        /// The array is static, so every control instance reads the same twelve colors in the order
        /// listed.
        /// </summary>
        private static readonly Color[] palette = new Color[]
    {
        Color.Red,
        Color.Yellow,
        Color.Lime,
        Color.Aqua,
        Color.Maroon,
        Color.Orange,
        Color.Green,
        Color.Blue,
        Color.Magenta,
        Color.Purple,
        Color.Teal,
        Color.Gray,
    };

        #region Constructors and Fields

        /// <summary>
        /// Hands the new sharer to InitializeTripSharer before returning it, so callers never
        /// receive one that skipped that step.
        /// </summary>
        private TripSharer CreateTripSharer() { var sharer = new TripSharer(); InitializeTripSharer(sharer); return sharer; }

        #endregion

    }
}
