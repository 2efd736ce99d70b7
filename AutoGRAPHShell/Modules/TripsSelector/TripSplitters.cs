using System;
using System.Collections.Generic;
using System.Linq;

namespace AutoGRAPHShell.Modules.TripsSelector
{
    /// <summary>A named set of trip sharers a device group keeps (the trips panel lists the sets that have sharers).</summary>
    [Serializable]
    public class TripSplitters
    {
        public Guid Id { get; set; } = Guid.NewGuid();
        public string lang { get; set; }
        /// <summary>The set's caption: the user's own when its description gives one.</summary>
        public string caption
        {
            get { return description != null && description.UseIndividualCaption && !string.IsNullOrEmpty(description.IndividualCaption) ? description.IndividualCaption : captionText; }
            set { captionText = value; }
        }

        private string captionText;

        /// <summary>The caption the user gave the set (in the languages), if any.</summary>
        public AGInterfaces.StoreMultiCaption description { get; set; }
        public string name { get; set; }
        public List<TripSharer> Splitters { get; set; } = new List<TripSharer>();

        public TripSplitters()
        {
        }

        /// <summary>A set captioned in the language lang (name: its caption in the other languages, when given).</summary>
        public TripSplitters(string lang, string caption, string name, string description, string group, string tag, TripSharer[] splitters)
        {
            this.lang = lang;
            this.caption = caption;
            this.name = name;
            Splitters = (splitters ?? new TripSharer[0]).ToList();
        }

        public override string ToString() => caption;
    }
}
