using AGInterfaces;

namespace AutoGRAPHShell.SchemeStorage
{
    /// <summary>
    /// One entry of stored module settings as the scheme synchronization handles it: the key it is told
    /// apart by and the settings it holds once read.
    /// </summary>
    public abstract class StoreSettingsBase
    {
        public abstract string Key { get; set; }

        public AutoGRAPHSettings[] NewSettings { get; set; }
    }
}
