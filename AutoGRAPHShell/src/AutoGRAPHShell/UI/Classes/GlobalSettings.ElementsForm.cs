using System;
using System.Collections.Generic;
using AGInterfaces;

namespace AutoGRAPHShell.UI.Classes
{
    /// <summary>Members of the shell's settings that the element editor and its importer call.</summary>
    public partial class GlobalSettings
    {
        /// <summary>The nodes of the element editor that is open (AppState keeps them while it is).</summary>
        protected override IDictionary<Guid, ElementTreeViewNode> NodesForSerialNo => global::AppState.NodesByGuid;

        /// <summary>Fills the values of the element's registry properties (setupMode: the kind of elements being edited).</summary>
        public void GetProps(ElementType element, Guid guid, ElementType setupMode, bool inherited, RegistryProperty[] properties, DateTime dateTime)
        {
            GetProps(element, guid, inherited, properties, dateTime);
        }

        /// <summary>Fills the value of one registry property of the element.</summary>
        public void GetProps(ElementType element, Guid guid, ElementType setupMode, bool inherited, RegistryProperty property, DateTime dateTime)
        {
            GetProps(element, guid, inherited, new[] { property }, dateTime);
        }
    }
}
