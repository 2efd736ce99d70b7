// Stand-in for DevExpress XtraCharts (CrosshairLabelElement): the label of one series point in the crosshair.
namespace DevExpress.XtraCharts
{
    public class CrosshairLabelElement : CrosshairElementBase
    {
        public string Text { get; set; }

        /// <summary>Text shown under the label.</summary>
        public string FooterText { get; set; }
    }
}
