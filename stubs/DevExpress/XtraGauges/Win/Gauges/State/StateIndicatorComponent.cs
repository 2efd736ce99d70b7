// Stand-in for DevExpress XtraGauges (a plain replacement over Windows Forms): only what the code calls.
using DevExpress.XtraGauges.Core.Base;

namespace DevExpress.XtraGauges.Win.Gauges.State
{
    /// <summary>An indicator showing one of several states (by index).</summary>
    public class StateIndicatorComponent : BaseElement
    {
        private int stateIndex;

        public StateIndicatorComponent()
            : this("indicator")
        {
        }

        public StateIndicatorComponent(string name)
        {
            Name = name;
        }

        public string Name { get; set; }

        /// <summary>Kind of indicator (its look), e.g. a lamp or a traffic light.</summary>
        public string Kind { get; set; }

        public int StateIndex
        {
            get => stateIndex;
            set
            {
                stateIndex = value;
                OnChanged();
            }
        }
    }
}
