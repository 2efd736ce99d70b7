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
		private void RefreshLinkedModules(bool conrolProps)
		{
			string text = ((currentModule == null) ? string.Empty : (currentModule.Name + ": " + str_Properties));
			if (!optionsGroup.Text.Equals(text))
			{
				optionsGroup.Text = text;
			}
			moduleLinks.Clear();
			if (((currentModule != null) && (currentModule.LinkedModules != null)))
			{
				int num = 0;
				int num2 = 0;
				PropertyLinkInfo[] propertiesList = InstalledModule.PropertiesList;
				for (int integer = 0; (integer < propertiesList.Length); integer++)
				{
					PropertyLinkInfo currentProperty = propertiesList[integer];
					if (currentProperty.LinkedBy.Any((Type linkedByType) => linkedByType.IsAssignableFrom(currentModule.ModuleInfo.Type)))
					{
						InstalledModule linkedModule = (InstalledModule)currentModule.LinkedModules[num++];
						if (linkedModule != null && linkedModule.parentModule != null)
						{
							continue;
						}
						ModuleLink item = new ModuleLink(currentProperty.Property, linkedModule, null);
						moduleLinks.Add(item);
					}
					else
					{
						if (currentModule.LinkedModules.Any(linked => new LinkCandidate { LinkInfo = currentProperty }.MatchesLinkedTypes((InstalledModule)linked)))
						{
							InstalledModule autoLinkedModule = (InstalledModule)currentModule.AutoLinkedModules[num2++];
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
			linkedModulesView.ClearSelection();
			linkedModulesView.SelectRow(linkedModulesView.FocusedRowHandle);
		}

		private void ApplyModuleChanges(IEnumerable<InstalledModule> modules, SettingsType settingsType)
		{
			IEnumerable<InstalledModule> enumerable = (settingsType.HasFlag(SettingsType.ModuleConfiguration) ? globalSettings.GetModulesIncludesAutoAdded().Cast<InstalledModule>() : modules);
			if (enumerable == null || enumerable.Count() == 0)
			{
				return;
			}
			Dictionary<InstalledModule, string> dictionary = new Dictionary<InstalledModule, string>();
			string str_ThereAreExceptions;
			globalSettings.progressBar.Text = AutoGRAPHShell.Classes.GlobalSettings.CommonFields.str_ApplySettings;
			foreach (InstalledModule module2 in enumerable)
			{
				try
				{
					module2.FireChanges(((modules == null) || !modules.Contains(module2)) ? SettingsType.ModuleConfiguration : settingsType, ElementType.module);
				}
				catch (Exception exception)
				{
					AutoGRAPHShell.Classes.GlobalSettings.LogFatal("ModulePropertiesForm", exception, module2);
					dictionary.Add(module2, exception.getExMessage());
				}
			}
			globalSettings.progressBar.Text = AutoGRAPHShell.Classes.GlobalSettings.CommonFields.str_Ready;
			str_ThereAreExceptions = AutoGRAPHShell.Classes.GlobalSettings.CommonFields.str_ThereAreExceptions;
			if (dictionary.Count > 0)
			{
				foreach (KeyValuePair<InstalledModule, string> item in dictionary)
				{
					str_ThereAreExceptions = str_ThereAreExceptions + Environment.NewLine + item.Key.Caption + ": " + item.Value;
				}
				XtraMessageBox.Show(str_ThereAreExceptions, Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}

		private void EditCaption(ModulePanelProps rowData)
		{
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
				string text = (e.Value as string);
				if (!(multiCaption.Caption != text))
				{
					return;
				}
				multiCaption.Caption = text;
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
			bool flag2 = e.Value is bool && (bool)e.Value;
			if (!(multiCaption is ModuleCaption))
			{
				return;
			}
			if (!flag2)
			{
				(multiCaption as ModuleCaption).DetailControl = null;
			}
			(multiCaption as ModuleCaption).ContentControl.ShowInFullScreen = flag2;
			AppState.RefreshSchemeState();
		}

		private void ApplyElementSettings(ElementType type)
		{
			Guid guid = Guid.Empty;
			if (type == ElementType.moduleOptions)
			{
				guid = globalSettings.GetCurrentSelectionGuid();
			}
			else if (type == ElementType.defaultOptions)
			{
				guid = globalSettings.GetDefaultSelectionGuid();
			}
			AppState.MainWindow.ShowElementsForm(this, type, guid, FillSelection);
		}
	}
}
