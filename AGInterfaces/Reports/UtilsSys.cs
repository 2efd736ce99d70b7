namespace AGInterfaces.Reports
{
    /// <summary>
    /// Names of the elements and attributes of the translation (language) documents: the translator builds
    /// its source and translation trees with them and looks the existing translation up by them.
    /// </summary>
    public static class UtilsSys
    {
        /// <summary>Group of the translatable fields of an object.</summary>
        public const string Root = "Fields";

        public const string Title = "Title";
        public const string Description = "Description";
        public const string Text = "Text";

        /// <summary>Parameter of a method, and the start of the path of a parameter's entry (its name and "']" follow).</summary>
        public const string Prm = "Prm";
        public const string Ctm = "Prm[@Name='";

        /// <summary>Named font entry: element, its key attribute, the path of an entry by key (prefix, key, suffix), and how it is shown.</summary>
        public const string Font = "Font";
        public const string Key = "Name";
        public const string KeyPrefix = "Font[@Name='";
        public const string KeySuffix = "']";
        public const string KeySeparator = " ";

        /// <summary>Menu and item entries of an XML description: element names, their attributes and node captions.</summary>
        public const string Dev = "Menu";
        public const string Fld = "Item";
        public const string Url = "Type";
        public const string Default = "Class";
        public const string Data = "ATAG";
        public const string DevKey = "Class:";
        public const string FldKey = "Item:";
    }
}
