namespace AGInterfaces
{
    /// <summary>
    /// The description of an event the program logs, by the event's number. The language file translates the
    /// descriptions (CommonFields.EventDescriptions); the translator identifies each by its ID.
    /// </summary>
    public class EventDescription
    {
        public int ID { get; set; }

        [Translatable]
        public string Description { get; set; }
    }
}
