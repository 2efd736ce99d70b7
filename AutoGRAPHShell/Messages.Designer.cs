// Strongly typed access to the shell's messages (Messages.resx beside this file): strings are their own names.
// In the global namespace: its callers sit in AutoGRAPHShell.UI.* and in the global namespace (ServerLoader).
using System.Globalization;
using System.Resources;

internal static class Messages
{
    private static ResourceManager resourceMan;

    internal static ResourceManager ResourceManager
    {
        get
        {
            if (resourceMan == null)
                resourceMan = new ResourceManager("AutoGRAPHShell.Messages", typeof(Messages).Assembly);
            return resourceMan;
        }
    }

    internal static CultureInfo Culture { get; set; }

    internal static string moduleDictionaryNotFound => ResourceManager.GetString("moduleDictionaryNotFound", Culture);

    internal static string SchemError => ResourceManager.GetString("SchemError", Culture);

    internal static string strLoading => ResourceManager.GetString("strLoading", Culture);

    internal static string strError => ResourceManager.GetString("strError", Culture);

    internal static string MThreadStarted => ResourceManager.GetString("MThreadStarted", Culture);
}
