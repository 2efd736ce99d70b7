using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using AGInterfaces;
using AutoGRAPHShell.Modules.StagesViewer;
using AutoGRAPHShell.UI.Modules.StagesViewer;
using DevExpress.XtraGrid;
using DevExpress.XtraTab;
using Xunit;
using BaseConstructor = AutoGRAPHShell.Classes.GlobalSettingsConstructor;

namespace Tests.Shell
{
    public class StagesViewerTests
    {
        [Fact]
        public void ColoursSheetShowsTheModuleColoursAndWritesTheEditedOnesBack()
        {
            var settings = new ModComSettings();
            settings.colors[(int)ModComSettings.ColorType.Ascending] = 0x111111;
            settings.colors[(int)ModComSettings.ColorType.Line1] = 0x222222;
            settings.colors[(int)ModComSettings.ColorType.Line2] = 0x333333;
            settings.colors[(int)ModComSettings.ColorType.Line3] = 0x444444;

            using (var sheet = new StagesViewerModComOptSheet())
            using (var form = new Form())
            {
                sheet.GetSettings(null, settings, ElementType.Module, Guid.Empty);
                form.Controls.Add(sheet);
                form.Show();
                var grid = Descendants(sheet).OfType<GridControl>().Single();
                Assert.Same(sheet.colorItems, grid.DataSource);
                Assert.Equal(new[] { 0x111111, 0x222222, 0x333333, 0x444444 }, sheet.colorItems.Select(c => c.Color));

                sheet.colorItems[3].Color = 0x00FF00;
                var edited = new ModComSettings();
                sheet.SetSettings(null, edited, ElementType.Module, Guid.Empty);
                Assert.Equal(new[] { 0x111111, 0x222222, 0x333333, 0x00FF00 }, edited.colors);
            }
        }

        /// <summary>
        /// The module's stage tabs (its own settings) become the panel's pages when the sources change; the page shown gets its
        /// stages grid, handed the tab, which waits for a stage parameter picked (no stages yet: no trip is selected).
        /// </summary>
        [Fact]
        public void StagesViewerPanelDocksInTheMainWindowAndShowsItsTabsWhenTheSourcesChange()
        {
            var window = Tests.Hosting.ModuleHostingTests.MainWindow();
            BaseConstructor.GetInstance<BaseConstructor>();
            var info = BaseConstructor.availableModules.Single(m => m.Type == typeof(AutoGRAPHShell.UI.Modules.StagesViewer.StagesViewer));
            var tabs = new ModIndSettings { listParamTabStages = new List<ParamTabStages> { new ParamTabStages { stagesName = "engine", caption = "Engine" } } };
            var stages = Tests.Hosting.ModuleHostingTests.OpenSchemeWith(info, tabs);

            var panel = Assert.IsType<StagesViewerPanel>(Assert.Single(((AGInterfaces.UI.IAutoGRAPHShell)stages.ShellProvider).GetMyPanels()));
            Assert.Same(window, Assert.IsAssignableFrom<DevExpress.XtraBars.Docking.DockPanel>(panel.Parent).DockManager.Form);

            ((AGInterfaces.IViewer)stages.Module).InvalidSources((AGInterfaces.IAutoGRAPHShell)stages.ShellProvider, AGInterfaces.SourceChangeType.SelectionChanged, Guid.Empty);
            var pages = Tests.Hosting.ModuleJobsHostingTests.Field<XtraTabControl>(panel, "tabElementStages").TabPages;
            var page = Assert.Single(pages.Cast<XtraTabPage>());
            Assert.Equal("Engine", page.Text);
            var grid = Assert.Single(page.Controls.OfType<StagesViewerControl>());
            Assert.Null(Tests.Hosting.ModuleJobsHostingTests.Field<object>(grid, "stageData"));
        }

        private static System.Collections.Generic.IEnumerable<Control> Descendants(Control control)
        {
            foreach (Control child in control.Controls)
            {
                yield return child;
                foreach (Control grandChild in Descendants(child))
                    yield return grandChild;
            }
        }
    }
}
