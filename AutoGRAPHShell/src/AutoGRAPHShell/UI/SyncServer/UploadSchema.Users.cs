using System.Collections.Generic;
using System.Linq;
using DataLoader;

namespace AutoGRAPHShell.UI.SyncServer
{
    public partial class UploadSchema
    {
        /// <summary>
        /// What the server tells of each listed user: the icon by its rights (2 administrator, 1 may create
        /// packages, 0 other) and the number of its devices.
        /// </summary>
        private void ApplyUserInfo(IEnumerable<ResponseUser> responseUsers)
        {
            foreach (ResponseUser user in responseUsers)
            {
                UserItem item = m_bllUsers.FirstOrDefault(u => u.Login == user.Login);
                if (item == null)
                    continue;
                if (user.Rights.HasFlag(UserRights.Admin))
                    item.Icon = 2;
                else if (user.Rights.HasFlag(UserRights.CreatePkg))
                    item.Icon = 1;
                else
                    item.Icon = 0;
                item.Devices = user.Serials.Length;
            }
        }
    }
}
