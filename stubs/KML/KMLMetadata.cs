// Stand-in for the maker's KML library: the extended data of a KML object (its named values).
using System;
using System.Collections.Generic;

namespace KML
{
    [Serializable]
    public class KMLMetadata : Dictionary<string, KMLMetaItem>
    {
        public KMLMetadata()
        {
        }

        protected KMLMetadata(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
        }
    }
}
