/// <summary>The map's drawing levels: which kind of object a hit, label or draw pass is about (None is all).</summary>
internal enum LevelValue
{
    None,
    Normal,
    High,
    Top,
    Feature,
    Item,
    Car,
    Track,
    Stage,
    Statuses,
    Photos,
    /// <summary>The stages' hint sheet is made with this name and reads its template as Stage: the same member.</summary>
    Stages = Stage
}
