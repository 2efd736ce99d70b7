// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
namespace DevExpress.XtraEditors
{
    /// <summary>The slider with zoom buttons; here the plain slider of TrackBarControl.</summary>
    public class ZoomTrackBarControl : TrackBarControl
    {
    }
}
