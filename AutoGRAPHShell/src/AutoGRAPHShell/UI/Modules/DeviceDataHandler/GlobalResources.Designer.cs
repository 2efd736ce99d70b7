// Strongly typed access to the string resources the parameters sheet reads from the global "resources" table
// (GlobalResources.resx beside this file): strings are their own names.
using System.Globalization;
using System.Resources;

internal static class resources
{
    private static ResourceManager resourceMan;

    internal static ResourceManager ResourceManager
    {
        get
        {
            if (resourceMan == null)
                resourceMan = new ResourceManager("resources", typeof(resources).Assembly);
            return resourceMan;
        }
    }

    internal static CultureInfo Culture { get; set; }

    internal static string OperationTEMPERATURE => ResourceManager.GetString("OperationTEMPERATURE", Culture);

    internal static string OperationCHECK => ResourceManager.GetString("OperationCHECK", Culture);

    internal static string OperationHUMIDITY => ResourceManager.GetString("OperationHUMIDITY", Culture);

    internal static string str_ChangeTypeQuestion => ResourceManager.GetString("str_ChangeTypeQuestion", Culture);

    internal static string str_RenameParameterInfo => ResourceManager.GetString("str_RenameParameterInfo", Culture);
}
