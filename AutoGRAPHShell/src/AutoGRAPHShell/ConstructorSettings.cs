using System.Drawing;
using System.Windows.Forms;
using AutoGRAPHShell.Classes;

namespace AutoGRAPHShell
{
    /// <summary>
    /// The constructor window between runs: shown or not, bounds and state, the page and module selected,
    /// the caption editor's size and view, and whether the wizard follows adding a module.
    /// </summary>
    public class ConstructorSettings
    {
        public bool Visible { get; set; }

        public Rectangle Bounds { get; set; }

        public FormWindowState WindowState { get; set; }

        public int ModulePropertiesTabIndex { get; set; }

        public string CurrentRowModuleName { get; set; }

        /// <summary>Class name of the module class focused in the module tree.</summary>
        public string SelectedNodeClassName { get; set; }

        public Size EditCaptionSize { get; set; }

        public FormViewMode EditCaptionViewMode { get; set; }

        public bool ShowWizardAfterAdd { get; set; } = true;
    }
}
