using System;
using AGInterfaces;

/// <summary>Serial number of the device (null when it has none), as ElementNode.LoadElementInfo reads it.</summary>
internal delegate int? GetSerialNo(Guid deviceGuid);

/// <summary>The element tree node of the element of the kind, as ElementNode.LoadElementInfo reads it.</summary>
internal delegate GroupOrElementInfo GetElementNodeInfo(ElementType element, Guid guid);
