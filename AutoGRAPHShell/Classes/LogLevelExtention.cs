using System;

namespace AGInterfaces
{
    /// <summary>
    /// Reads a log level from its name as the config file and the command line give it ("warn", "Info", ...).
    /// </summary>
    public static class LogLevelExtention
    {
        public static AGLogLevel GetLogLevelFromString(this string value)
        {
            if (!string.IsNullOrWhiteSpace(value)
                && Enum.TryParse(value.Trim(), true, out AGLogLevel level)
                && Enum.IsDefined(typeof(AGLogLevel), level)
                && !int.TryParse(value.Trim(), out _))
                return level;
            return AGLogLevel.UnknownVisible;
        }
    }
}
