using System;
using AGInterfaces;

namespace AutoGRAPHShell.Modules.TripsSelector
{
    /// <summary>A trip sharer as its list shows it: what it splits by and its caption (the user's one when set).</summary>
    [Serializable]
    public class CustomTripSharer
    {
        public TripSharerType type { get; set; }
        public StoreMultiCaption description { get; set; }

        public string caption => description?.IndividualCaption ?? type.ToString();
    }
}
