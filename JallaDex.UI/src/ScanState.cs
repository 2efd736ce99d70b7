/// <summary>
/// Plain data holder: four flags, an unset slot array, and a current-slot index.
/// </summary>
class ScanState
{
    internal bool IsBanned;
    internal bool IsOpen;
    internal bool IsPaused;
    internal bool IsQueued;
    internal int[] Slots;
    /// <summary>
    /// Starts at -1, outside any valid index into Slots.
    /// </summary>
    internal int CurrentSlot = -1;

    public ScanState()
    {
    }
}
