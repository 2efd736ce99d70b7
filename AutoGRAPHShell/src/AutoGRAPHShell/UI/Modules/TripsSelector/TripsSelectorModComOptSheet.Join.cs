using System;

namespace AutoGRAPHShell.UI.Modules.TripsSelector
{
    // Added: InitializeComponent hooks Load to this handler, which neither copy holds. Like the individual
    // sheet's Load, it hands the grid and the look-up their items.
    public partial class TripsSelectorModComOptSheet
    {
        private void TripsSelectorModComOptSheet_Load(object sender, EventArgs e)
        {
            gridControl.DataSource = colorItems;
            lookUpEdit.Properties.DataSource = colorPrmTypeLookUpEditItems;
            lookUpEdit.Properties.DropDownRows = colorPrmTypeLookUpEditItems.Length;
        }
    }
}
