using System;
using System.Linq;
using AGInterfaces;
using AutoGRAPHShell.Modules.DeviceDataHandler;

namespace AutoGRAPHShell.UI.Modules.DeviceDataHandler
{
    /// <summary>A geofence's common settings in the handler: its type, chosen from the module's geofence types.</summary>
    public class DeviceDataHandlerElmGFComSheet : TypeLookUpSheet
    {
        public DeviceDataHandlerElmGFComSheet()
        {
            Name = "DeviceDataHandlerElmGFComSheet";
            GetControlSettings += OnGetControlSettings;
            SetControlSettings += OnSetControlSettings;
        }

        private void OnGetControlSettings(object sender, AGInterfaces.UI.ControlSettingsEventArgs e)
        {
            if (!(e.SettingsObject is ElmGFComSettings settings))
                return;
            IAutoGRAPHSettings[] modSettings = e.ShellProvider.GetMySettings(SettingsType.ModComSettings, ElementType.Module, Guid.Empty, InheritType.Closest);
            SetTypes(modSettings?.OfType<ModComSettings>().FirstOrDefault()?.types);
            SelectedType = settings.type;
        }

        private void OnSetControlSettings(object sender, AGInterfaces.UI.ControlSettingsEventArgs e)
        {
            if (e.SettingsObject is ElmGFComSettings settings)
                settings.type = SelectedType;
        }
    }
}
