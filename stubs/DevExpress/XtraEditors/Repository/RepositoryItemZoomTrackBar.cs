// Stand-in for DevExpress (RepositoryItemZoomTrackBar): the zoom slider's settings; here those of the plain slider.
namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemZoomTrackBar : RepositoryItemTrackBar
    {
    }
}
