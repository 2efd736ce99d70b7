namespace AGInterfaces
{
    /// <summary>
    /// How a parameter is drawn on a chart: analog curves, step kinds, status bands and curves of
    /// statuses. The chart sends Status and Event parameters to the status rows, which build their
    /// points as FAA curves (per part and single part), so those names share a value.
    /// </summary>
    public enum ChartType
    {
        Analog,
        AnalogFromInteger,
        InputToHandlerChannel,
        BitSet,
        Digital,
        Discrete,
        OnStatuses,
        Continuous,
        Fast,
        Slow,
        FAA_Curve_PerPart,
        FAA_Curve_SinglePart,
        Status = FAA_Curve_PerPart,
        Event = FAA_Curve_SinglePart,
        TPT_Curve,
        VerticalBars,
        Lines,
        SteppedLines
    }
}
