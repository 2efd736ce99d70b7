// Stand-in for DevExpress.LookAndFeel.ISupportLookAndFeel (a plain replacement over Windows Forms): a control that
// has its own look.
namespace DevExpress.LookAndFeel
{
    public interface ISupportLookAndFeel
    {
        UserLookAndFeel LookAndFeel { get; }
        bool IgnoreChildren { get; }
    }
}
