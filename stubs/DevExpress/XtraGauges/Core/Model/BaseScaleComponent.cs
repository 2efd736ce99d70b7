// Stand-in for DevExpress XtraGauges (a plain replacement over Windows Forms): only what the code calls.
using DevExpress.XtraGauges.Core.Base;
using DevExpress.XtraGauges.Core.Drawing;

namespace DevExpress.XtraGauges.Core.Model
{
    /// <summary>A scale of a gauge: its range, current value, ticks and coloured ranges.</summary>
    public abstract class BaseScaleComponent : BaseElement
    {
        private float minValue;
        private float maxValue = 100f;
        private float value;
        private int majorTickCount = 11;
        private int minorTickCount = 4;

        protected BaseScaleComponent(string name)
        {
            Name = name;
            Ranges.CollectionChanged += (s, e) => OnChanged();
        }

        public string Name { get; set; }
        public BaseChangeableList<IRange> Ranges { get; } = new BaseChangeableList<IRange>();
        public BaseTextAppearance AppearanceTickmarkText { get; } = new BaseTextAppearance();

        public float MinValue
        {
            get => minValue;
            set
            {
                minValue = value;
                OnChanged();
            }
        }

        public float MaxValue
        {
            get => maxValue;
            set
            {
                maxValue = value;
                OnChanged();
            }
        }

        public float Value
        {
            get => value;
            set
            {
                this.value = value;
                OnChanged();
            }
        }

        public int MajorTickCount
        {
            get => majorTickCount;
            set
            {
                majorTickCount = value;
                OnChanged();
            }
        }

        public int MinorTickCount
        {
            get => minorTickCount;
            set
            {
                minorTickCount = value;
                OnChanged();
            }
        }

        /// <summary>Where the value lies between minimum and maximum, from 0 to 1.</summary>
        public float Percent
        {
            get
            {
                float span = maxValue - minValue;
                if (span == 0f)
                    return 0f;
                float p = (value - minValue) / span;
                return p < 0f ? 0f : p > 1f ? 1f : p;
            }
        }
    }
}
