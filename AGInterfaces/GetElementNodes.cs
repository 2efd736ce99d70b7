using System;

namespace AGInterfaces
{
    /// <summary>
    /// Reads the element tree nodes of one kind under a parent (Guid.Empty: the whole tree), as
    /// IAutoGRAPHShell.GetElementNodes does.
    /// </summary>
    public delegate GroupOrElementInfo[] GetElementNodes(ElementType element, Guid parentGuid);
}
