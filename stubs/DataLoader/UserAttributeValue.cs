// Stand-in for the maker's DataLoader library: one attribute value the program's server keeps for a
// user (such as the role the user is given).
using System;

namespace DataLoader
{
    [Serializable]
    public class UserAttributeValue
    {
        public string Value { get; set; }
    }
}
