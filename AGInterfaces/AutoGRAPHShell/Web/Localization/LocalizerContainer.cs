namespace AutoGRAPHShell.Web.Localization
{
    /// <summary>
    /// Marks the assembly that holds the texts of the devices' web pages: the translator lists, under "Devices", the
    /// classes of this assembly that have translatable fields.
    /// </summary>
    public sealed class LocalizerContainer
    {
    }
}
