using System.Windows.Forms;
using AutoGRAPHShell.UI.Classes;

namespace AutoGRAPHShell.UI {
    sealed class ModulePanelProps {
        public string panel { get; set; }
        public string caption { get; set; }
        public Keys showHideShortcut { get; set; }
        public bool showInFullScreen { get; set; }
        [System.Obsolete]
        public Keys fullScreenShortcut { get; set; }
        public MultiCaption multiCaption;

        public ModulePanelProps( string panel, MultiCaption multiCaption, Keys showHideShortcut,
                                    bool showInFullScreen ) {
            this.multiCaption = multiCaption;
            this.panel = panel;
            this.caption = multiCaption.Caption;
            this.showHideShortcut = showHideShortcut;
            this.showInFullScreen = showInFullScreen;
        }
    }
}
