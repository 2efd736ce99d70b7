using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using AGInterfaces;

namespace AutoGRAPHShell
{
    /// <summary>
    /// The window settings a scheme or the desktop file keeps: the main window's state and bounds, its panel
    /// behaviour and tool bar, and the settings windows' stores.
    /// </summary>
    public class SchemeSettingsStore
    {
        public SchemeSettingsStore()
        {
        }

        public SchemeSettingsStore(FormWindowState mainState, Rectangle mainBounds, PanelsSettings panelsSettings, BarStore bar, OptionsFormViewSettings optionsViewSettings)
        {
            this.mainState = mainState;
            this.mainBounds = mainBounds;
            this.panelsSettings = panelsSettings;
            this.bar = bar;
            if (optionsViewSettings != null)
            {
                optionsFormStore = optionsViewSettings.OptionsFormStore;
                formStores = new Dictionary<ElementType, OptionsFormStore>(optionsViewSettings.FormStores);
            }
        }

        public FormWindowState mainState { get; set; }

        public Rectangle mainBounds { get; set; }

        public PanelsSettings panelsSettings { get; set; }

        public BarStore bar { get; set; }

        public OptionsFormStore optionsFormStore { get; set; }

        public Dictionary<ElementType, OptionsFormStore> formStores { get; set; }
    }
}
