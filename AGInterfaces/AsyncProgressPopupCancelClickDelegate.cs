namespace AGInterfaces
{
    /// <summary>The cancel button of a progress notice was pressed at the progress value; true lets the work be cancelled.</summary>
    public delegate bool AsyncProgressPopupCancelClickDelegate(int value);
}
