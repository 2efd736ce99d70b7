using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using AutoGRAPHShell.UI;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking;
using Xunit;
using UIGlobalSettings = AutoGRAPHShell.UI.Classes.GlobalSettings;

namespace Tests.Shell
{
    public partial class MainWindowViewJobsTests
    {
        /// <summary>The panels of a scheme's device selector in a main window of their own (the scheme is saved here), as Main builds it.</summary>
        public class DockedAndFloatingPanels : IClassFixture<Cleanup>
        {
            /// <summary>The device selector's panel in the scheme open.</summary>
            static DockPanel SelectorPanel() => ((UIGlobalSettings)State("AppSettings")).installedModules.OfType<AutoGRAPHShell.InstalledModule>()
                .Where(m => m.Module is AutoGRAPHShell.UI.Modules.ElementSelector.DeviceSelector).Select(m => ((AGInterfaces.UI.IAutoGRAPHShell)m.ShellProvider).GetMyPanels()?[0].Parent?.Parent as DockPanel).FirstOrDefault();

            /// <summary>The scheme opened again (File > the scheme's item); the selector's panel once that is done.</summary>
            static DockPanel Reopened(MainForm window)
            {
                var scheme = ((UIGlobalSettings)State("AppSettings")).CurrentScheme;
                DockPanel before = SelectorPanel(), panel = before;
                Field<BarSubItem>(window, "helpMenuItem").ItemLinks.Select(l => l.Item).First(i => i.Tag == scheme).PerformClick();
                for (var until = DateTime.Now.AddSeconds(20); (panel == null || panel == before) && DateTime.Now < until; Application.DoEvents())
                    panel = SelectorPanel();
                Application.DoEvents();
                Unchanged();
                return panel;
            }

            /// <summary>The device selector's panel; a new scheme is first saved with a device selector among its modules and opened again.</summary>
            static DockPanel DeviceSelectorPanel(MainForm window) => SelectorPanel() ?? With(window, "DeviceSelector");

            /// <summary>The scheme saved with the module among its modules and opened again; the selector's panel once that is done.</summary>
            static DockPanel With(MainForm window, string module)
            {
                Save();
                var storage = (AutoGRAPHShell.SchemeStorage.ISchemeStorage)AppState.GetProperty("SchemeStorage", Any).GetValue(null);
                var scheme = ((UIGlobalSettings)State("AppSettings")).CurrentScheme;
                var stored = storage.Load(scheme.GUID);
                var info = AutoGRAPHShell.Classes.GlobalSettingsConstructor.availableModules.Single(m => m.Type.Name == module);
                stored.SchemeStore.Modules = stored.SchemeStore.Modules.Append(new AutoGRAPHShell.CustomStoreModule { ClassName = info.TypeFullName, ModuleName = info.ModuleName, ModuleGuid = Guid.NewGuid() }).ToArray();
                storage.Save(scheme.GUID, stored);
                return Reopened(window);
            }

            /// <summary>
            /// The device selector's panel docked left (where the shell docks it as a scheme made with one opens) lies inside the
            /// bars (the menu across the whole window), also after File > save and opening the scheme again.
            /// </summary>
            [Fact]
            public void PanelDockedLeftLiesInsideTheBars()
            {
                MainForm window = MainWindow();
                DockPanel panel = DeviceSelectorPanel(window);
                panel.Dock = DockingStyle.Left; // as the user's drag to the window's left side
                for (int i = 0; i < 2; i++)
                {
                    Control menuDock = Field<Bar>(window, "mainBar").GetBarControl().Parent;
                    window.PerformLayout();
                    Assert.Equal(DockingStyle.Left, panel.Dock);
                    Assert.Equal(new Rectangle(0, 0, window.ClientSize.Width, menuDock.Height), menuDock.Bounds);
                    Assert.True(panel.Top >= menuDock.Bottom);
                    Save();
                    panel = Reopened(window);
                }
            }

