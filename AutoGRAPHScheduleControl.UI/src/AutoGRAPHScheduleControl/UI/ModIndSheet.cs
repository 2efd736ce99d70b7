/*
 * A settings panel whose constructor builds the station code, ADAPT station and option checkbox
 * editors bound to dataFacets, and whose Dispose frees the components container.
 */
using System.Windows.Forms;
using AGInterfaces;
using AGInterfaces.UI;
using IAutoGRAPHShell = AGInterfaces.UI.IAutoGRAPHShell;

namespace AutoGRAPHScheduleControl.UI {
    public partial class ModIndSheet : ModuleControl {

        [Translatable]
        public string str_SourceFile = "Source File";

        [Translatable]
        public string str_SourceAG = "Source AG";

        public IAutoGRAPHShell shellProvider;

        public ModIndSheet() {
            // This call also attaches ModIndSheets_Load to the Load event, so skipping it would
            // leave that handler unwired.
            InitializeComponent();
        }

        protected override void Dispose(bool disposing) {
            if(disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
