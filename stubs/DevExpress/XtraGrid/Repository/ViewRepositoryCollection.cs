// Stand-in for DevExpress (ViewRepositoryCollection): the views a grid control holds.
using System.Collections.ObjectModel;
using DevExpress.XtraGrid.Views.Base;

namespace DevExpress.XtraGrid.Repository
{
    public class ViewRepositoryCollection : Collection<BaseView>
    {
    }
}
