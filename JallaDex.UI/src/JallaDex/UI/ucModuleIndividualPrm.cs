/*
 * Settings page for the PRM map view. On load it shows the stored background colour and two
 * bar-visibility flags. When settings are requested, it writes the control values back into a
 * setModuleIndividual, and incoming settings replace the stored object that Load displays.
 */
using System.Drawing;
using AGInterfaces.UI;

namespace JallaDex.UI
{
    public partial class ucModuleIndividualPrm : ModuleControl
    {
        setModuleIndividual settingSources = new setModuleIndividual();

        public ucModuleIndividualPrm()
        {
            InitializeComponent();
        }

        void Initialize(object sender, System.EventArgs e)
        {
            // backgroundColorInt holds an ARGB integer, and FromArgb here with ToArgb in
            // GetSettings converts it both ways.
            colorPickEditPrmMap.Color = Color.FromArgb(settingSources.backgroundColorInt);
            checkEdit1.Checked = settingSources.IsVisibleTopBar;
            checkEdit2.Checked = settingSources.IsVisibleBottomBar;
        }

        /// <summary>
        /// Wired to GetControlSettings; a SettingsObject of another type leaves settingSources
        /// unchanged.
        /// </summary>
        void SetSetiings(object sender, ControlSettingsEventArgs e)
        {
            setModuleIndividual newSettings = e.SettingsObject as setModuleIndividual;
            if (newSettings == null)
                return;

            settingSources = new setModuleIndividual(newSettings);
        }

        /// <summary>
        /// Wired to SetControlSettings; it copies the current control state into the caller's
        /// object.
        /// </summary>
        void GetSettings(object sender, ControlSettingsEventArgs e)
        {
            var getSettings = e.SettingsObject as setModuleIndividual;
            if (getSettings == null)
                return;

            getSettings.backgroundColorInt = colorPickEditPrmMap.Color.ToArgb();
            getSettings.IsVisibleTopBar = checkEdit1.Checked;
            getSettings.IsVisibleBottomBar = checkEdit2.Checked;
        }
    }
}
