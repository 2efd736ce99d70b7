/*
 * Adds the UI side of the properties registry provider: it routes property-change notices, reports
 * per-module errors and opens modal group property editors. A change for the element type already
 * selected in the open setup window only flags that window; any other change raises a set-props
 * notice on the main window's thread. After an editor dialog closes with changes and no
 * ElementsForm is open, the group settings are pushed back through the shell provider.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using AGInterfaces;
using AGInterfaces.UI.ModuleProviders;
using AutoGRAPHShell.Classes;
using AutoGRAPHShell.Classes.ModuleProviders;
using AutoGRAPHShell.Modules.PropertiesRegistry;
using AutoGRAPHShell.UI.Extenders;
using AutoGRAPHShell.UI.Modules.PropertiesRegistry;
using DevExpress.XtraEditors;

namespace AutoGRAPHShell.UI.Classes.ModuleProviders
{
	public class PropertiesRegistryProvider : AutoGRAPHShell.Classes.ModuleProviders.PropertiesRegistryProvider, IPropertiesRegistryProvider
	{
		#region Конструкторы
		protected internal PropertiesRegistryProvider(ShellProvider shell, InstalledModule installedModule) : base(shell, installedModule)
		{
		}
		#endregion Конструкторы

		#region Методы
		protected override void CheckSetupForm(ElementType element)
		{
			// Flags the setup window only when it shows this same element type; a null window or
			// any other type falls through to the notice.
			if (AppState.CustomSetupWindow != null && AppState.CustomSetupWindow.SelectedElementType == element)
			{
				AppState.CustomSetupWindow.propsModified(true);
			}
			else
			{
				FireSetProps(element);
			}
		}

		public override void FireSetProps(ElementType element)
		{
			// Calls from a non-UI thread are handed to the shell's InvokeMethod so the handler
			// runs on the main window's thread.
			if (((Control)AppState.MainWindow).InvokeRequired)
				((IAutoGRAPHShell)Shell).InvokeMethod((Action)delegate { FireSetPropsMethod(element); });
			else
				FireSetPropsMethod(element);
		}

		protected override void SetSchemeModifiedFlag(Dictionary<InstalledModule, string> exceptions)
		{
			// The scheme state is refreshed even when there are no exceptions; the message box
			// appears only for a non-empty dictionary.
			AppState.RefreshSchemeState();
			string s = AutoGRAPHShell.Classes.GlobalSettings.CommonFields.str_ThereAreExceptions;
			if (exceptions.Count > 0)
			{
				foreach (var item in exceptions)
				{
					// With two failing modules, the text is the header, then each module's caption
					// and colon, then its message on the next line.
					s += Environment.NewLine + item.Key.Caption + ":" + Environment.NewLine + item.Value;
				}
				XtraMessageBox.Show(s, InstalledModule.Caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		public bool ShowGroupPropertyEditor(ElementType element, Guid guid, RegistryProperty property, bool applyChanges, bool savable)
		{
			var elementsForm = AppState.CustomSetupWindow as ElementsForm;
		    // Marks the ElementsForm as unmodified before the dialog opens, but only when
		    // applyChanges is set.
		    if (elementsForm != null && applyChanges)
		        AppState.CustomSetupWindow.propsModified(false);

            IAutoGRAPHSettings[] settings = AppState.AppSettings.propertiesRegistryModule.ShellProvider.GetMySettings(SettingsType.View, ElementType.Object, Guid.Empty, InheritType.OwnSettings);
			// Falls back to default view settings when the lookup returns null, an empty array, or
			// a first entry that is not ViewSettings.
			var viewSettings = settings != null && settings.Length >= 1 ? settings[0] as ViewSettings : null;
			if (viewSettings == null)
				viewSettings = new ViewSettings();
			var propForm = savable == false ? new GroupEditingPropertiesForm(Shell, element, guid, property) {ViewSettings = viewSettings} : new SavableGroupEditingPropertiesForm(Shell, element, guid, property) {ViewSettings = viewSettings};
			TranslateExtendersUi.TranslateForm(propForm);
			propForm.ShowDialog();
			// Group settings are broadcast here only when no ElementsForm is the setup window.
			if (elementsForm == null && propForm.PropsChanged == true)
				Shell.settings.propertiesRegistryModule.ShellProvider.FireSetSettings(SettingsType.Group, element,
					Shell.settings.propertiesRegistryModule.CommonSettings, Shell.settings.propertiesRegistryModule.IndividualSettings);
			return propForm.PropsChanged;
		}

		public bool ShowGroupPropertyEditor(ElementType element, Guid guid, RegistryProperty property, string directory, bool applyChanges)
		{
			var elementsForm = AppState.CustomSetupWindow as ElementsForm;
		    if (elementsForm != null && applyChanges)
		        AppState.CustomSetupWindow.propsModified(false);
			// Unlike the overload above, this one always uses the non-savable form, passes the
			// directory and sets no view settings.
			var propForm = new GroupEditingPropertiesForm(Shell, element, guid, property, directory);
			TranslateExtendersUi.TranslateForm(propForm);
			propForm.ShowDialog();
			if (elementsForm == null && propForm.PropsChanged == true)
				Shell.settings.propertiesRegistryModule.ShellProvider.FireSetSettings(SettingsType.Group, element, Shell.settings.propertiesRegistryModule.CommonSettings,
					Shell.settings.propertiesRegistryModule.IndividualSettings);
			return propForm.PropsChanged;
		}
		#endregion Методы
	}
}
