using System;

namespace AutoGRAPHShell.Modules.ElementSelector
{
    /// <summary>
    /// Serial number of a device (the shell's GetSerialNumber).
    /// </summary>
    public delegate int? GetSerialNo(Guid guid);
}
