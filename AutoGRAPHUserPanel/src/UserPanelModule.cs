/*
 * Plugs the user toolbar into the host as a module. Apart from its settings factory, every member
 * has an empty body, returns null or returns a fixed result.
 */
using AGInterfaces;
using AutoGRAPHUserPanel.Settings;
using System;
using System.Collections.Generic;

namespace AutoGRAPHUserPanel
{
    [ModuleInfo("User toolbar", "Basic", "Customizable toolbar", "UserPanel", false)]
    public class UserPanelModule : IAutoGRAPHModule
	{

		public void Initialize(IAutoGRAPHShell shellProvider)
		{
		}

		public Tuple<string, string> RecommendedClassName(Type iType)
		{
			return null;
		}

		public SettingsValidateResult SettingsObjectValidate(IAutoGRAPHShell shellProvider, object settingsObject, List<string> validatingLog, Guid guid)
		{
			return new SettingsValidateResult(false, settingsObject);
		}

		public void ImportSettings(ElementType element, string fileType, Dictionary<string, string> dict, object modComSettingsObject, object modIndSettingsObject, ref object grpComSettingsObject, ref object grpIndSettingsObject,
			ref object elmComSettingsObject, ref object elmIndSettingsObject, int serialNo)
		{
		}

		public void Close(IAutoGRAPHShell shellProvider)
		{
		}

		public IEnumerable<IAutoGRAPHSettings> GetAffectCalculationSettings(IAutoGRAPHShell shellProvider, Guid guid)
		{
			return null;
		}

		public IAutoGRAPHSettings[] GetSettingsObject(IAutoGRAPHShell shellProvider, SettingsType type, ElementType element = ElementType.Module)
		{
			// Only a module-level RuntimeInd request gets settings: one new ModIndSettings whose
			// Items is still null. For example, RuntimeInd with another element type fails this
			// test, also fails the InputInd test, and returns null.
			if (type == SettingsType.RuntimeInd && element == ElementType.Module)
			{
				return new IAutoGRAPHSettings[] { new ModIndSettings() };
			}
			else if (type == SettingsType.InputInd)
			{
				// InputInd yields an empty array for any element, unlike the null returned for
				// other types.
				return new IAutoGRAPHSettings[0];
			}
			else
			{
				return null;
			}
		}

		public virtual void FireChanges(IAutoGRAPHShell shellProvider, SettingsType types, ElementType element, PrevSettingsDelegates previousSettings, Guid senderGuid)
		{
		}
	}
}
