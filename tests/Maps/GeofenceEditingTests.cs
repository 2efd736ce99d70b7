using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraTab;
using JallaDex;
using Tests.Hosting;
using Tests.Shell;
using Xunit;

namespace Tests.Maps
{
    // Editing geofences on the map panel of the maps module as the shell loads it.
    public class GeofenceEditingTests
    {
        /// <summary>
        /// The map's edit button (the geofence selector linked) opens the geofence editor; its pages start the map layer's
        /// editors: on the objects page clicks draw a new geofence, kept in the scheme when Enter ends it and drawn in the editor's
        /// line and fill colours; the lines page
        /// selects and edits the drawn ones.
        /// </summary>
        [Fact]
        public void GeofenceDrawnInTheEditorOpenedFromTheMapIsKeptInTheScheme()
        {
            ElementsWindowJobsTests.InScheme((window, settings) =>
            {
                var maps = ElementsWindowJobsTests.LoadedWith(settings, "MapModule", "GeoFenceSelector");
                maps.LinkedModules = new[] { settings.installedModules.Single(m => m.Module is AutoGRAPHShell.UI.Modules.ElementSelector.GeoFenceSelector) };
                var panel = ((AGInterfaces.UI.IAutoGRAPHShell)maps.ShellProvider).GetMyPanels().Single();
                maps.Module.FireChanges(maps.ShellProvider, AGInterfaces.SettingsType.Commands, AGInterfaces.ElementType.GeoFence, null, System.Guid.Empty);
                object layer = ModuleJobsHostingTests.Field<object>(ModuleJobsHostingTests.Field<object>(panel, "mapViewer"), "chpView");
                var edit = ModuleJobsHostingTests.Field<DevExpress.XtraBars.BarCheckItem>(panel, "resetCheckItem");
                edit.Checked = true;
                ModuleJobsHostingTests.Invoke(panel, "OnResetClick", null, new DevExpress.XtraBars.ItemClickEventArgs(edit, null));
                var editor = Application.OpenForms.OfType<JallaDex.UI.EditChpForm>().Single();
                try
                {
                    var pages = ModuleJobsHostingTests.Field<XtraTabControl>(editor, "tabControl");
                    pages.SelectedTabPage = ModuleJobsHostingTests.Field<XtraTabPage>(editor, "tabPageChp");
                    Assert.Equal("ShapeEditMode", ModuleJobsHostingTests.Field<object>(layer, "Engine")?.GetType().Name);
                    Assert.True((bool)layer.GetType().GetMethod("IsDrawing", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(layer, null));
                    // a polygon: three clicks on the map, Enter ends it; it is kept among the scheme's geofences
                    ModuleJobsHostingTests.Invoke(layer, "SetNewMode", ParamNewMode.Polygone, true);
                    object view = ModuleJobsHostingTests.Field<object>(ModuleJobsHostingTests.Field<object>(panel, "mapViewer"), "MapViewport");
                    foreach (var (x, y) in new[] { (20, 20), (100, 20), (60, 100) })
                    {
                        var click = new MouseEventArgs(MouseButtons.Left, 1, x, y, 0);
                        ModuleJobsHostingTests.Invoke(layer, "OnMouseDown", click, view);
                        ModuleJobsHostingTests.Invoke(layer, "OnMouseUp", click, view);
                    }
                    ModuleJobsHostingTests.Invoke(editor, "EditChpForm_KeyDown", editor, new KeyEventArgs(Keys.Return));
                    var drawn = Assert.Single(ModuleJobsHostingTests.Field<KML.KMLFile>(layer, "kmlFile").Items);
                    Assert.True(settings.GeoFences.ElementGuids.ContainsKey(drawn.ID)); // beside the root group
                    foreach (object shape in (System.Array)ModuleJobsHostingTests.Field<object>(layer, "Features2")) // drawn in the editor's line and fill colours
                        Assert.Equal(new[] { ModuleJobsHostingTests.Field<DevExpress.XtraEditors.ColorEdit>(editor, "colorChpStroke").Color.ToArgb(), ModuleJobsHostingTests.Field<DevExpress.XtraEditors.ColorEdit>(editor, "colorChpFill").Color.ToArgb() & 0xFFFFFF },
                            new[] { ModuleJobsHostingTests.Field<System.Drawing.Color>(shape, "LineColor").ToArgb(), ModuleJobsHostingTests.Field<System.Drawing.Color>(shape, "FillColor").ToArgb() & 0xFFFFFF });

                    pages.SelectedTabPage = ModuleJobsHostingTests.Field<XtraTabPage>(editor, "tabPageLine");
                    object editing = ModuleJobsHostingTests.Field<object>(layer, "Engine");
                    Assert.Equal("KmlFeatureEditor", editing?.GetType().Name);
                    Assert.Equal(ChpEditMode.Select, ModuleJobsHostingTests.Field<ChpEditMode>(editing, "editMode"));
                }
                finally
                {
                    editor.Close();
                }
            });
        }

        /// <summary>
        /// The geofence menu's check (its state enables it once a polygon is drawn) lists what is wrong with the drawn
        /// geofence in the check window: a polygon whose sides cross has a self-intersection.
        /// </summary>
        [Fact]
        public void CheckOfACrossedPolygonListsItsIntersectionInTheCheckWindow()
        {
            ElementsWindowJobsTests.InScheme((window, settings) =>
            {
                var maps = ElementsWindowJobsTests.LoadedWith(settings, "MapModule", "GeoFenceSelector");
                maps.LinkedModules = new[] { settings.installedModules.Single(m => m.Module is AutoGRAPHShell.UI.Modules.ElementSelector.GeoFenceSelector) };
                var panel = ((AGInterfaces.UI.IAutoGRAPHShell)maps.ShellProvider).GetMyPanels().Single();
                maps.Module.FireChanges(maps.ShellProvider, AGInterfaces.SettingsType.Commands, AGInterfaces.ElementType.GeoFence, null, System.Guid.Empty);
                object viewer = ModuleJobsHostingTests.Field<object>(panel, "mapViewer");
                object layer = ModuleJobsHostingTests.Field<object>(viewer, "chpView");
                var edit = ModuleJobsHostingTests.Field<DevExpress.XtraBars.BarCheckItem>(panel, "resetCheckItem");
                edit.Checked = true;
                ModuleJobsHostingTests.Invoke(panel, "OnResetClick", null, new DevExpress.XtraBars.ItemClickEventArgs(edit, null));
                var editor = Application.OpenForms.OfType<JallaDex.UI.EditChpForm>().Single();
                try
                {
                    ModuleJobsHostingTests.Field<XtraTabControl>(editor, "tabControl").SelectedTabPage = ModuleJobsHostingTests.Field<XtraTabPage>(editor, "tabPageChp");
                    ModuleJobsHostingTests.Invoke(layer, "SetNewMode", ParamNewMode.Polygone, true);
                    object view = ModuleJobsHostingTests.Field<object>(viewer, "MapViewport");
                    foreach (var (x, y) in new[] { (20, 20), (100, 100), (100, 20), (20, 100) })
                    {
                        var click = new MouseEventArgs(MouseButtons.Left, 1, x, y, 0);
                        ModuleJobsHostingTests.Invoke(layer, "OnMouseDown", click, view);
                        ModuleJobsHostingTests.Invoke(layer, "OnMouseUp", click, view);
                    }
                    Assert.True(ModuleJobsHostingTests.Field<DevExpress.XtraBars.BarButtonItem>(viewer, "helpButton").Enabled);
                    // errors found (else the item tells a clean check in a message box, which would wait here)
                    Assert.NotNull(ModuleJobsHostingTests.Field<object>(layer.GetType().GetMethod("CheckSelected", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(layer, null), "Items"));
                    ModuleJobsHostingTests.Invoke(viewer, "HelpButtonClick", null, null);
                    var check = Application.OpenForms.Cast<Form>().Single(form => form.GetType().Name == "CheckGeoFenceForm");
                    var errors = ModuleJobsHostingTests.Field<DevExpress.XtraEditors.ListBoxControl>(check, "errorList").Items.Cast<object>().ToArray();
                    Assert.Equal("Intersection", ModuleJobsHostingTests.Field<object>(Assert.Single(errors), "ErrorFigure").ToString());
                    check.Close();
                }
                finally
                {
                    ModuleJobsHostingTests.Invoke(editor, "EditChpForm_KeyDown", editor, new KeyEventArgs(Keys.Escape)); // the drawing taken back: nothing to ask about
                    editor.Close();
                }
            });
        }
    }
}
