namespace AGInterfaces
{
    /// <summary>
    /// Loads data from one server in the background.
    /// </summary>
    public interface IServerLoader
    {
        bool InProgress { get; }
        void Start();
        /// <summary>Stops loading; the callback is called with the loader once it has stopped.</summary>
        void Stop(System.Action<IServerLoader> onStop);
        /// <summary>The server the loader reads from.</summary>
        HostSetting GetServerInfo();
        void GetDataImmediately();
        /// <summary>Name the loader's panel is kept under.</summary>
        string Key { get; }
        /// <summary>Raised for each data file the loader writes.</summary>
        event FileWriteDelegate OnFileWrite;
        /// <summary>Limits loading to the elements given (all when null).</summary>
        void SetElements(GroupOrElementInfo[] elements);
    }
}
