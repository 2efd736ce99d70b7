namespace AGInterfaces
{
    /// <summary>
    /// What the abscissa of a graph holds: time or distance. The charts read one kind under
    /// several names (a series built with ntimetype is tested against DateTime, a FileDistance
    /// request is answered as Distance), so the names of one kind share a value.
    /// </summary>
    public enum AbscissType
    {
        DateTime = 0,
        Time = DateTime,
        ntimetype = DateTime,
        Distance = 1,
        FileDistance = Distance,
        simpletype = Distance
    }
}
