namespace AGInterfaces
{
    /// <summary>A trip splitter as the trips grid shows it: its caption, column width, colour (ARGB) and whether it is shown.</summary>
    public class SharerInfo
    {
        public string description;

        public int width;

        public int color;

        public bool visible;

        public SharerInfo(string description, int width, int color, bool visible)
        {
            this.description = description;
            this.width = width;
            this.color = color;
            this.visible = visible;
        }
    }
}
