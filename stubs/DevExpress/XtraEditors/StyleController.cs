// Stand-in for DevExpress.XtraEditors.StyleController (a plain replacement over Windows Forms): a component that
// editors share their look through.
using System.ComponentModel;
using DevExpress.LookAndFeel;

namespace DevExpress.XtraEditors
{
    public class StyleController : Component, IStyleController, ISupportInitialize
    {
        public StyleController()
        {
        }

        public StyleController(IContainer container) : this()
        {
            container?.Add(this);
        }

        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();

        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }
}
