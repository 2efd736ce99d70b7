/*
 * Registers into GlobalSettings.Container an address-base collection adapter built from the
 * current device's script field settings, replacing any earlier registration. The current settings
 * are compared with the previous ones, and the collection is reloaded only when there are no
 * previous settings or the locations differ; when they match, the adapter already registered is
 * kept.
 */
using AutoGRAPHShell.Classes;
using AutoGRAPHShell.UI.Classes;
using AutoGRAPHShell.Modules.DeviceDataHandler;
using System;
using System.Linq;

namespace AutoGRAPHShell.UI.Classes {
	public class AddressBaseLoader : AGInterfaces.IAddressBaseLoader {
		public void Load(AGInterfaces.IAutoGRAPHShell shellProvider, AGInterfaces.PrevSettingsDelegates previousSettings) {
			// Only the first entry is used; the as cast yields null when it is not ModComSettings,
			// which sends control to the null-adapter branch.
			var comSettings = shellProvider.GetMySettings(AGInterfaces.SettingsType.SCRIPT, AGInterfaces.ElementType.FIELD, Guid.Empty, AGInterfaces.InheritType.CURRENT_DEVICE)[0] as ModComSettings;
			var prevComSettings = previousSettings.getMyPrevSettings(AGInterfaces.SettingsType.SCRIPT, AGInterfaces.ElementType.FIELD, Guid.Empty, AGInterfaces.InheritType.CURRENT_DEVICE)?.Select((s) => s as ModComSettings).FirstOrDefault();

			if (comSettings == null) {
				DryIoc.Registrator.RegisterInstance(
					GlobalSettings.Container,
					typeof(AGInterfaces.IAddressBaseCollectionAdapter),
					new AGInterfaces.AddressBaseCollectionAdapter(null),
					DryIoc.IfAlreadyRegistered.Replace
					);
			} else if (prevComSettings == null) {
				// A null array path still registers an adapter, one wrapping null, rather than
				// skipping registration.
				var arrayPath = comSettings.GetArrayPathAddrBase(shellProvider);
				DryIoc.Registrator.RegisterInstance(
					GlobalSettings.Container,
					typeof(AGInterfaces.IAddressBaseCollectionAdapter),
					new AGInterfaces.AddressBaseCollectionAdapter(
						arrayPath == null ? null : AddressBaseAga2.BaseLoader.LoadBaseCollectionAga2(arrayPath, null)),
					DryIoc.IfAlreadyRegistered.Replace
					);
			} else {
				// Locations are compared index by index, so [A,B] against [B,A] counts as changed,
				// and so does any difference in count.
				var sameLocations = prevComSettings.addrSettings.Count == comSettings.addrSettings.Count
					&& !Enumerable.Range(0, comSettings.addrSettings.Count).Any(
						(i) => prevComSettings.addrSettings[i].Aga2Location != comSettings.addrSettings[i].Aga2Location
						);
				// When nothing changed, no registration happens.
				if (!sameLocations) {
					var arrayPath = comSettings.GetArrayPathAddrBase(shellProvider);
					DryIoc.Registrator.RegisterInstance(
						GlobalSettings.Container,
						typeof(AGInterfaces.IAddressBaseCollectionAdapter),
						new AGInterfaces.AddressBaseCollectionAdapter(arrayPath == null ? null : AddressBaseAga2.BaseLoader.LoadBaseCollectionAga2(arrayPath, null)),
						DryIoc.IfAlreadyRegistered.Replace);
				}
			}
		}
	}
}
