/*
 * Filters a DevExpress tree list by text. GetInstance returns one shared operation and replaces
 * its pattern with one built from the upper-cased input. Execute, run against each node, shows a
 * node whose value in any column contains any pattern part, ignoring case, and also shows and
 * expands its immediate parent. Every other node is hidden.
 */
using System.Linq;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

using TreeListNode = DevExpress.XtraTreeList.Nodes.TreeListNode;
using TreeListOperation = DevExpress.XtraTreeList.Nodes.Operations.TreeListOperation;

namespace AutoGRAPHShell.UI.Classes
{
    public partial class FilterNodeOperation: TreeListOperation
    {
        private static FilterNodeOperation _instance;

        private string[] _pattern;

        private FilterNodeOperation() { }

        public static FilterNodeOperation GetInstance(string pattern)
        {
            if (_instance == null)
                _instance = new FilterNodeOperation();
            _instance._pattern = SplitPattern(pattern.ToUpper());
            return _instance;
        }

        public override void Execute(TreeListNode node)
        {
            // An empty pattern leaves every node's visibility as it was.
            if (!_pattern.Any())
                return;
            var isMatch = Match(node, _pattern);
            if (isMatch)
            {
                node.Visible = true;
                // Only the direct parent is made visible here, and ancestors above it are left
                // unchanged.
                if (node.ParentNode != null)
                {
                    node.ParentNode.Visible = true;
                    node.ParentNode.Expanded = true;
                }
            }
            else
                node.Visible = false;
        }

        private static bool Match(TreeListNode node, string[] pattern)
        {
            foreach (TreeListColumn column in node.TreeList.Columns)
            {
                var obj = node.GetValue(column);
                if (obj != null && pattern.Any(obj.ToString().ToUpper().Contains))
                    return true;
            }
            return false;
        }
    }
}
