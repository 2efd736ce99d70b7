using AGInterfaces;
using AutoGRAPHShell.Modules.DeviceDataHandler;

namespace AutoGRAPHShell.UI.Modules.DeviceDataHandler
{
    /// <summary>An implement switch group's type, chosen from the module's implement types (handed in by the module).</summary>
    public class DeviceDataHandlerGrpComOptImplTypesSheet : TypeLookUpSheet
    {
        internal GFTypeDescription[] typeDescriptions;

        public DeviceDataHandlerGrpComOptImplTypesSheet()
        {
            Name = "DeviceDataHandlerGrpComOptImplTypesSheet";
            GetControlSettings += OnGetControlSettings;
            SetControlSettings += OnSetControlSettings;
        }

        private void OnGetControlSettings(object sender, AGInterfaces.UI.ControlSettingsEventArgs e)
        {
            if (!(e.SettingsObject is ImplTypeSettings settings))
                return;
            SetTypes(typeDescriptions);
            SelectedType = settings.type;
        }

        private void OnSetControlSettings(object sender, AGInterfaces.UI.ControlSettingsEventArgs e)
        {
            if (e.SettingsObject is ImplTypeSettings settings)
                settings.type = SelectedType;
        }
    }
}
