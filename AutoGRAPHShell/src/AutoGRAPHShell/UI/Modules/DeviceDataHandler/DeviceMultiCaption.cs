/*
 * A caption whose default is a fixed string, given once to the constructor and returned unchanged
 * by DefaultCaption.
 */
namespace AutoGRAPHShell.UI.Modules.DeviceDataHandler
{
    sealed class DeviceMultiCaption : MultiCaption
    {
        readonly string DefCaption = string.Empty;
        public DeviceMultiCaption(string DefCaption)
        {
            this.DefCaption = DefCaption;
        }
        public override string DefaultCaption { get { return DefCaption; } }
    }
}
