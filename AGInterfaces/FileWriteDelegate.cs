using System;

namespace AGInterfaces
{
    /// <summary>
    /// A device provider wrote a file of the device's data: the device (Guid.Empty when only the
    /// serial number is known), its serial number, the number of bytes written and the file name.
    /// </summary>
    public delegate void FileWriteDelegate(Guid deviceGuid, int serial, int size, string fileName);
}
