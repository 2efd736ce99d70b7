namespace AutoGRAPHShell.Modules.OfflineDeviceProvider
{
    /// <summary>
    /// What happens to the element descriptions (XML) of the devices when the provider removes them.
    /// </summary>
    public enum DeletingMode
    {
        XMLRemove,
        ExistingXMLDiscard_NonExistingXMLRemove,
        ExistingXMLDiscard
    }
}
