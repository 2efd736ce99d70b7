using System;
using System.Drawing;
using System.Linq;
using AutoGRAPHShell;
using Xunit;
using BaseConstructor = AutoGRAPHShell.Classes.GlobalSettingsConstructor;

namespace Tests.Shell
{
    /// <summary>The shell's graphs viewer in an opened scheme: its panel docks in the main window and draws what the shell holds.</summary>
    public class GraphsViewerTests
    {
        [Fact]
        public void GraphsViewerPanelDocksInTheMainWindowAndDrawsWhenTheSourcesChange()
        {
            var window = Tests.Hosting.ModuleHostingTests.MainWindow();
            BaseConstructor.GetInstance<BaseConstructor>();
            var info = BaseConstructor.availableModules.Single(m => m.Type == typeof(AutoGRAPHShell.UI.Modules.GraphsViewer.GraphsViewer));
            var settings = new AutoGRAPHShell.UI.Classes.GlobalSettings();
            Tests.Hosting.ModuleHostingTests.LoadScheme(settings, new SchemeOpeningResult
            {
                SchemeStore = new SchemeStore { Modules = new[] { new CustomStoreModule { ClassName = info.TypeFullName, ModuleName = "Graphs", ModuleGuid = Guid.NewGuid() } } },
            });
            var graphs = settings.installedModules.Single(m => m.Name == "Graphs");
            var panel = Assert.Single(((AGInterfaces.UI.IAutoGRAPHShell)graphs.ShellProvider).GetMyPanels());
            Assert.IsType<AutoGRAPHShell.UI.Modules.GraphsViewer.GraphsViewerPanel>(panel);
            Assert.Same(window, Assert.IsAssignableFrom<DevExpress.XtraBars.Docking.DockPanel>(panel.Parent.Parent).DockManager.Form);

            // the sources changed: the viewer draws its page (black, with the grid lines in silver)
            ((AGInterfaces.IViewer)graphs.Module).InvalidSources(graphs.ShellProvider, AGInterfaces.SourceChangeType.SelectionChanged, Guid.Empty);
            using (var shown = new Bitmap(panel.Width, panel.Height))
            {
                panel.DrawToBitmap(shown, new Rectangle(0, 0, panel.Width, panel.Height));
                Assert.Equal(Color.Black.ToArgb(), shown.GetPixel(panel.Width / 2, panel.Height / 3).ToArgb());
                Assert.Equal(Color.Silver.ToArgb(), shown.GetPixel(panel.Width / 2, panel.Height - 16).ToArgb());
            }
        }
    }
}
