namespace AGInterfaces
{
    /// <summary>
    /// Which row of a table a parameter's value is shown in (its own data row, the same row as the one
    /// before, two rows, the group's or the total row, ...) and which of its values (all, min, max, mean).
    /// </summary>
    public enum ValueRow
    {
        None,
        AsNew,
        Close,
        Combined,
        DataRow,
        Default,
        DownRow,
        First,
        GlobalValueHeader,
        GroupValue,
        Hidden,
        Hide,
        Max,
        Mean,
        MidRow,
        Min,
        Normal,
        SameRow,
        Second,
        Total,
        TotalRow,
        TwoRows,
        UpRow,
        Values,
        bothValues,
        percentValue,
        topicalValue
    }
}
