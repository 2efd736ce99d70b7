namespace AutoGRAPHShell.Classes
{
    /// <summary>
    /// One row of a caption's translation table in the caption editors: the two-letter language code and the
    /// caption in that language; the grid's language column and the language look-ups show it as Lang.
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

        public string Lang { get => language; set => language = value; }

        public override string ToString() => language;
    }
}
