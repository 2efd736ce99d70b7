/*
 * Saves the panel's virtual tree setup into the shell's Targets settings and, for configuration
 * designer panels, tells every installed device-selector module that Targets and Measurement
 * settings changed. Choosing a scheme in the lookup sets the current scheme Guid and rebuilds the
 * element tree.
 */
using System;
using System.Linq;
using System.Reflection;
using AGInterfaces;
using AGInterfaces.UI;
using AutoGRAPHShell.Modules.ElementSelector;
using AutoGRAPHShell.UI.Classes;
using TKCommon;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraBars;

namespace AutoGRAPHShell.UI.Modules.ElementSelector
{
    public partial class ElementSelectorPanel : ModuleControl
    {
		private void ApplyModuleSettings()
		{
			AutoGraphShell.Logger.LogInfo(RegionLocalization.GetFromLocal("ElementSelector.UpdateSettings"));
			//update settings
			var settings = AutoGraphShell.GetMySettings(SettingsType.Targets, ElementType.AutoGRAPHShell, Guid.Empty, InheritType.Inherit);
			// Only the first settings entry is used, and only if it is a ModComSettings; a null or
			// empty result leaves the settings unwritten.
			ModComSettings st = settings != null && settings.Length >= 1 ? settings[0] as ModComSettings : null;
			if (st != null)
			{
				st.VirtualTrees = VirtualTrees;
				AutoGraphShell.SetMySettings(settings, SettingsType.Targets, ElementType.AutoGRAPHShell, Guid.Empty);
			}
            //notify device selector modules
            var imods = AppState.AppSettings.GetModulesIncludesAutoAdded().Cast<InstalledModule>().ToList();
            // Panels of any other element kind stop here, so device selectors are notified only
            // from the configuration designer.
            if (ElementKind != ElementType.ConfigurationDesigner)
                return;
            int i = 0;
            for (; i < imods.Count; i++)
            {
                InstalledModule imod = imods[i];
                //find deviceSelector interface
                if (!(imod.Module is AGInterfaces.UI.IDeviceSelector))
                    continue;
                // A module that throws is logged and skipped, so the remaining device selectors
                // are still notified.
                try
                {
                    //touch
                    imod.Module.FireChanges(imod.ShellProvider, SettingsType.Targets | SettingsType.Measurement, ElementKind, null, Guid.Empty);
                }
                catch (Exception e)
                {
                    AutoGraphShell.Logger.LogFatal(RegionLocalization.GetFromLocal("ElementSelector.ModuleChanges"), e, imod);
                }
            }
        }
		private void OnSchemeChanged(object sender, System.EventArgs e)
        {
			// Any edit value that is not a Guid, such as no selection, becomes Guid.Empty.
			CurrentGuid = LookUpItem.EditValue is Guid ? (Guid)LookUpItem.EditValue : Guid.Empty;
			RefreshElementTree(SettingsType.Measurement, ElementType.ConfigurationDesigner, AutoGraphShell, imagesContainer, false, true, AutoGraphShell.Guid, false);
        }

		protected override void Dispose(bool disposing)
		{
			// Components are released only on an explicit dispose, not from the finalizer path.
			if (disposing && (Components != null))
			{
				Components.Dispose();
			}
			base.Dispose(disposing);
		}
    }
}
