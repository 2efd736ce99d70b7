// Stand-in for DevExpress.XtraTab.Buttons.CustomHeaderButton: a button of a tab control's header, of a kind.
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraTab.Buttons
{
    public class CustomHeaderButton : EditorButton
    {
        public CustomHeaderButton()
        {
        }

        public CustomHeaderButton(ButtonPredefines kind) : base(kind)
        {
        }
    }
}
