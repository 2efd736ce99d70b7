/*
 * Enum of notification filter choices for the grid, with All as the zero default.
 */
namespace AutoGRAPHShell.UI.Modules.TechControl.CustomGridControl
{
    public enum NotificationFilter
    {
        All,
        WithoutNotice,
        Reminder,
        Alert
    }
}
