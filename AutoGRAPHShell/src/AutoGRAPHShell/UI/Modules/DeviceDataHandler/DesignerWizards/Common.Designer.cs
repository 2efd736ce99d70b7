// Strongly typed access to the tech control wizard's strings (Common.resx beside this file): strings are their own names.
using System.Globalization;
using System.Resources;

namespace AutoGRAPHShell.UI.Modules.DeviceDataHandler.DesignerWizards
{
    internal static class Common
    {
        private static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new ResourceManager("AutoGRAPHShell.UI.Modules.DeviceDataHandler.DesignerWizards.Common", typeof(Common).Assembly);
                return resourceMan;
            }
        }

        internal static CultureInfo Culture { get; set; }

        internal static string DeleteCaption => ResourceManager.GetString("DeleteCaption", Culture);

        internal static string DeleteText => ResourceManager.GetString("DeleteText", Culture);

        internal static string ParameterStr => ResourceManager.GetString("ParameterStr", Culture);

        internal static string IntervalStr => ResourceManager.GetString("IntervalStr", Culture);

        internal static string RepeatStr => ResourceManager.GetString("RepeatStr", Culture);

        internal static string AlertStr => ResourceManager.GetString("AlertStr", Culture);

        internal static string ObjectListStr => ResourceManager.GetString("ObjectListStr", Culture);

        internal static string AddParameterStr => ResourceManager.GetString("AddParameterStr", Culture);

        internal static string DeleteStr => ResourceManager.GetString("DeleteStr", Culture);

        internal static string ParameterListStr => ResourceManager.GetString("ParameterListStr", Culture);

        internal static string NameValidationStr => ResourceManager.GetString("NameValidationStr", Culture);

        internal static string NewObjectStr => ResourceManager.GetString("NewObjectStr", Culture);
    }
}
