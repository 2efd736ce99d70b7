// Stand-in for the maker's DataLoader library: where a listed file lies, on the server or still on
// the device.
namespace DataLoader
{
    public enum FileSource
    {
        Server,
        Device,
        BaseBin,
        Base,
        Tacho,
        Photo,
        Scripts,
        Processing,
        /// <summary>Files the devices sent (messages from driver displays).</summary>
        IncomingFiles,
        /// <summary>Files sent to the devices that they answered.</summary>
        OutgoingFiles,
        /// <summary>The devices' memory: what is written there goes to the device.</summary>
        DeviceMemory,
        /// <summary>A file written to the device under its own name.</summary>
        TargetFile,
        /// <summary>The user manager's places: the user's folder, the devices' archive, settings and scripts, executables.</summary>
        User,
        DeviceArchive,
        DeviceSettings,
        DeviceScripts,
        ExecutableFile
    }
}
