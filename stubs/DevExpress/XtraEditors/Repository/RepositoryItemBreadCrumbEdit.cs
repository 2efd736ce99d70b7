// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
namespace DevExpress.XtraEditors.Repository
{
    /// <summary>The settings of a bread-crumb edit: its top nodes, images and the path's change event.</summary>
    public class RepositoryItemBreadCrumbEdit : RepositoryItem
    {
        public const string PathSeparator = "\\";

        public RepositoryItemBreadCrumbEdit()
        {
            Nodes = new BreadCrumbNodeCollection(this);
        }

        public BreadCrumbNodeCollection Nodes { get; }

        public int ImageIndex { get; set; } = -1;

        public int RootImageIndex { get; set; } = -1;

        public object Images { get; set; }

        private BreadCrumbMode breadCrumbMode;

        public BreadCrumbMode BreadCrumbMode
        {
            get => breadCrumbMode;
            set
            {
                if (breadCrumbMode == value)
                    return;
                breadCrumbMode = value;
                OnPropertiesChanged();
            }
        }

        /// <summary>The edit the settings are of.</summary>
        public BreadCrumbEdit OwnerEdit { get; internal set; }

        public event BreadCrumbPathChangedEventHandler PathChanged;

        internal void RaisePathChanged(BreadCrumbEdit edit, string path) => PathChanged?.Invoke(edit, new BreadCrumbPathChangedEventArgs(path));
    }
}
