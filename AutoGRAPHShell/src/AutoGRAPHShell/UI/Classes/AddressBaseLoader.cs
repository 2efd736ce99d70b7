/*
 * Reloads the address base into the DI container only when the address settings have changed since
 * the previous settings. It reads the current and inherited device-level ModComSettings. If both
 * exist and their Aga2Location values match entry by entry in order, it returns without reloading.
 * Otherwise it registers a new AddressBaseCollectionAdapter, replacing any earlier registration,
 * and the adapter wraps null when there are no settings or no paths.
 */
using System;
using DryIoc;

namespace AutoGRAPHShell.UI.Classes
{
    public class AddressBaseLoader : AGInterfaces.IAddressBaseLoader
    {
        public void Load(AGInterfaces.IAutoGRAPHShell shellProvider,
            AGInterfaces.PrevSettingsDelegates previousSettings)
        {
            // Only the first settings entry is used, and the cast gives null if that entry is not
            // ModComSettings.
            AutoGRAPHShell.Modules.DeviceDataHandler.ModComSettings settings = shellProvider.GetMySettings(AGInterfaces.SettingsType.wsComSettings)[0] as AutoGRAPHShell.Modules.DeviceDataHandler.ModComSettings;
            var prevSettingsArray = previousSettings.getMyPrevSettings(AGInterfaces.SettingsType.wsComSettings,
                AGInterfaces.ElementType.Device, Guid.Empty, AGInterfaces.InheritType.Inherit);
            var prevSettings = prevSettingsArray != null && prevSettingsArray.Length > 0
                ? prevSettingsArray[0] as AutoGRAPHShell.Modules.DeviceDataHandler.ModComSettings
                : null;
            // Despite its name, true here means "both settings exist", and it stays true only if
            // nothing changed, which triggers the early return.
            bool isNewSettings = null != prevSettings && null != settings;
            if (isNewSettings)
            {
                // A different entry count, for example 2 against 3, counts as a change and forces
                // a reload.
                if (settings.addrSettings.Count == prevSettings.addrSettings.Count)
                {
                    for (int i = 0; i < settings.addrSettings.Count; i++)
                    {
                        // Entries are compared by position, so the same locations in a different
                        // order also count as a change.
                        if (settings.addrSettings[i].Aga2Location != prevSettings.addrSettings[i].Aga2Location)
                        {
                            isNewSettings = false;
                            break;
                        }
                    }
                }
                else
                {
                    isNewSettings = false;
                }
            }

            if (isNewSettings)
                return;
            // This is null when settings is null. The path array feeds LoadBaseCollectionAga2 in
            // the registration below.
            var arrayPathAddrBase = settings?.GetArrayPathAddrBase(shellProvider);

            //Загрузка адресной базы
            AutoGRAPHShell.Classes.GlobalSettings.Container.RegisterInstance(typeof(AGInterfaces.IAddressBaseCollectionAdapter),
                new AGInterfaces.AddressBaseCollectionAdapter(arrayPathAddrBase != null
                        ? AddressBaseAga2.BaseLoader.LoadBaseCollectionAga2(arrayPathAddrBase)
                        : null),
                DryIoc.IfAlreadyRegistered.Replace);
        }
    }
}
