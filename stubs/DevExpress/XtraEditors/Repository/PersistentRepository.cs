// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
using System.ComponentModel;

namespace DevExpress.XtraEditors.Repository
{
    /// <summary>A repository shared by several controls (their ExternalRepository).</summary>
    public class PersistentRepository : EditorsRepositoryBase
    {
        public PersistentRepository()
        {
        }

        public PersistentRepository(IContainer container)
        {
            container?.Add(this);
        }
    }
}
