using System;
using System.Collections.Generic;

namespace AutoGRAPHShell.Modules.ElementSelector
{
    /// <summary>
    /// One grouping of the device selector: a menu item (caption) that groups the tree by the listed
    /// parameters; a parameter written in brackets is taken by alias (see the selector panel).
    /// </summary>
    [Serializable]
    public class GroupItem
    {
        public Guid GroupItemGuid { get; set; } = Guid.NewGuid();

        public string caption { get; set; }

        /// <summary>The caption, as the groups list editor's name column reads and writes it.</summary>
        [Polenter.Serialization.ExcludeFromSerialization]
        public string GroupName { get => caption; set => caption = value; }

        /// <summary>The grouping's caption in each language (edited in the groups list editor).</summary>
        public AGInterfaces.StoreMultiCaption description { get; set; }

        public List<string> ParamsList { get; set; } = new List<string>();

        public int GroupType { get; set; }
    }
}
