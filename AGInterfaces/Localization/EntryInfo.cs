namespace AGInterfaces.Localization
{
    /// <summary>An entry of a translatable list that the translator identifies by its ID.</summary>
    public class EntryInfo
    {
        public int ID { get; set; }
    }
}
