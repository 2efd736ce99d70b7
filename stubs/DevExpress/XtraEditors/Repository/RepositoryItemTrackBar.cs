// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraEditors.Repository
{
    /// <summary>Settings of a track bar: its range, steps and ticks.</summary>
    public class RepositoryItemTrackBar : RepositoryItem
    {
        private int minimum;
        private int maximum = 10;
        private int largeChange = 5;
        private int smallChange = 1;
        private TickStyle tickStyle = TickStyle.BottomRight;

        public int Minimum
        {
            get { return minimum; }
            set { minimum = value; OnPropertiesChanged(); }
        }

        public int Maximum
        {
            get { return maximum; }
            set { maximum = value; OnPropertiesChanged(); }
        }

        /// <summary>The middle tick's value (the stand-in draws no tick of its own for it).</summary>
        public int Middle { get; set; }

        /// <summary>The thumb's shape (the stand-in draws the Windows Forms thumb).</summary>
        public ScrollThumbStyle ScrollThumbStyle { get; set; }

        public int LargeChange
        {
            get { return largeChange; }
            set { largeChange = value; OnPropertiesChanged(); }
        }

        public int SmallChange
        {
            get { return smallChange; }
            set { smallChange = value; OnPropertiesChanged(); }
        }

        public TickStyle TickStyle
        {
            get { return tickStyle; }
            set { tickStyle = value; OnPropertiesChanged(); }
        }

        public bool AutoSize { get; set; } = true;

        public AppearanceObject LabelAppearance { get; } = new AppearanceObject();

        /// <summary>Distance between the ticks drawn along the track.</summary>
        public int TickFrequency
        {
            get { return tickFrequency; }
            set { tickFrequency = value; OnPropertiesChanged(); }
        }

        private int tickFrequency = 1;
    }
}
