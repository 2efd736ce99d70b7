using System;
using System.Collections.Generic;

namespace AGInterfaces
{
    /// <summary>
    /// Adds the description of one data file of a device (its name, size, time, format and kind)
    /// to the list of the device's data sources.
    /// </summary>
    public delegate void AddSourceInfoDelegate(List<SourceInfo> sources, string fileName, long length, DateTime lastWriteTimeUtc,
        int serialNumber, BinFormatType formatType, SourceType sourceType, IAutoGRAPHShell shell);
}
