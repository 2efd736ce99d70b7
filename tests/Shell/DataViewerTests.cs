using System.Linq;
using System.Windows.Forms;
using AutoGRAPHShell.UI.Modules.DataViewer;
using DevExpress.XtraEditors;
using Xunit;

namespace Tests.Shell
{
    public class DataViewerTests
    {
        [Fact]
        public void SplitIntoFormTellsWhichFilesToCreateFromTheNamesAndChecks()
        {
            using (var form = new SplitIntoForm("period.bin", ""))
            {
                form.Show();
                var checks = form.Controls.Find("checkUseAlternating", true).OfType<CheckEdit>().Single();
                var name2 = form.Controls.Find("teFileName2", true).OfType<TextEdit>().Single();
                Assert.False(checks.Checked);

                checks.Checked = true;
                Assert.True(name2.Enabled);
                name2.Text = "alternating.bin";
                form.Close();

                Assert.Equal("period.bin", form.FileName1);
                Assert.True(form.CreateFile1);
                Assert.Equal("alternating.bin", form.FileName2);
                Assert.True(form.CreateFile2);
            }
        }

        [Fact]
        public void SplitIntoFormCreatesNoFileThatIsUncheckedOrUnnamed()
        {
            using (var form = new SplitIntoForm("period.bin", "alternating.bin"))
            {
                form.Show();
                form.Controls.Find("checkUsePeriod", true).OfType<CheckEdit>().Single().Checked = false;
                form.Controls.Find("teFileName2", true).OfType<TextEdit>().Single().Text = "  ";
                form.Close();

                Assert.False(form.CreateFile1);
                Assert.False(form.CreateFile2);
            }
        }
    }
}
