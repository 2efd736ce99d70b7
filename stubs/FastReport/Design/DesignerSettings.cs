// Stand-in for FastReport (reporting engine): the report designer's settings.
using System.Drawing;

namespace FastReport.Design
{
    public class DesignerSettings
    {
        public object ApplicationConnection { get; set; }
        public Font DefaultFont { get; set; }
        public Icon Icon { get; set; }
        public DesignerRestrictions Restrictions { get; set; } = new DesignerRestrictions();
        public bool ShowInTaskbar { get; set; }
        public string Text { get; set; } = string.Empty;
    }
}
