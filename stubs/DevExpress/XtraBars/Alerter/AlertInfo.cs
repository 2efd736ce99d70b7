// Stand-in for DevExpress.XtraBars.Alerter.AlertInfo (a plain replacement over Windows Forms): what one alert shows.
using System.Drawing;

namespace DevExpress.XtraBars.Alerter
{
    public class AlertInfo
    {
        public AlertInfo(string caption, string text) : this(caption, text, null)
        {
        }

        public AlertInfo(string caption, string text, string hotTrackedText)
        {
            Caption = caption;
            Text = text;
            HotTrackedText = hotTrackedText;
        }

        public AlertInfo(string caption, string text, string hotTrackedText, Image image) : this(caption, text, hotTrackedText)
        {
            Image = image;
        }

        public AlertInfo(string caption, string text, string hotTrackedText, Image image, object tag) : this(caption, text, hotTrackedText, image)
        {
            Tag = tag;
        }

        public string Caption { get; set; }
        public string Text { get; set; }
        /// <summary>The text the alert's body stands for when clicked (a link, for instance).</summary>
        public string HotTrackedText { get; set; }
        public Image Image { get; set; }
        public object Tag { get; set; }
    }
}
