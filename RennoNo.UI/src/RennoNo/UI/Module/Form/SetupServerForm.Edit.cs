using ServerProtocol.Structure;

namespace RennoNo.UI.Module.Form
{
    public partial class SetupServerForm
    {
        /// <summary>Shows the server's settings to edit: its name, kind, address (host and port, or folder) and whether it is used.</summary>
        private void EditServer(IServer server)
        {
            tbx_Name.EditValue = server.Name;
            chk_IsActive.Checked = server.IsActive;
            lke_ServerType.EditValue = server.Type;
            if (server.Address is SmbServerAddress folder)
            {
                btn_Directory.EditValue = folder.Path;
            }
            else if (server.Address is NetServerAddress address)
            {
                tbx_NetHost.EditValue = address.Host;
                spe_UdpPort.EditValue = address.Port;
            }
        }
    }
}
