using System;
using AGInterfaces;

namespace AutoGRAPHShell.Modules.ElementSelector
{
    /// <summary>
    /// Tree node info of an element or group (the shell's GetElementNodeInfo).
    /// </summary>
    public delegate GroupOrElementInfo GetElementNodeInfo(ElementType element, Guid guid);
}
