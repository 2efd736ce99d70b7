/*
 * Pairs a display text with a FuelConsumptionType value, set through the constructor or the
 * properties.
 */
namespace AutoGRAPHShell.UI.Modules.DeviceDataHandler.DesignerWizards
{
    public class FuelConsumptionTypeItem
    {
        private string display;

        private AutoGRAPHShell.Modules.DeviceDataHandler.FuelConsumptionType value;

        public string Display
        {
            get { return this.display; }
            set { this.display = value; }
        }

        public AutoGRAPHShell.Modules.DeviceDataHandler.FuelConsumptionType Value
        {
            get { return this.value; }
            // Here bare value is the setter argument, so the same-named field needs this.
            set { this.value = value; }
        }

        /// <summary>
        /// Leaves Display null and Value at its default.
        /// </summary>
        public FuelConsumptionTypeItem()
        {
        }
        public FuelConsumptionTypeItem(string _Display, AutoGRAPHShell.Modules.DeviceDataHandler.FuelConsumptionType _Value)
        {
            this.Display = _Display;
            this.Value = _Value;
        }
    }
}
