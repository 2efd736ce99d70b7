using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using ServerProtocol.Structure;
using ServerProtocol.Universal;

namespace AutoGRAPHShell.UI.SchemeUserRightsManager
{
    /// <summary>
    /// The steps the element's loading and saving call that its file lacks.
    /// </summary>
    public partial class SchemeUserRightsManagerElement
    {
        /// <summary>
        /// The objects of the server's user structure as tree nodes: organisations and folders hold the others,
        /// groups gather their members, the rest are leaves; nodes whose owners loop are dropped.
        /// </summary>
        private List<TreeUgoObjectAdvBase> GetUgoObjects(IUserManager manager)
        {
            var objects = new List<TreeUgoObjectAdvBase>();
            foreach (var obj in manager.GetObjects())
            {
                switch (obj.Type)
                {
                    case ObjectType.Root:
                        objects.Add(new ReadOnlyContainer(obj));
                        break;
                    case ObjectType.Organization:
                    case ObjectType.Folder:
                        objects.Add(new ContainerNode(obj));
                        break;
                    case ObjectType.Group:
                        objects.Add(new RightsUser(obj));
                        break;
                    case ObjectType.Role:
                        objects.Add(new ScopedLeaf(obj));
                        break;
                    default:
                        objects.Add(new InheritingLeaf(obj));
                        break;
                }
            }

            CreateOrgTree(objects);
            RemoveCyclicObjects(objects);
            LinkGroups(manager, objects);
            return objects;
        }

        /// <summary>Saving has ended: a failure is shown, and the element is usable again.</summary>
        private void OnSaveCompleted(Task task)
        {
            if (task.IsFaulted)
            {
                var ex = task.Exception?.GetBaseException();
                XtraMessageBox.Show(this.str_Error + Environment.NewLine + ex?.Message, this.str_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            this.EnableInterface();
            this.SetState(this.str_StatusReady);
        }
    }
}
