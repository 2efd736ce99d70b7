/*
 * Holds a device parameter's name, unit and caption with an optional parent group, and builds a
 * display description from the group and own captions.
 */
using AutoGRAPHShell.Modules.DeviceDataHandler;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors;
namespace AutoGRAPHShell.UI.Modules.DeviceDataHandler.DesignerWizards
{
  public class DeviceParameterItem
  {
    private readonly AutoGRAPHShell.Modules.DeviceDataHandler.DeviceParametersGroup _groupItem;
    private readonly string _caption;
    private string _name;
    private string _unit;

    public string Name
    {
      get => this._name;
      set => this._name = value;
    }

    public string Unit
    {
      get => this._unit;
      set => this._unit = value;
    }

    public string Description
    {
      get
      {
        // With no group the description is the caption alone; otherwise the group caption is
        // prefixed, so group "Engine" and caption "Temp" give "Engine/Temp".
        return this._groupItem == null ? this._caption : this._groupItem.caption + "/" + this._caption;
      }
    }

    /// <summary>
    /// The group may be null; group and caption are fixed here, while Name and Unit stay settable
    /// afterwards.
    /// </summary>
    public DeviceParameterItem(
      AutoGRAPHShell.Modules.DeviceDataHandler.DeviceParametersGroup _groupItem,
      string caption,
      string name,
      string unit)
    {
      this._groupItem = _groupItem;
      this.Name = name;
      this.Unit = unit;
      this._caption = caption;
    }
  }
}
