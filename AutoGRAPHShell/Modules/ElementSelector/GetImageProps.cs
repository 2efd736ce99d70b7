using System;
using AGInterfaces;

namespace AutoGRAPHShell.Modules.ElementSelector
{
    /// <summary>
    /// Main image of an element (the shell's GetImageProps).
    /// </summary>
    public delegate MainImageProps GetImageProps(ElementType element, Guid guid);
}
