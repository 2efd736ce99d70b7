namespace RennoNo.UI.Module.Form.ExplorerItems
{
    /// <summary>
    /// What the scheme knows of a device the explorer lists: its name, its group's path and its registration number
    /// (the element's identifier).
    /// </summary>
    public class ExplorerItemState
    {
        public ExplorerItemState(string name, string groupName, string regNumber)
        {
            Name = name;
            GroupName = groupName;
            RegNumber = regNumber;
        }

        /// <summary>The device's name in the scheme.</summary>
        public string Name { get; }

        /// <summary>The path of the device's group.</summary>
        public string GroupName { get; }

        /// <summary>The device's registration number.</summary>
        public string RegNumber { get; }
    }
}
