using System;

namespace AGInterfaces
{
    /// <summary>
    /// One point of a tare table: the sensor's input value, the output it stands for and, for a table that
    /// depends on the supply, the supply voltage it was taken at. Points are ordered by input value.
    /// </summary>
    [Serializable]
    public class TareTableItem : IComparable<TareTableItem>
    {
        private double? input;
        private double? output;
        private double? supply;

        public virtual double? inputVal
        {
            get { return input; }
            set { input = value; }
        }

        public virtual double? outputVal
        {
            get { return output; }
            set { output = value; }
        }

        public virtual double? supplyVal
        {
            get { return supply; }
            set { supply = value; }
        }

        /// <summary>A plain point with this one's values.</summary>
        public TareTableItem ToTareTableItem()
        {
            return new TareTableItem { inputVal = inputVal, outputVal = outputVal, supplyVal = supplyVal };
        }

        public int CompareTo(TareTableItem other)
        {
            if (other == null)
                return 1;
            int result = Nullable.Compare(inputVal, other.inputVal);
            return result != 0 ? result : Nullable.Compare(supplyVal, other.supplyVal);
        }
    }
}
