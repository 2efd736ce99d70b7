using System;
using System.IO;
using System.Windows.Forms;
using JallaDex.UI;
using Xunit;
using static Tests.Hosting.ModuleJobsHostingTests;

namespace Tests.Maps
{
    /// <summary>The map conversions as the map panel of the loaded module opens them.</summary>
    public class MapConversionTests
    {
        /// <summary>A field of Mono's own file dialog (declared by its base classes).</summary>
        static T Inherited<T>(object owner, string name)
        {
            for (Type type = owner.GetType(); type != null; type = type.BaseType)
                if (type.GetField(name, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic) is System.Reflection.FieldInfo field)
                    return (T)field.GetValue(owner);
            return default(T);
        }

        /// <summary>
        /// The converter window the panel's convert item opens turns a black/white street list into the base file named in
        /// its save dialog (answered as a user does), and says so in its log.
        /// </summary>
        [Fact]
        public void BlackWhiteConversionWritesTheBaseNamedInTheSaveDialog()
        {
            Tests.Shell.ElementsWindowJobsTests.InScheme((window, settings) =>
            {
                var maps = Tests.Shell.ElementsWindowJobsTests.LoadedWith(settings, "MapModule");
                object panel = Assert.Single(((AGInterfaces.UI.IAutoGRAPHShell)maps.ShellProvider).GetMyPanels());
                string folder = Path.Combine(Path.GetTempPath(), "map-convert-" + Guid.NewGuid().ToString("N"));
                Directory.CreateDirectory(folder);
                string input = Path.Combine(folder, "streets.bwm"), output = Path.Combine(folder, "streets-base.bwm");
                File.WriteAllText(input, "Kazan;Lenina;5\nKazan;Pushkina;10\n");
                var item = Field<DevExpress.XtraBars.BarCheckItem>(panel, "geoFenceCheckItem");
                item.PerformClick();
                var form = Field<ConvertVectorMapForm>(panel, "convertMapForm");
                try
                {
                    var tabs = Field<DevExpress.XtraTab.XtraTabControl>(form, "tabControl");
                    tabs.SelectedTabPage = Field<DevExpress.XtraTab.XtraTabPage>(form, "tabBlackWhite");
                    Field<DevExpress.XtraEditors.ButtonEdit>(form, "beBlackWhiteFile").Text = input;
                    var dialog = Field<SaveFileDialog>(form, "saveBlackWhiteDialog");
                    int ticks = 0;
                    using (var answer = new Timer { Interval = 100 })
                    {
                        answer.Tick += (s, e) =>
                        {
                            var shown = Inherited<Form>(dialog, "form");
                            if (shown != null && shown.Visible)
                            {
                                answer.Stop();
                                Inherited<ComboBox>(dialog, "fileNameComboBox").Text = output;
                                Inherited<Button>(dialog, "openSaveButton").PerformClick();
                            }
                            else if (++ticks > 100)
                                answer.Stop();
                        };
                        answer.Start();
                        Field<DevExpress.XtraEditors.SimpleButton>(form, "btnConvertBlackWhite").PerformClick();
                    }
                    var log = Field<DevExpress.XtraEditors.ListBoxControl>(form, "lbLogBlackWhite");
                    Assert.True(Pump(() => log.Items.Count > 0));
                    Assert.Equal(form.statusConverAB1, log.Items[0]);
                    Assert.Contains("Pushkina", File.ReadAllText(output));
                }
                finally
                {
                    item.PerformClick(); // the item closes the window again
                    Directory.Delete(folder, true);
                }
                Assert.Null(Field<ConvertVectorMapForm>(panel, "convertMapForm"));
            });
        }
    }
}
