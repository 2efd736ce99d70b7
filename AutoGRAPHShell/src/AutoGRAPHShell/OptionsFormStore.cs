using System.Drawing;
using System.Windows.Forms;

namespace AutoGRAPHShell
{
    /// <summary>
    /// What a settings window remembers between openings: its size and state, the widths of its panes, the
    /// module and class last selected, and whether it saves the scheme on closing.
    /// </summary>
    public class OptionsFormStore
    {
        public Size formSize { get; set; }

        public FormWindowState formState { get; set; }

        public int leftLayoutWidth { get; set; }

        public int middleLayoutWidth { get; set; }

        public string selectedClassName { get; set; }

        public string selectedModuleName { get; set; }

        public bool autosaving { get; set; }

        public int settingsGroupIndex { get; set; }

        public int tabIndex { get; set; }
    }
}
