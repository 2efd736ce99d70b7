namespace AGInterfaces
{
    /// <summary>
    /// Loads data from one server in the background.
    /// </summary>
    public interface IServerLoader
    {
        bool InProgress { get; }
        void Start();
        void Stop();
        void GetDataImmediately();
    }
}
