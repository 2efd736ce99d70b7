namespace AutoGRAPHShell.UI.Modules.DeviceDataHandler.DesignerWizards
{
    // Элемент списка параметров устройства.
    public class DeviceParameterItem
    {
        readonly AutoGRAPHShell.Modules.DeviceDataHandler.DeviceParametersGroup _groupItem;
        readonly string _caption;
        string _name;
        string _unit;

        // Краткое наменование параметра. (Например "температура")
        public string Name { get => _name; set => _name = value; }

        // Единица измерения. (Например "°C")
        public string Unit { get => _unit; set => _unit = value; }

        // Описание, по которому можно однозначно определить смысл данного параметра. 
        // (включая название группы, в котором этот параметр находится и признак состояния).
        public string Description
        {
            get
            {
                if (null != _groupItem)
                    return _groupItem.caption + " : " + _caption;
                return _caption;
            }
        }

        public DeviceParameterItem(
            AutoGRAPHShell.Modules.DeviceDataHandler.DeviceParametersGroup _groupItem,
            string caption, string name, string unit)
        {
            this._groupItem = _groupItem;
            Name = name;
            Unit = unit;
            this._caption = caption;
        }
    }
}
