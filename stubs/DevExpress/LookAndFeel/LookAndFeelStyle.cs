// Stand-in for DevExpress.LookAndFeel.LookAndFeelStyle (a plain replacement over Windows Forms).
namespace DevExpress.LookAndFeel
{
    public enum LookAndFeelStyle
    {
        Flat,
        UltraFlat,
        Skin
    }
}
