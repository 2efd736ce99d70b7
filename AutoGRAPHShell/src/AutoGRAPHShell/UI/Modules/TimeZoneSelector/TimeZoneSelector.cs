/*
 * Adds the UI module side to the time-zone selector. It ignores server-log notifications and
 * offers one option sheet, and only for the group-common settings of devices.
 */
using System;
using AGInterfaces;
using AGInterfaces.UI;

namespace AutoGRAPHShell.UI.Modules.TimeZoneSelector
{
	public sealed class TimeZoneSelector : AutoGRAPHShell.Modules.TimeZoneSelector.TimeZoneSelector, AGInterfaces.UI.IAutoGRAPHModule, AGInterfaces.IAutoGRAPHModule
	{
		void AGInterfaces.UI.IAutoGRAPHModule.ServerLog(AGInterfaces.UI.IAutoGRAPHShell shellProvider, AGInterfaces.UI.ServerLog serverLog, HostSetting hostSetting, Guid serverLogTransactionGuid)
		{
		}

		public ModuleControl[] GetModuleControls(AGInterfaces.UI.IAutoGRAPHShell shellProvider, SettingsType type, ElementType element,
											   ModuleControlsFlags flags, object modComSettingsObject,
											   object modIndSettingsObject, object grpComSettingsObject, object elmComSettingsObject)
		{
			// Any settings type other than GroupCommon, and any element other than device, yields
			// null rather than an empty array.
			if (type != SettingsType.GroupCommon) return null; switch (element)
			{
				case ElementType.device: return new[] { new TimeZoneSelectorGrpComOptSheet() };
				default: return null;
			}
		}
	}
}
