// Stand-in for FastReport (reporting engine): the preview window's settings.
using System.Drawing;

namespace FastReport
{
    public class PreviewSettings
    {
        public PreviewButtons Buttons { get; set; } = PreviewButtons.All;
        public Icon Icon { get; set; }
        public string SaveInitialDirectory { get; set; }
        public bool ShowInTaskbar { get; set; }
        public string Text { get; set; } = string.Empty;
    }
}
