using System;
using System.Linq;
using System.Windows.Forms;
using AGInterfaces;

namespace AutoGRAPHScheduleControl.UI
{
    public partial class ModIndSheet
    {
        /// <summary>
        /// Source of the values the sheet's editors are bound to.
        /// </summary>
        private BindingSource dataFacets = new BindingSource();

        /// <summary>
        /// The editors show the module's individual settings.
        /// </summary>
        private void ModIndSheets_Load(object sender, EventArgs e)
        {
            IAutoGRAPHSettings[] settings = shellProvider == null ? null : shellProvider.GetMySettings(SettingsType.Individual, ElementType.Module);
            if (settings != null && settings.OfType<ModIndSettings>().Any())
                dataFacets.DataSource = settings.OfType<ModIndSettings>().First();
        }
    }
}
