using System;

namespace AGInterfaces
{
    /// <summary>
    /// Whether one named item (a parameter, a layer) is shown; desc is its caption. Tag and Data
    /// carry what the viewer built for it and are not saved.
    /// </summary>
    [Serializable]
    public class VisibilityInfo
    {
        public string desc;
        public string name;
        public bool bold;
        public bool check;
        public bool enabled = true;
        public string strGroupInfo;
        [NonSerialized]
        public object Tag;
        [NonSerialized]
        public object Data;
        /// <summary>The entry starts a new group in a menu.</summary>
        public bool begingroup;

        public VisibilityInfo()
        {
        }

        public VisibilityInfo(string desc, string name, bool bold)
        {
            this.desc = desc;
            this.name = name;
            this.bold = bold;
        }

        public string description => desc;
    }
}
