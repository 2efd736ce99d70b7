/*
 * Settings page for the image cursor. When settings are requested, the rotation checkbox and the
 * offset-image lookup are written into a setModuleIndividual. The chosen radio-button index is
 * tracked in a local settings object, and incoming settings replace that object.
 */
using System;
using System.Windows.Forms;
using AGInterfaces;
using AGInterfaces.UI;
using JallaDex.UI.Classes;
using DevExpress.XtraEditors;

namespace JallaDex.UI
{
    public partial class ucModuleIndividualImageCursor : ModuleControl
    {

        /// <summary>
        /// Holds the latest incoming settings. Radio clicks update its indexSelectCrIm, and
        /// GetSettings passes that value out.
        /// </summary>
        setModuleIndividual settingSources = new setModuleIndividual();

        /// <summary>
        /// The lookup uses index as its ValueMember and name as its DisplayMember, so picking a
        /// name yields its index, 0 to 4.
        /// </summary>
        [Translatable] public classIndexName[] arrayOffsetImage =
        {
            new classIndexName { index = 0, name = "Осветлённый" },
            new classIndexName { index = 1, name = "Жёлтый" },
            new classIndexName { index = 2, name = "Синий" },
            new classIndexName { index = 3, name = "Зелёный" },
            new classIndexName { index = 4, name = "Тёмный" },
        };

        public ucModuleIndividualImageCursor()
        {
            InitializeComponent();
        }


        /// <summary>
        /// Wired to GetControlSettings. Stores a new object built from the incoming one instead of
        /// keeping the incoming reference, and ignores any SettingsObject that is not a
        /// setModuleIndividual.
        /// </summary>
        void SetSettings(object sender, ControlSettingsEventArgs e)
        {
            setModuleIndividual newSettings = e.SettingsObject as setModuleIndividual;
            if (newSettings == null)
                return;

            settingSources = new setModuleIndividual(newSettings);
        }

        /// <summary>
        /// Wired to SetControlSettings. Fills the caller's object from the controls, but the cursor
        /// choice comes from settingSources.
        /// </summary>
        void GetSettings(object sender, ControlSettingsEventArgs e)
        {
            setModuleIndividual getSettings = e.SettingsObject as setModuleIndividual;
            if (getSettings == null)
                return;

            getSettings.bEnableImageRotation = bEnableImageRotation.Checked;
            getSettings.indexOffsetImage = (int)lbOffsetImageName.EditValue;
            getSettings.indexSelectCrIm = settingSources.indexSelectCrIm;
        }

        void RdButtonSelectStateChanged(object sender, EventArgs e)
        {
            // Records the clicked button's position in arrayOffsetRdButton; a sender not found
            // there gives -1.
            settingSources.indexSelectCrIm = Array.IndexOf(arrayOffsetRdButton, sender as CheckEdit);
        }
    }
}
