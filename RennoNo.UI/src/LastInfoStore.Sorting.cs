using RennoNo.UI.Module.Sorting;

/// <summary>
/// The sorting state's names for the store's last info of a device (HasLastInfo, TryGetLastInfo).
/// </summary>
internal partial class LastInfoStore
{
    public bool IsSortedBy(int serialNumber)
    {
        return HasLastInfo(serialNumber);
    }

    public bool TryGetLastSort(int serialNumber, out LastInfo info)
    {
        return TryGetLastInfo(serialNumber, out info);
    }
}
