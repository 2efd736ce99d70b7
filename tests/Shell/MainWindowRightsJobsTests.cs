using System.Linq;
using System.Windows.Forms;
using AutoGRAPHShell.UI;
using Xunit;

namespace Tests.Shell
{
    public partial class MainWindowViewJobsTests
    {
        /// <summary>The rights window on a new scheme (no module with sheets yet, so no role), not signed in, opens and closes.</summary>
        [Fact]
        public void RightsWindowOpensAndClosesOnANewScheme()
        {
            MainWindow();
            var seen = ClickAnswering("administrativeItem", form => { form.Close(); form.Dispose(); });

            Assert.Equal(new[] { "AdministrativeForm" }, seen);
        }

        /// <summary>The rights window's Export bar shows its items side by side (those that don't fit behind its overflow button),
        /// none over another.</summary>
        [Fact]
        public void RightsWindowsExportBarShowsItsItemsSideBySide()
        {
            MainWindow();
            System.Drawing.Rectangle[] shown = null;
            ClickAnswering("administrativeItem", form =>
            {
                var bar = (ToolStrip)Field<DevExpress.XtraBars.Bar>(form, "statusBar").GetBarControl();
                shown = bar.Items.Cast<ToolStripItem>().Where(i => i.Placement == ToolStripItemPlacement.Main).Select(i => i.Bounds).ToArray();
                form.Close();
                form.Dispose();
            });

            Assert.True(shown.Length > 1);
            Assert.All(Enumerable.Range(1, shown.Length - 1), i => Assert.True(shown[i].Left >= shown[i - 1].Right));
        }
    }
}
