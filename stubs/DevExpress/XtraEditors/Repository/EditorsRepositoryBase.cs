// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
using System.ComponentModel;

namespace DevExpress.XtraEditors.Repository
{
    /// <summary>A set of editor settings (repository items) that controls look their column editors up in.</summary>
    public class EditorsRepositoryBase : Component
    {
        public RepositoryItemCollection Items { get; } = new RepositoryItemCollection();
    }
}
