// Stand-in for FastReport (reporting engine): a printable object: style names and grow/shrink flags.
namespace FastReport
{
    public class ReportComponentBase : ComponentBase
    {
        public string Style { get; set; }
        public string EvenStyle { get; set; }
        public bool CanGrow { get; set; }
        public bool CanShrink { get; set; }
        public bool GrowToBottom { get; set; }
        public System.Windows.Forms.DockStyle Dock { get; set; }
        public FillBase Fill { get; set; } = new SolidFill();

        /// <summary>Takes the style's name and fill.</summary>
        public virtual void ApplyStyle(Style style)
        {
            if (style == null)
                return;
            Style = style.Name;
            if (style.ApplyFill && style.Fill != null)
                Fill = style.Fill.Clone();
        }
    }
}
