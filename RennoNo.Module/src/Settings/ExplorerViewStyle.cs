namespace RennoNo.Module.Settings
{
    /// <summary>
    /// How the server file explorer shows its files: icons of a size, list, tiles, content, or the table (grid).
    /// The *Icons, Details and Table names are the same views under the names the explorer's menu and settings use.
    /// </summary>
    public enum ExplorerViewStyle
    {
        Grid = 0,
        ExtraLarge,
        Large,
        Medium,
        Small,
        List,
        Tiles,
        Content,
        Table = Grid,
        Details = Grid,
        ExtraLargeIcons = ExtraLarge,
        LargeIcons = Large,
        MediumIcons = Medium,
        SmallIcons = Small
    }
}