            /// <summary>A module's new floating panel is placed (the shell's GetFloatingPosition) below the bars, not over the menu.</summary>
            [Fact]
            public void NewFloatingPanelIsPlacedBelowTheBars()
            {
                MainForm window = MainWindow();
                DockPanel panel = DeviceSelectorPanel(window);
                Control menuDock = Field<Bar>(window, "mainBar").GetBarControl().Parent;
                var place = (Point)typeof(MainForm).Assembly.GetType("DockingExtensions").GetMethod("GetFloatingPosition", Any).Invoke(null, new object[] { panel });
                Assert.True(place.Y >= menuDock.RectangleToScreen(menuDock.ClientRectangle).Bottom);
            }

            /// <summary>The device selector's panel floated at a place stays floating there after File > save and opening the scheme again.</summary>
            [Fact]
            public void FloatingPanelStaysWhereItWas()
            {
                MainForm window = MainWindow();
                DockPanel panel = DeviceSelectorPanel(window);
                panel.Dock = DockingStyle.Float; // as the user's drag out of the window
                panel.FloatForm.Location = new Point(300, 400);
                Save();
                panel = Reopened(window);

                Assert.Equal(DockingStyle.Float, panel.Dock);
                Assert.Equal(new Point(300, 400), panel.FloatForm.Location);
                Assert.True(panel.FloatForm.Visible);
            }

            /// <summary>The map's panel too, in a main window of its own.</summary>
            public class WithTheMap : IClassFixture<Cleanup>
            {
                /// <summary>The map's content in the scheme open.</summary>
                static AGInterfaces.UI.ModuleControl Map() => ((UIGlobalSettings)State("AppSettings")).installedModules.OfType<AutoGRAPHShell.InstalledModule>()
                    .Where(m => m.Module.GetType().Name == "MapModule").Select(m => ((AGInterfaces.UI.IAutoGRAPHShell)m.ShellProvider).GetMyPanels()?[0]).FirstOrDefault();

                /// <summary>
                /// Full screen (the menu's full-screen item) shows the map whose Show is on (the constructor's panels tab) in a panel of
                /// its own with its content; leaving it gives the map back to its main-window panel and leaves no window of it.
                /// </summary>
                [Fact]
                public void FullScreenShowsTheMapMarkedToShowThere()
                {
                    MainForm window = MainWindow();
                    DeviceSelectorPanel(window);
                    With(window, "MapModule");
                    var map = Map();
                    Control panel = map.Parent.Parent;
                    map.ShowInFullScreen = true; // as the panels tab sets it
                    Click("snapToGridItem");
                    var shown = map.Parent.Parent as DockPanel;
                    Assert.Contains(shown, Field<DockManager>(State("FullScreenWindow"), "dockManager").Panels);
                    Assert.True(map.Visible);
                    Click("snapToGridItem");
                    map.ShowInFullScreen = false;
                    Assert.Same(panel, map.Parent.Parent);
                    Assert.True(map.Visible);
                    Assert.False(shown.FloatForm.Visible);
                }

                /// <summary>The device selector's content in the scheme open.</summary>
                static Control Selector() => ((UIGlobalSettings)State("AppSettings")).installedModules.OfType<AutoGRAPHShell.InstalledModule>()
                    .Where(m => m.Module is AutoGRAPHShell.UI.Modules.ElementSelector.DeviceSelector).Select(m => ((AGInterfaces.UI.IAutoGRAPHShell)m.ShellProvider).GetMyPanels()?[0]).FirstOrDefault();

                /// <summary>Desktops > classic desktop clicked (the scheme is opened again); the selector's content once that is done.</summary>
                static Control Toggled() => Opened(() => Click("autoSaveItem2"));

                /// <summary>The step done, that opens the scheme again; the selector's content once that is done.</summary>
                static Control Opened(Action step)
                {
                    Control before = Selector(), now = before;
                    step();
                    for (var until = DateTime.Now.AddSeconds(20); (now == null || now == before) && DateTime.Now < until; Application.DoEvents())
                        now = Selector();
                    Application.DoEvents();
                    Assert.Empty(Errors);
                    return now;
                }

