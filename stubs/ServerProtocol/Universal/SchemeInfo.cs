// Plain stand-in for the maker's ServerProtocol: a scheme as the program's server lists it (its id,
// revision, the user's rights on it and its stored caption/date).
using System;
using ServerProtocol.Universal.Version5.SchemeItems;

namespace ServerProtocol.Universal
{
    public class SchemeInfo
    {
        private readonly SchemeStoreInfo _storeInfo;

        public SchemeInfo(Guid id, int revision, RightType rights, SchemeStoreInfo storeInfo)
        {
            Id = id;
            Revision = revision;
            Rights = rights;
            _storeInfo = storeInfo;
        }

        public Guid Id { get; }

        /// <summary>The same id, under the name the scheme list is searched by.</summary>
        public Guid Guid => Id;

        /// <summary>The last revision of the scheme on the server.</summary>
        public int Revision { get; }

        /// <summary>The rights the user holds on the scheme.</summary>
        public RightType Rights { get; }

        /// <summary>Caption and change date of the stored scheme, or null when the server keeps none.</summary>
        public SchemeStoreInfo GetSchemeStoreInfo()
        {
            return _storeInfo;
        }

        /// <summary>All the rights the user holds on the scheme when they include right; none otherwise.</summary>
        public RightType May(RightType right)
        {
            return (Rights & right) == right ? Rights : RightType.None;
        }
    }
}
