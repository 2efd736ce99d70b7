using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraBars;

namespace AutoGRAPHShell.UI
{
    public partial class AdministrativeForm
    {
        /// <summary>
        /// The role bar's add item: asks the new role's name (AddRoleForm) and lists the role, chosen, so its
        /// rights are set in the tree (its sheets start at the lowest level).
        /// </summary>
        private void AddRole(object sender, ItemClickEventArgs e)
        {
            using (var form = new AddRoleForm())
            {
                if (form.ShowDialog(this) != DialogResult.OK)
                    return;
                var roles = (SortedSet<RoleEntry>)lookUpEdit.DataSource;
                var role = new RoleEntry(form.RoleNameEdit.Text) { IsModified = true };
                if (!roles.Add(role))
                    return;
                lookUpEdit.DataSource = null;
                lookUpEdit.DataSource = roles;
                UpdateLookUpDropDown(roles);
                editItem.EditValue = role;
            }
        }
    }
}
