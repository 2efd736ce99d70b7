using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AGInterfaces.Classes;
using AutoGRAPHShell;
using AutoGRAPHShell.UI;
using DevExpress.XtraEditors.Controls;
using DryIoc;
using DevExpress.XtraEditors.Repository;
using Xunit;
using GlobalSettings = AutoGRAPHShell.UI.Classes.GlobalSettings;

namespace Tests.Shell
{
    /// <summary>The main window's setup windows (roles and rights, elements), opened with a scheme as the main window opens them.</summary>
    public class MainWindowJobsTests
    {
        private static readonly Type AppStateType = typeof(MainForm).Assembly.GetType("AppState", true);

        private static object SetState(string name, object value)
        {
            const BindingFlags flags = BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;
            FieldInfo field = AppStateType.GetField(name, flags);
            PropertyInfo property = field == null ? AppStateType.GetProperty(name, flags) : null;
            object previous = field != null ? field.GetValue(null) : property.GetValue(null);
            if (field != null) field.SetValue(null, value); else property.SetValue(null, value);
            return previous;
        }

        private static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
        }

        private static void WithScheme(Action run)
        {
            object previous = SetState("AppSettings", new GlobalSettings { CurrentScheme = new AGScheme("Test scheme", Guid.NewGuid()) });
            try { run(); }
            finally { SetState("AppSettings", previous); }
        }

        [Fact]
        public void RightsWindowOffersItsThreeLevelsAsSecurityLevels()
        {
            WithScheme(() =>
            {
                using (var form = new AdministrativeForm { OptionsStore = new AdministrativeFormStore() })
                {
                    form.Show();
                    Application.DoEvents();

                    var levels = Field<RepositoryItemImageComboBox>(form, "levelEditor").Items.Cast<ImageComboBoxItem>().Select(i => i.Value);
                    Assert.Equal(new object[] { SecurityLevel.Hidden, SecurityLevel.ReadOnly, SecurityLevel.ReadWrite }, levels);
                }
            });
        }

        [Fact]
        public void ElementsWindowOpensAndFinishesItsLoad()
        {
            // the services and view settings the shell registers at the start
            var container = new DryIoc.Container();
            container.Register<IObjectExporterFactoryUI, AutoGRAPHShell.UI.Exporters.ObjectExporterFactoryUI>(DryIoc.Reuse.Singleton);
            var previousContainer = AutoGRAPHShell.Classes.GlobalSettings.Container;
            AutoGRAPHShell.Classes.GlobalSettings.Container = container;
            object previousView = SetState("OptionsViewSettings", new OptionsFormViewSettings());
            try
            {
                WithScheme(() =>
                {
                    using (var form = new ElementsForm { OptionsStore = new ElementsFormStore() })
                    {
                        form.Show();
                        Application.DoEvents();

                        Assert.IsType<AutoGRAPHShell.UI.Exporters.ObjectExporterFactoryUI>(Field<IObjectExporterFactoryUI>(form, "ExporterFactory"));
                    }
                });
            }
            finally
            {
                AutoGRAPHShell.Classes.GlobalSettings.Container = previousContainer;
                SetState("OptionsViewSettings", previousView);
            }
        }

        [Fact]
        public void PartialExportWindowListsTheSchemesDevicesWithoutAMainImageSelector()
        {
            var settings = new GlobalSettings { CurrentScheme = new AGScheme("Test scheme", Guid.NewGuid()) };
            var group = new AutoGRAPHShell.ElementNode("Fleet") { GUID = Guid.NewGuid(), Type = AGInterfaces.GroupNodeType.Group };
            var van = new AutoGRAPHShell.ElementNode("Van") { GUID = Guid.NewGuid(), Type = AGInterfaces.GroupNodeType.Element, Parent = group };
            settings.Devices.Set(new[] { group, van });
            object previous = SetState("AppSettings", settings);
            try
            {
                using (var form = new AutoGRAPHShell.UI.PartialExportScheme.PartialExportSchemeForm())
                {
                    form.Show();
                    Application.DoEvents();

                    var devices = Field<AutoGRAPHShell.UI.PartialExportScheme.ElementsTreeList>(form, "tlElements");
                    Assert.Equal(2, devices.DataSource.Count);
                    Assert.Equal(1, devices.CheckedItemsCount); // the van: every element starts chosen
                }
            }
            finally
            {
                SetState("AppSettings", previous);
            }
        }

        [Fact]
        public void TranslatorWindowIsMadeWithTheIconsItsListNames()
        {
            WithScheme(() =>
            {
                // the window as the main window's translator item makes it: its icon list takes the names its designer gives
                using (var form = new TranslatorForm())
                    Assert.Equal(21, Field<ImageList>(form, "iconList").Images.Keys.Count);
            });
        }
    }
}
