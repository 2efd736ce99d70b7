using System;
using AGInterfaces.Extenders;

namespace AGInterfaces
{
    /// <summary>
    /// A property of an element kept in the properties registry: its name, type and value, and
    /// where it sits in the tree of properties.
    /// </summary>
    [Serializable]
    public class RegistryProperty : ITreeDataObject
    {
        public Guid ID;
        public Guid ParentID;
        public string name;
        public string alias;
        public string caption;
        public string comment;
        public string unit;
        public string format;
        public PropType type;
        public object value;
        public bool inherited;
        public bool IsDirectory;
        public bool IsReadOnly;

        public RegistryProperty()
        {
        }

        public RegistryProperty(string name)
        {
            this.name = name;
        }

        Guid ITreeDataObject.ID { get => ID; set => ID = value; }

        Guid ITreeDataObject.ParentID { get => ParentID; set => ParentID = value; }

        bool ITreeDataObject.IsDirectory => IsDirectory;

        bool ITreeDataObject.IsReadOnly => IsReadOnly;

        /// <summary>True while the property was not found in the registry (it has no ID yet).</summary>
        public bool IsEmpty => ID == Guid.Empty;

        /// <summary>A copy of the property (a value table is copied too).</summary>
        public static RegistryProperty Copy(RegistryProperty property)
        {
            if (property == null)
                return null;
            var copy = (RegistryProperty)property.MemberwiseClone();
            if (property.value is PropertyTable table)
                copy.value = table.Clone();
            return copy;
        }

        /// <summary>A new property of the type under parentID (a directory or the root).</summary>
        public static RegistryProperty CreateProperty(string name, PropType type, Guid parentID = default(Guid))
        {
            return new RegistryProperty(name) { ID = Guid.NewGuid(), ParentID = parentID, type = type };
        }

        /// <summary>A new directory (a property that holds other properties) under parentID.</summary>
        public static RegistryProperty CreateDirectory(string name, Guid parentID = default(Guid))
        {
            return new RegistryProperty(name) { ID = Guid.NewGuid(), ParentID = parentID, IsDirectory = true };
        }

        /// <summary>
        /// Whether the text can name a property: not empty, letters, digits and '_' only (what the
        /// name editors let be typed).
        /// </summary>
        public static bool checkPropertyName(string name)
        {
            if (string.IsNullOrEmpty(name))
                return false;
            foreach (char c in name)
            {
                if (!char.IsLetterOrDigit(c) && c != '_')
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Brings value to the form its type keeps (see PropTypeExtenders.correctByType).
        /// </summary>
        public void correctByType()
        {
            value = type.correctByType(value);
        }
    }
}
