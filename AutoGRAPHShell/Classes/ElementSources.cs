using System;
using System.Collections.Generic;
using AGInterfaces;
using AutoGRAPHShell.UI;

namespace AutoGRAPHShell.Classes
{
    /// <summary>
    /// The elements of one element type (devices, geofences, ...) that settings are inherited
    /// through: the nodes of the element tree by their Guid. AutoGRAPHShell.UI.Classes.ElementSources
    /// fills the nodes from the open scheme.
    /// </summary>
    public class ElementSources
    {
        public ElementSources(ElementType elementType, GlobalSettings settings)
        {
            ElementType = elementType;
            Settings = settings;
        }

        public ElementType ElementType { get; }

        public GlobalSettings Settings { get; }

        public Dictionary<Guid, ElementTreeViewNode> ElementTreeViewNodes { get; set; }

        /// <summary>The groups and elements of the type by their Guid.</summary>
        public Dictionary<Guid, GroupOrElementInfo> ElementGuids { get; set; }
    }
}
