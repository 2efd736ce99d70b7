/*
 * Declares an empty static class, Extenders, in this UI namespace.
 */
namespace AutoGRAPHShell.UI.Modules.DeviceDataHandler
{
    public static class Extenders
    {
    }
}
