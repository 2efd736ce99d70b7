namespace AGInterfaces
{
    /// <summary>The stored caption of a module panel, and whether the panel is shown in full-screen mode.</summary>
    public class StorePanel : StoreMultiCaption
    {
        public bool ShowInFullScreen { get; set; }
    }
}
