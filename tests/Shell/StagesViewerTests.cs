using System;
using System.Linq;
using System.Windows.Forms;
using AGInterfaces;
using AutoGRAPHShell.Modules.StagesViewer;
using AutoGRAPHShell.UI.Modules.StagesViewer;
using DevExpress.XtraGrid;
using Xunit;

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
