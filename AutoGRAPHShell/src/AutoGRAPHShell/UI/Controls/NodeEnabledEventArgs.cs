/*
 * Event data for a tree list node that adds a settable Enabled flag, true on creation, so a
 * handler sets it false only to mark the node disabled.
 */
using DevExpress.XtraTreeList.Nodes;

namespace AutoGRAPHShell.UI.Controls
{
    public class NodeEnabledEventArgs : DevExpress.XtraTreeList.NodeEventArgs
    {
        #region Auto Properties

        private bool _enabled;
        public bool Enabled {
            get {
                return _enabled;
            }

            set {
                _enabled = value;
            }
        }

        #endregion

        public NodeEnabledEventArgs(TreeListNode node) : base(node)
        {
            Enabled = true;
        }
    }
}
