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
        public string caption { get; set; }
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
