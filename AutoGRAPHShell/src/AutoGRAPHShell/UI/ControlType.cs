/*
 * Enum naming the kinds of UI controls, with None as the zero default for an unset value.
 */
namespace AutoGRAPHShell.UI
{
    public enum ControlType
    {
        None,
        GroupsList,
        TimeSpanSelector,
        TripsList,
        DPRepoter,
        DPCard,
        TCStages,
        TCReceiving,
        TCOther,
        MPMap,
        MPIndicators,
        MPGraphs,
        MPPlayer,
        EntriesList
    }
}
