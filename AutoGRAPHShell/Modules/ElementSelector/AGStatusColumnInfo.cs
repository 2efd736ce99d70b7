using System;

namespace AGInterfaces
{
    /// <summary>
    /// A status column of an element selector: the device parameter it shows (by name, or by alias),
    /// its caption, alignment, and whether it shows the parameter's image instead of its value.
    /// Kept as the column's Tag and stored with the selector's settings.
    /// </summary>
    [Serializable]
    public class AGStatusColumnInfo : AGFixedColumnInfo
    {
        public string caption;
        public StoreMultiCaption description;
        public AddValueType addValueType;
        public HAlignment HorzAlignment;
        public bool ByImage;
        public string Image;

        [NonSerialized]
        public DevPrmInfo prmInfo;
    }
}
