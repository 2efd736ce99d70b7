/*
 * Connects the properties registry to the shell's user interface. Change notices go to the open
 * setup form when it edits the same element kind, and otherwise go out through FireSetProps. After
 * scheme changes are applied, any errors from individual modules are shown together in one message
 * box. Both ShowGroupPropertyEditor overloads open a modal group-editing form and report whether
 * properties changed. When no ElementsForm is open and something changed, they broadcast the
 * registry settings.
 */
using DevExpress.Utils;
using System;
using AGInterfaces.UI;
using AGInterfaces.UI.Modules;
using AGInterfaces;

namespace AutoGRAPHShell.UI.Classes.ModuleProviders
{
	public class PropertiesRegistryProvider : AutoGRAPHShell.Classes.ModuleProviders.PropertiesRegistryProvider, AGInterfaces.UI.ModuleProviders.IPropertiesRegistryProvider, AGInterfaces.ModuleProviders.IPropertiesRegistryProvider
	{
		/// <summary>
		/// The class declares no fields of its own, so all of its state lives in the base provider.
		/// </summary>
		protected internal PropertiesRegistryProvider(ShellProvider shell, InstalledModule installedModule)
			: base(shell, installedModule)
		{
		}

		protected override void CheckSetupForm(ElementType element)
		{
			// If no setup form is open, or the open form edits a different element kind,
			// FireSetProps runs instead.
			CustomSetupForm currentSetupForm = AppStartup.CurrentSetupForm;
			if (currentSetupForm != null && currentSetupForm.ElementKind == element)
			{
				// The early return stops a matching form from getting this notice a second time
				// through FireSetProps.
				currentSetupForm.propsModified(true);
				return;
			}
			FireSetProps(element);
		}

		protected override void SetSchemeModifiedFlag(System.Collections.Generic.Dictionary<InstalledModule, string> exceptions)
		{
			// Changes are applied before any error message is shown, so an empty dictionary only
			// applies changes and shows no box.
			AppStartup.ApplySchemeChanges();
			if (exceptions.Count > 0)
			{
				string str = AutoGRAPHShell.Classes.GlobalSettings.CommonFields.str_ThereAreExceptions;
				foreach (System.Collections.Generic.KeyValuePair<InstalledModule, string> pair in exceptions)
				{
					// Each failing module adds one line made of its caption, a string from
					// StringResolver.Decode and its error text.
					str += System.Environment.NewLine + (pair.Key as MultiCaption).Caption + StringResolver.Decode("", 63406) + pair.Value;
				}
				DevExpress.XtraEditors.XtraMessageBox.Show(str, (InstalledModule as MultiCaption).Caption, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
			}
		}

		public bool ShowGroupPropertyEditor(ElementType element, Guid guid, AGInterfaces.RegistryProperty property, bool applyChanges, bool savable)
		{
			ElementsForm elementsForm = AppStartup.CurrentSetupForm as ElementsForm;
			// This mark happens only when applyChanges is set and the open setup form is an
			// ElementsForm.
			if (elementsForm != null && applyChanges)
			{
				AppStartup.CurrentSetupForm.propsModified(false);
			}
			IAutoGRAPHSettings[] mySettings = AppStartup.AppSettings.propertiesRegistryModule.ShellProvider.GetMySettings(SettingsType.ModuleGroup, ElementType.ModuleNode, default(Guid), InheritType.Inherited);
			// The first module-group settings entry is used when it is a ViewSettings. A null or
			// empty result, or a first entry of another type, falls back to new default view
			// settings.
			AutoGRAPHShell.Modules.PropertiesRegistry.ViewSettings viewSettings = (mySettings != null && mySettings.Length >= 1 ? mySettings[0] as AutoGRAPHShell.Modules.PropertiesRegistry.ViewSettings : null);
			if (!(viewSettings != null))
				viewSettings = new AutoGRAPHShell.Modules.PropertiesRegistry.ViewSettings();
			UI.Modules.PropertiesRegistry.GroupEditingPropertiesForm groupEditingPropertiesForm;
			// The savable flag only picks which form class is built, and both forms get the same
			// view settings.
			if (!savable)
			{
				groupEditingPropertiesForm = new UI.Modules.PropertiesRegistry.GroupEditingPropertiesForm(Shell, element, guid, property, null);
				groupEditingPropertiesForm.ViewSettings = viewSettings;
			}
			else
			{
				groupEditingPropertiesForm = new UI.Modules.PropertiesRegistry.SavableGroupEditingPropertiesForm(Shell, element, guid, property, null);
				groupEditingPropertiesForm.ViewSettings = viewSettings;
			}
			UI.Extenders.TranslateExtendersUi.TranslateForm(groupEditingPropertiesForm);
			groupEditingPropertiesForm.ShowDialog();
			// While an ElementsForm is open this broadcast is skipped, even when properties
			// changed.
			if (elementsForm == null && groupEditingPropertiesForm.PropsChanged)
			{
				Shell.settings.propertiesRegistryModule.ShellProvider.FireSetSettings(SettingsType.PropertiesRegistry, element, Shell.settings.propertiesRegistryModule.CommonSettings, Shell.settings.propertiesRegistryModule.IndividualSettings);
			}
			return (groupEditingPropertiesForm as UI.Modules.PropertiesRegistry.GroupEditingPropertiesForm).PropsChanged;
		}

		/// <summary>
		/// This overload passes a directory to the form, loads no view settings and always builds
		/// the non-savable form.
		/// </summary>
		public bool ShowGroupPropertyEditor(ElementType element, Guid guid, AGInterfaces.RegistryProperty property, string directory, bool applyChanges)
		{
			ElementsForm elementsForm = AppStartup.CurrentSetupForm as ElementsForm;
			if (applyChanges && elementsForm != null)
			{
				AppStartup.CurrentSetupForm.propsModified(false);
			}
			UI.Modules.PropertiesRegistry.GroupEditingPropertiesForm groupEditingPropertiesForm = new UI.Modules.PropertiesRegistry.GroupEditingPropertiesForm(Shell, element, guid, property, directory);
			UI.Extenders.TranslateExtendersUi.TranslateForm(groupEditingPropertiesForm);
			groupEditingPropertiesForm.ShowDialog();
			if (elementsForm == null && groupEditingPropertiesForm.PropsChanged)
			{
				Shell.settings.propertiesRegistryModule.ShellProvider.FireSetSettings(SettingsType.PropertiesRegistry, element, Shell.settings.propertiesRegistryModule.CommonSettings, Shell.settings.propertiesRegistryModule.IndividualSettings);
			}
			return groupEditingPropertiesForm.PropsChanged;
		}
	}
}