                /// <summary>
                /// Desktops > classic desktop ticked shows the classic desktop filling the main window, the device selector in its groups
                /// list and the map in its map panel (beside the indicators put at the left, a splitter dragged as far as the mouse went, the
                /// selectors beside the groups list moved to the left);
                /// unticked, the selector is back in its docked panel, and File > save gives no error.
                /// </summary>
                [Fact]
                public void ClassicDesktopShowsTheModulesInItsPlaces()
                {
                    MainForm window = MainWindow();
                    DockPanel docked = DeviceSelectorPanel(window);
                    if (Map() == null)
                        With(window, "MapModule");
                    Save();

                    Control selector = Toggled();
                    var classic = Field<ClassicControl>(window, "ClassicControlHost");
                    Assert.Same(window, classic?.Parent);
                    Assert.Equal(DockStyle.Fill, classic.Dock);
                    Assert.Same(Field<Control>(classic, "groupsListContentPanel"), selector.Parent);
                    Assert.Same(Field<Control>(Field<Control>(classic, "MapControl"), "mPanel"), Map().Parent);
                    // the desktop's map part (the scheme stored no classic layout: its sizes 0) is as high as the map's panel needs
                    Assert.True(Field<Control>(classic, "layoutControl2").Height >= Field<Control>(classic, "mapTopPanel").MinimumSize.Height);
                    // the indicators shown at the left (the map bar's buttons): the map fills the room beside them, no scroll bar
                    var mapPart = Field<Control>(classic, "MapControl");
                    Field<BarItem>(mapPart, "showIndicatorsButton").PerformClick();
                    Field<BarItem>(mapPart, "leftCheckItem").PerformClick();
                    var mapLayout = Field<ScrollableControl>(mapPart, "mapLayoutControl");
                    Assert.Equal(new[] { mapLayout.ClientSize.Height, mapLayout.ClientSize.Height }, new[] { Map().Parent.Height, Field<Control>(mapPart, "leftIndicatorPanel").Height });
                    Assert.False(mapLayout.VerticalScroll.Visible);
                    Assert.InRange(Map().Parent.Left - Field<Control>(mapPart, "leftIndicatorPanel").Right, 0, 20); // no room left between them
                    // the splitter between the groups list and the selectors dragged 150 px: its edge ends where the mouse was let go
                    var groups = Field<Control>(classic, "groupListPanel");
                    int right = groups.Right;
                    foreach (var (name, x) in new[] { ("OnMouseDown", right + 3), ("OnMouseMove", right + 153), ("OnMouseUp", right + 153) })
                        typeof(Control).GetMethod(name, Any).Invoke(groups.Parent, new object[] { new MouseEventArgs(MouseButtons.Left, 1, x, groups.Height / 2, 0) });
                    Assert.InRange(groups.Right, right + 149, right + 151);
                    // the groups list moved to the left (its bar's button): the selectors take the room it left, beside it
                    Field<BarItem>(classic, "leftChangeBarButtonItem").PerformClick();
                    Func<string, Control> placed = name => Field<DevExpress.XtraLayout.LayoutControlItem>(classic, name).Control;
                    Assert.InRange(placed("timeSpanSelectorControlItem").Left - placed("leftPanelControlItem").Right, 0, 20);
                    Field<BarItem>(classic, "centrChangeBarButtonItem").PerformClick();
                    Save();
                    Assert.Empty(Errors);

                    // the groups list made wider than the hidden left panel beside it, saved and the scheme opened again (File > its item): the
                    // groups list and the map part come back where they were
                    Field<DevExpress.XtraLayout.LayoutControlItem>(classic, "compareControlItem").Width += 100;
                    Func<Rectangle[]> places = () => new[] { Field<Control>(classic, "groupListPanel").Bounds, Field<Control>(classic, "layoutControl2").Bounds };
                    var saved = places();
                    Save();
                    var scheme = ((UIGlobalSettings)State("AppSettings")).CurrentScheme;
                    Opened(() => Field<BarSubItem>(window, "helpMenuItem").ItemLinks.Select(l => l.Item).First(i => i.Tag == scheme).PerformClick());
                    classic = Field<ClassicControl>(window, "ClassicControlHost");
                    Assert.Equal(saved, places());

                    selector = Toggled();
                    Assert.Null(Field<ClassicControl>(window, "ClassicControlHost"));
                    Assert.Contains(selector.Parent.Parent as DockPanel, Field<DockManager>(window, "dockManager").Panels);
                    Assert.Equal(docked.Dock, ((DockPanel)selector.Parent.Parent).Dock);
                    Save();
                    Assert.Empty(Errors);
                }
            }
        }
    }
}
