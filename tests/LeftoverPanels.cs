using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit.Sdk;

[assembly: Tests.HideLeftoverPanels]

namespace Tests
{
    /// <summary>
    /// After each test, the module panels it left floating (the shared main window's dock manager keeps them) are hidden: in
    /// the program they paint while the scheme's settings are set, in later tests they would paint without them.
    /// </summary>
    [AttributeUsage(AttributeTargets.Assembly)]
    public class HideLeftoverPanelsAttribute : BeforeAfterTestAttribute
    {
        public override void After(MethodInfo methodUnderTest)
        {
            foreach (var form in Application.OpenForms.Cast<Form>().Where(f => !f.InvokeRequired && f.Visible
                && f.Controls.OfType<DevExpress.XtraBars.Docking.DockPanel>().Any()).ToList())
                form.Hide();
        }
    }
}
