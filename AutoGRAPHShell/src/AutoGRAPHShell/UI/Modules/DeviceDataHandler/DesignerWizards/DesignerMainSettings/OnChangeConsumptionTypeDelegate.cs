/*
 * Callback signature that carries a single ByFlowmeter flag when the consumption type changes.
 */
namespace AutoGRAPHShell.UI.Modules.DeviceDataHandler.DesignerWizards.DesignerMainSettings
{
    public delegate void OnChangeConsumptionTypeDelegate(bool ByFlowmeter);
}
