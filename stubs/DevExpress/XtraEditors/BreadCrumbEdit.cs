// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
// The bread-crumb edit shows the selected node's path (its nodes' captions) as text; going to a node, up, back and
// forward change the selected node and raise PathChanged. Its drop-down of child nodes is not shown (DrawItem is never
// raised).
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public class BreadCrumbEdit : BaseEdit
    {
        private readonly TextBox text = new TextBox { ReadOnly = true, BorderStyle = BorderStyle.FixedSingle };
        private readonly List<BreadCrumbNode> history = new List<BreadCrumbNode>();
        private int historyIndex = -1;
        private BreadCrumbNode selectedNode;

        public BreadCrumbEdit()
        {
            Properties.OwnerEdit = this;
            Host(text);
        }

        protected override RepositoryItem CreateRepositoryItem() => new RepositoryItemBreadCrumbEdit();

        public new RepositoryItemBreadCrumbEdit Properties => (RepositoryItemBreadCrumbEdit)base.Properties;

        public IStyleController StyleController { get; set; }

#pragma warning disable 67
        public event ListBoxDrawItemEventHandler DrawItem;
#pragma warning restore 67

        /// <summary>The path of the selected node (the nodes' values joined by the separator).</summary>
        public string Path => selectedNode?.Path ?? string.Empty;

        public BreadCrumbNode SelectedNode
        {
            get => selectedNode;
            set
            {
                if (selectedNode == value || value == null)
                    return;
                if (historyIndex < history.Count - 1)
                    history.RemoveRange(historyIndex + 1, history.Count - historyIndex - 1);
                history.Add(value);
                historyIndex = history.Count - 1;
                Select(value);
            }
        }

        private void Select(BreadCrumbNode node)
        {
            selectedNode = node;
            var captions = new List<string>();
            for (var n = node; n != null; n = n.Parent)
                captions.Insert(0, n.Caption);
            text.Text = string.Join(" > ", captions);
            Properties.RaisePathChanged(this, Path);
        }

        public void GoUp()
        {
            if (selectedNode?.Parent != null)
                SelectedNode = selectedNode.Parent;
        }

        public void GoBack()
        {
            if (historyIndex > 0)
                Select(history[--historyIndex]);
        }

        public void GoForward()
        {
            if (historyIndex < history.Count - 1)
                Select(history[++historyIndex]);
        }

        public bool CanGoBack => historyIndex > 0;

        public bool CanGoForward => historyIndex < history.Count - 1;

        /// <summary>Forgets the paths gone to; the selected node stays.</summary>
        public void ResetNavigationHistory()
        {
            history.Clear();
            historyIndex = -1;
            if (selectedNode != null)
            {
                history.Add(selectedNode);
                historyIndex = 0;
            }
        }
    }
}
