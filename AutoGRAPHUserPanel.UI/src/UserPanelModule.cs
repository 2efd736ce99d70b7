using System;
using System.Linq;
using AGInterfaces;
using AGInterfaces.UI;
using AutoGRAPHUserPanel.Settings;
using AutoGRAPHUserPanel.UI.Form;
using AutoGRAPHUserPanel.UI.Helpers;
using DevExpress.XtraEditors;

namespace AutoGRAPHUserPanel.UI
{
	/// <summary>
	/// The user toolbar as the shell loads it: the toolbar editor is the sheet of the module's
	/// per-user settings, and the items saved there are the module's bar items; a button runs its
	/// action when clicked.
	/// </summary>
	public class UserPanelModule : AutoGRAPHUserPanel.UserPanelModule, AGInterfaces.UI.IAutoGRAPHModule, IBarItems
	{
		public event EventHandler BarItemsChanged;

		public ModuleControl[] GetModuleControls(AGInterfaces.UI.IAutoGRAPHShell shellProvider, SettingsType type, ElementType element, ModuleControlsFlags flags, object modComSettingsObject, object modIndSettingsObject, object grpComSettingsObject, object elmComSettingsObject)
		{
			// The same settings the base module hands out: module-level per-user runtime settings.
			if (type == SettingsType.RuntimeInd && element == ElementType.Module)
				return new ModuleControl[] { new UserPanelSettingsForm(shellProvider) };

			return null;
		}

		void AGInterfaces.UI.IAutoGRAPHModule.ServerLog(AGInterfaces.UI.IAutoGRAPHShell shellProvider, ServerLog serverLog, HostSetting hostSetting, Guid senderGuid)
		{
		}

		public AGBarItem[] GetModuleBarItems(AGInterfaces.UI.IAutoGRAPHShell shellProvider, ModuleControlsFlags flags, int maxGroupIndex)
		{
			var settings = shellProvider.GetMySettings(SettingsType.RuntimeInd, ElementType.Module)?.OfType<ModIndSettings>().FirstOrDefault();

			return toBarItems(settings?.Items?.ToArray());
		}

		public override void FireChanges(AGInterfaces.IAutoGRAPHShell shellProvider, SettingsType types, ElementType element, PrevSettingsDelegates previousSettings, Guid senderGuid)
		{
			// New toolbar settings: the shell asks for the bar items again.
			if (types == SettingsType.RuntimeInd && element == ElementType.Module)
				BarItemsChanged?.Invoke(this, EventArgs.Empty);

			base.FireChanges(shellProvider, types, element, previousSettings, senderGuid);
		}

		private static AGBarItem[] toBarItems(ItemSettingsBase[] items)
		{
			return items?.Select(toBarItem).Where(item => item != null).ToArray() ?? new AGBarItem[0];
		}

		private static AGBarItem toBarItem(ItemSettingsBase item)
		{
			switch (item)
			{
				case MenuItemSettings menu:
					return new AGBarMenu(menu.Caption, menu.Image, toBarItems(menu.Items?.ToArray()), beginGroup: menu.BeginGroup);

				case ButtonItemSettings button:
					var barButton = new AGBarButton(button.Caption, button.Image, beginGroup: button.BeginGroup);
					var action = ActionHelper.CreateAction(button.Action);
					if (action != null)
					{
						action.Error += (sender, e) => XtraMessageBox.Show(null, e.Message, button.Caption);
						barButton.ItemClick += (sender, e) => action.Do();
					}
					return barButton;

				default:
					return null;
			}
		}
	}
}
