/*
 * Holds one lookup entry as a nullable integer value with its display text, copied from a lookup
 * item.
 */
using System;

namespace AutoGRAPHShell.UI.Modules.TripsSelector
{
    using TripType = System.Nullable<System.Int32>;

    public sealed class GFTypeItem
    {

        TripType value;
        string display;

        #region Properties
        public TripType Value
        {
            get
            {
                return value;
            }
            set
            {
                this.value = value;
            }

        }

        public string Display
        {
            get
            {
                return display;
            }
            set
            {
                display = value;
            }

        }
        #endregion


        public GFTypeItem(AGInterfaces.LookUpEditItem item)
        {
            // Convert.ToInt32 turns a null item value into 0 and throws on non-numeric text, so
            // the constructor never leaves Value null.
            Value = Convert.ToInt32(item.Value);
            Display = item.Display;
        }

    }

}
