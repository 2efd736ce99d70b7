using AGInterfaces;
using AGInterfaces.UI;
using AutoGRAPHShell.Modules.DeviceDataHandler;

namespace AutoGRAPHShell.UI.Modules.DeviceDataHandler
{
    public partial class ValueOrReestrUC
    {
        /// <summary>
        /// Sets the shell, the scheme element whose registry properties are offered and the type of the
        /// value, then fills the list of the registry properties of that type.
        /// </summary>
        public void setAGParams(IAutoGRAPHShell _shellProvider, System.Guid _currGuid, PropType _propType)
        {
            shellProvider = _shellProvider;
            currentGuid = _currGuid;
            propType = _propType;
            if (paramValue == null)
                paramValue = new ValueOrReestrParam();
            RefreshParams();
        }
    }
}
