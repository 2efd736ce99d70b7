using DataLoader;

namespace AutoGRAPHShell.UI.SyncServer
{
    /// <summary>
    /// The web synchronization server's answer to a listing request: the maps and schemes it holds.
    /// </summary>
    public class ServerSchemaEnumResult : SchemaOperationResult
    {
        public ServerMapItem[] Maps { get; set; } = new ServerMapItem[0];

        public ServerSchemaItem[] Schemas { get; set; } = new ServerSchemaItem[0];
    }
}
