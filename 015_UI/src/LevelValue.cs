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
    Stages,
    Statuses,
    Photos
}
