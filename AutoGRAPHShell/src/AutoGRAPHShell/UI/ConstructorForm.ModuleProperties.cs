/*
 * Drives the module property panels of the constructor form. It rebuilds the property-link list
 * shown in the linked-modules grid for the current module, and pushes setting changes out to
 * modules while gathering every failure into one message. It also handles caption and auto-link
 * edits in the module panel grid. Caption edits made inline and in the dialog take the same path:
 * update the main window caption for a ModuleCaption, refresh scheme state, then for an
 * InstalledModule reapply Printing settings to all installed modules.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using AGInterfaces;
using AGInterfaces.Links;
using AGInterfaces.UI;
using AutoGRAPHShell.Classes;
using AutoGRAPHShell.Extenders;
using AutoGRAPHShell.UI.Classes;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace AutoGRAPHShell.UI
{
    using InstalledModule = AutoGRAPHShell.UI.Classes.InstalledModule;
    using GlobalSettings = AutoGRAPHShell.UI.Classes.GlobalSettings;
    using GlobalSettingsConstructor = AutoGRAPHShell.UI.Classes.GlobalSettingsConstructor;

	public partial class ConstructorForm : XtraForm
	{
		/// <summary>
		/// Walks the shared PropertiesList in order, with two separate cursors: properties whose
		/// LinkedBy accepts the module type consume LinkedModules by position, and the others
		/// consume AutoLinkedModules by position. For example, properties A (accepted), B (not), C
		/// (accepted) give A LinkedModules[0] and C LinkedModules[1]. When conrolProps is true the
		/// focused row is kept; otherwise focus returns to the first row.
		/// </summary>
		private void RefreshLinkedModules(bool conrolProps)
		{
			string groupCaption = ((currentModule == null) ? string.Empty : (currentModule.Name + ": " + str_Properties));
			if (!optionsGroup.Text.Equals(groupCaption))
			{
				optionsGroup.Text = groupCaption;
			}
			moduleLinks.Clear();
			if (((currentModule != null) && (currentModule.LinkedModules != null)))
			{
				int linkedModuleIndex = 0;
				int autoLinkedModuleIndex = 0;
				PropertyLinkInfo[] propertiesList = InstalledModule.PropertiesList;
				for (int propertyIndex = 0; (propertyIndex < propertiesList.Length); propertyIndex++)
				{
					PropertyLinkInfo currentProperty = propertiesList[propertyIndex];
					if (currentProperty.LinkedBy.Any((Type linkedByType) => linkedByType.IsAssignableFrom(currentModule.ModuleInfo.Type)))
					{
						InstalledModule linkedModule = (InstalledModule)currentModule.LinkedModules[linkedModuleIndex++];
						// The cursor has already advanced, so skipping a module that has a parent
						// keeps later properties aligned with their entries.
						if (linkedModule != null && linkedModule.parentModule != null)
						{
							continue;
						}
						ModuleLink moduleLink = new ModuleLink(currentProperty.Property, linkedModule, null);
						moduleLinks.Add(moduleLink);
					}
					else
					{
						// The matching linked module only decides whether a link is added; the
						// module placed in the link is the next auto-linked entry, not the match.
						if (currentModule.LinkedModules.Any(linked => new LinkCandidate { LinkInfo = currentProperty }.MatchesLinkedTypes((InstalledModule)linked)))
						{
							InstalledModule autoLinkedModule = (InstalledModule)currentModule.AutoLinkedModules[autoLinkedModuleIndex++];
							moduleLinks.Add(new ModuleLink(currentProperty.Property, autoLinkedModule, null));
						}
					}
				}
			}
			linkedModulesGrid.RefreshDataSource();

			if (!conrolProps)
			{
				linkedModulesView.FocusedRowHandle = 0;
			}
			// Clearing first leaves only the focused row selected.
			linkedModulesView.ClearSelection();
			linkedModulesView.SelectRow(linkedModulesView.FocusedRowHandle);
		}

		private void ApplyModuleChanges(IEnumerable<InstalledModule> modules, SettingsType settingsType)
		{
			// With ModuleConfiguration set, every module including auto-added ones is processed,
			// not only the given ones.
			IEnumerable<InstalledModule> modulesToApply = (settingsType.HasFlag(SettingsType.ModuleConfiguration) ? globalSettings.GetModulesIncludesAutoAdded().Cast<InstalledModule>() : modules);
			if (modulesToApply == null || modulesToApply.Count() == 0)
			{
				return;
			}
			Dictionary<InstalledModule, string> failedModules = new Dictionary<InstalledModule, string>();
			string str_ThereAreExceptions;
			globalSettings.progressBar.Text = AutoGRAPHShell.Classes.GlobalSettings.CommonFields.str_ApplySettings;
			foreach (InstalledModule module in modulesToApply)
			{
				try
				{
					// Modules outside the given collection, or every module when it is null,
					// receive only ModuleConfiguration; listed modules receive the full
					// settingsType.
					module.FireChanges(((modules == null) || !modules.Contains(module)) ? SettingsType.ModuleConfiguration : settingsType, ElementType.module);
				}
				catch (Exception exception)
				{
					AutoGRAPHShell.Classes.GlobalSettings.LogFatal("ModulePropertiesForm", exception, module);
					// Failures are logged and collected so one bad module does not stop the rest
					// from being updated.
					failedModules.Add(module, exception.getExMessage());
				}
			}
			globalSettings.progressBar.Text = AutoGRAPHShell.Classes.GlobalSettings.CommonFields.str_Ready;
			str_ThereAreExceptions = AutoGRAPHShell.Classes.GlobalSettings.CommonFields.str_ThereAreExceptions;
			if (failedModules.Count > 0)
			{
				foreach (KeyValuePair<InstalledModule, string> failure in failedModules)
				{
					// Each failure adds a line of the form "Caption: message" below the base text.
					str_ThereAreExceptions = str_ThereAreExceptions + Environment.NewLine + failure.Key.Caption + ": " + failure.Value;
				}
				XtraMessageBox.Show(str_ThereAreExceptions, Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}

		private void EditCaption(ModulePanelProps rowData)
		{
			// Commits and closes any inline caption edit before the dialog opens, so the dialog
			// starts from the current value.
			modulePanelView.PostEditor();
			modulePanelView.HideEditor();
			MultiCaption multiCaption = rowData.multiCaption;
			ConstructorEditCaptionForm constructorEditCaptionForm = new ConstructorEditCaptionForm
			{
				RightToLeft = RightToLeft
			};
			AutoGRAPHShell.UI.Extenders.TranslateExtendersUi.TranslateForm(constructorEditCaptionForm);
			constructorEditCaptionForm.multiCaption = multiCaption;
			constructorEditCaptionForm.ShowDialog(this);
			// The dialog edits the MultiCaption object directly; only when it reports a change is
			// the row caption synced and the refreshes run.
			if (!constructorEditCaptionForm.modified)
			{
				return;
			}
			rowData.caption = multiCaption.Caption;
			if (multiCaption is ModuleCaption)
			{
				AppState.MainWindow.UpdateModuleCaption((ModuleCaption)multiCaption, true);
			}
			AppState.RefreshSchemeState();
			if (multiCaption is InstalledModule)
			{
				ApplyModuleChanges(Enumerable.Cast<InstalledModule>(globalSettings.installedModules), SettingsType.Printing);
			}
		}

		private void OnCellValueChanged(object sender, CellValueChangedEventArgs e)
		{
			MultiCaption multiCaption = ((ModulePanelProps)modulePanelView.GetRow(e.RowHandle)).multiCaption;
			if (e.Column == captionColumn)
			{
				string newCaption = (e.Value as string);
				// An unchanged caption returns early, so no refresh or settings reapply happens.
				if (!(multiCaption.Caption != newCaption))
				{
					return;
				}
				multiCaption.Caption = newCaption;
				if (multiCaption is ModuleCaption)
				{
					AppState.MainWindow.UpdateModuleCaption((ModuleCaption)multiCaption, true);
				}
				AppState.RefreshSchemeState();
				if (multiCaption is InstalledModule)
				{
					ApplyModuleChanges(Enumerable.Cast<InstalledModule>(globalSettings.installedModules), SettingsType.Printing);
				}
				return;
			}
			if (e.Column != autoLinkColumn)
			{
				return;
			}
			// A value that is not a bool counts as unchecked.
			bool autoLinkChecked = e.Value is bool && (bool)e.Value;
			if (!(multiCaption is ModuleCaption))
			{
				return;
			}
			// Unchecking also drops the DetailControl before full-screen display is turned off.
			if (!autoLinkChecked)
			{
				(multiCaption as ModuleCaption).DetailControl = null;
			}
			(multiCaption as ModuleCaption).ContentControl.ShowInFullScreen = autoLinkChecked;
			AppState.RefreshSchemeState();
		}

		private void ApplyElementSettings(ElementType type)
		{
			// Element types other than the two options kinds open the form with Guid.Empty.
			Guid guid = Guid.Empty;
			if (type == ElementType.moduleOptions)
			{
				guid = globalSettings.GetCurrentSelectionGuid();
			}
			else if (type == ElementType.defaultOptions)
			{
				guid = globalSettings.GetDefaultSelectionGuid();
			}
			// FillSelection is passed as the callback the elements form uses to report its
			// selection.
			AppState.MainWindow.ShowElementsForm(this, type, guid, FillSelection);
		}
	}
}
