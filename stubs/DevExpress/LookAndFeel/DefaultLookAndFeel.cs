// Stand-in for DevExpress.LookAndFeel.DefaultLookAndFeel (a plain replacement over Windows Forms): a component on
// a form through which the program sets the look all controls take (UserLookAndFeel.Default).
using System.ComponentModel;

namespace DevExpress.LookAndFeel
{
    public class DefaultLookAndFeel : Component
    {
        public DefaultLookAndFeel()
        {
        }

        public DefaultLookAndFeel(IContainer container) : this()
        {
            container?.Add(this);
        }

        public UserLookAndFeel LookAndFeel => UserLookAndFeel.Default;
    }
}
