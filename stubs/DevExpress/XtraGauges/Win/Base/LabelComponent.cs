// Stand-in for DevExpress XtraGauges (a plain replacement over Windows Forms): only what the code calls.
using DevExpress.XtraGauges.Core.Base;
using DevExpress.XtraGauges.Core.Drawing;

namespace DevExpress.XtraGauges.Win.Base
{
    /// <summary>A text on a gauge, centred on Position (gauge model coordinates, 250 x 250).</summary>
    public class LabelComponent : BaseElement
    {
        private string text;
        private PointF2D position = new PointF2D(125f, 190f);

        public LabelComponent()
            : this("label")
        {
        }

        public LabelComponent(string name)
        {
            Name = name;
        }

        public string Name { get; set; }
        public bool UseColorScheme { get; set; }
        public BaseTextAppearance AppearanceText { get; } = new BaseTextAppearance();

        public string Text
        {
            get => text;
            set
            {
                text = value;
                OnChanged();
            }
        }

        public PointF2D Position
        {
            get => position;
            set
            {
                position = value;
                OnChanged();
            }
        }
    }
}
