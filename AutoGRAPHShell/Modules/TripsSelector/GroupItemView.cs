namespace AutoGRAPHShell.Modules.TripsSelector
{
    /// <summary>How much a group row of the trips grid tells (the formats of the common settings).</summary>
    public enum GroupItemView
    {
        Short,
        Normal,
        Detail
    }
}
