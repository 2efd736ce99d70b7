using AGInterfaces;

namespace AutoGRAPHShell
{
    /// <summary>A named desktop of the scheme, one of those the user switches between.</summary>
    public class Layout : DesktopStore
    {
        public Layout()
        {
        }

        public Layout(StoreMultiCaption layoutCaption, string layoutString, string maximizeLayoutString)
        {
            LayoutCaption = layoutCaption;
            LayoutString = layoutString;
            MaximizeLayoutString = maximizeLayoutString;
        }

        /// <summary>The desktop's name as the user gave it.</summary>
        public string Caption => LayoutCaption?.IndividualCaption;

        public string LayoutName => Caption;
    }
}
