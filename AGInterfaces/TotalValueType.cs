namespace AGInterfaces
{
    /// <summary>
    /// How the total of a parameter over a trip is formed.
    /// </summary>
    public enum TotalValueType
    {
        None,
        none,
        Sum,
        Minv,
        Maxv,
        Average,
        Fed,
        Refueled,
        Non,
        NonShown,
        averageByColumn,
        averageByRow,
        averageByAll,
        sumByAll,
        countByAll,
        maxByAll,
        Avg,
        Min,
        Max,
        Med,
        First,
        Last,
        NoTotals,
        NotTotal,
        totalLFirst,
        totalLLast,
        totalLMin,
        totalLSum,
        totalLMax,
        totalLAverage,
        totalNone
    }
}
