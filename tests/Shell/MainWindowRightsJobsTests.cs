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
    }
}
