namespace AutoGRAPHShell.Modules.DeviceDataHandler
{
    /// <summary>A parameter as the handler sorts it before computing: where its value comes from and the errors found in it.</summary>
    public class DeviceParameterPresort
    {
        public DeviceParameterPresort(DeviceParameter prm)
        {
            this.prm = prm;
        }

        public DeviceParameter prm { get; }

        public string name => ((DeviceParametersGroup)prm)?.name;

        /// <summary>The parameter's caption and description, as the preview's grid shows them.</summary>
        public string view_name => prm?.caption;

        public string description => prm?.description?.get(string.Empty, System.Globalization.CultureInfo.CurrentUICulture.Name);

        public DevPrmsOrderedType orderedType { get; set; }

        /// <summary>The errors found in the parameter, one a line.</summary>
        public string exceptions { get; set; }
    }
}
