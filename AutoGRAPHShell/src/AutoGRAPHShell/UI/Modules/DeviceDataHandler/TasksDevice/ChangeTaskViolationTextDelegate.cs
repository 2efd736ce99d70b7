/*
 * Callback signature that passes a TaskViolationUC control together with its new text.
 */
namespace AutoGRAPHShell.UI.Modules.DeviceDataHandler.TasksDevice
{
    public delegate void ChangeTaskViolationTextDelegate(TaskViolationUC TaskViolationUC, string Text);
}
