// Stand-in for DevExpress.Utils.ToolTipIconType: the icon a tooltip shows.
namespace DevExpress.Utils
{
    public enum ToolTipIconType
    {
        None,
        Application,
        Asterisk,
        Error,
        Exclamation,
        Hand,
        Information,
        Question,
        Warning,
        WindLogo
    }
}
