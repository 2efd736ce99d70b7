using System;

namespace AGInterfaces
{
    /// <summary>
    /// Item of a drop-down list: the value kept and the text shown.
    /// </summary>
    [Serializable]
    public class LookUpEditItem
    {
        public object Value { get; set; }
        public string Display { get; set; }
        /// <summary>The key of the item's image in the image collection it is shown with (null: none).</summary>
        public string Image { get; set; }

        /// <summary>The shown text under the name editors bind to (DisplayMember "Name").</summary>
        public string Name
        {
            get { return Display; }
            set { Display = value; }
        }

        /// <summary>The value under the name the image size lists bind to (ValueMember "Size").</summary>
        public object Size
        {
            get { return Value; }
            set { Value = value; }
        }

        /// <summary>The shown text under the name the interval presets list binds to (DisplayMember "DisplayValue").</summary>
        public string DisplayValue
        {
            get { return Display; }
            set { Display = value; }
        }

        /// <summary>The value under the name the interval presets list binds to (ValueMember "DateTimeIntervalPreset").</summary>
        public object DateTimeIntervalPreset
        {
            get { return Value; }
            set { Value = value; }
        }

        public LookUpEditItem()
        {
        }

        /// <summary>An item shown by its value's name (an enum member's, until a translation sets Display).</summary>
        public LookUpEditItem(object value) : this(value, value?.ToString())
        {
        }

        public LookUpEditItem(object value, string display)
        {
            Value = value;
            Display = display;
        }

        public override string ToString()
        {
            return Display;
        }

        /// <summary>The shown text under the name the cursor colours sheet's lookups bind to (DisplayMember "caption").</summary>
        public string caption
        {
            get { return Display; }
            set { Display = value; }
        }

        /// <summary>The value under the name the cursor colours sheet's lookups bind to (ValueMember "value").</summary>
        public object value
        {
            get { return Value; }
            set { Value = value; }
        }

        /// <summary>The value under the name the data viewer's lookups bind to (ValueMember "Id", shown by "Name").</summary>
        public object Id
        {
            get { return Value; }
            set { Value = value; }
        }

        /// <summary>The value under the name the tank wizard's lookups bind to (ValueMember "ItemId").</summary>
        public object ItemId
        {
            get { return Value; }
            set { Value = value; }
        }

        /// <summary>The shown text under the name the options window's module filter and the data base's, online provider's and dashboard gauge's lookups bind to (DisplayMember "Text").</summary>
        public string Text
        {
            get { return Display; }
            set { Display = value; }
        }

        /// <summary>The shown text under the name the elements window's module filter binds to (DisplayMember "DisplayName").</summary>
        public string DisplayName
        {
            get { return Display; }
            set { Display = value; }
        }

        /// <summary>The shown text under the name the trips selector's start position list binds to (DisplayMember "Description").</summary>
        public string Description
        {
            get { return Display; }
            set { Display = value; }
        }

        /// <summary>The shown text under the name the trips selector panel's selector and grouping lists bind to (DisplayMember "Note").</summary>
        public string Note
        {
            get { return Display; }
            set { Display = value; }
        }

        /// <summary>The value under the name the trips selector panel's selector and grouping lists bind to (ValueMember "ID").</summary>
        public object ID
        {
            get { return Value; }
            set { Value = value; }
        }

        /// <summary>The shown text under the name the stages viewer's lookups bind to (DisplayMember "Caption").</summary>
        public string Caption
        {
            get { return Display; }
            set { Display = value; }
        }

        /// <summary>The shown text under the name the dispatch database's import period list binds to (DisplayMember "Time").</summary>
        public string Time
        {
            get { return Display; }
            set { Display = value; }
        }

        /// <summary>The shown text under the name the reports' page format list binds to (DisplayMember "Label").</summary>
        public string Label
        {
            get { return Display; }
            set { Display = value; }
        }

        /// <summary>The shown text under the name the device data handler's area image format list binds to (DisplayMember "Title").</summary>
        public string Title
        {
            get { return Display; }
            set { Display = value; }
        }
    }
}
