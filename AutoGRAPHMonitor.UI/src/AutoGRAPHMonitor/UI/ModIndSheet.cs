using AGInterfaces;
using AGInterfaces.UI;
using System;
using System.Collections.Generic;

namespace AutoGRAPHMonitor.UI
{
    /// <summary> Module pour la gestion des "fiches individuelles".
    /// </summary>
    public partial class ModIndSheet : ModuleControl
    {
        /// <summary>
        /// Must be assigned before Load fires, since Load passes it to fill the prescribed values
        /// list.
        /// </summary>
        internal Dictionary<string, LookUpEditItem[]> LookUpItems;

        public ModIndSheet()
        {
            InitializeComponent();
        }

        // Envoi de paramètres
        void modIndSheet_SetControlSettings(object sender, ControlSettingsEventArgs e)
        {
        }

        // Chargement de paramètres
        void modIndSheet_GetControlSettings(object sender, ControlSettingsEventArgs e)
        {
        }

        // Chargement du User Control
        void modIndSheet_Load(object sender, EventArgs e)
        {
            // The designer host raises Load too; without this return the lookup tables would be
            // queried at design time, where LookUpItems is not set.
            if (DesignMode)
                return;

            // Chargement des valeurs prescrites
            ListViewItemFactory.BindPrescribedValues(lv_lu, LookUpItems);
        }

        // Désalloue les ressources utilisées
        protected override void Dispose(bool disposing)
        {
            // Only the designer container is freed here; base disposal follows so the layout and
            // editors are released too.
            if ((disposing) && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }
    }
}
