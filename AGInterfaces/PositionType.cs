namespace AGInterfaces
{
    /// <summary>
    /// How a time position is chosen within a track.
    /// </summary>
    public enum PositionType
    {
        None,
        First,
        Last,
        Start,
        End,
        Current,
        Previous,
        Next,
        Nearest,
        Begin,
        HistoryEnd,
        START,
        StateDateTime,
        type1,
        HistoryBegin,
        Top,
        Normal,
        type2,
        NONE,
        TTO_Previous,
        Center,
        CenterOnlyIfOffScreen,
        COLUMN_START,
        Continue,
        OUT,
        FileID,
        Middle,
        Single,
        Before,
        COLUMN_END,
        EndPoint,
        AtExactlyPosition,
        ColumnStart,
        RestoreRelativePosition,
        ExactOrPevious,
        Up,
        Right
    }
}
