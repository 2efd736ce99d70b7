namespace AutoGRAPHShell.Classes
{
    /// <summary>
    /// One row of a caption's translation table in the caption editors: the two-letter language code and the
    /// caption in that language (bound to grid columns "language" and "value").
    /// </summary>
    public class LngItem
    {
        public LngItem()
        {
        }

        public LngItem(string language, string value)
        {
            this.language = language;
            this.value = value;
        }

        public string language { get; set; }

        public string value { get; set; }

        public override string ToString() => language;
    }
}
