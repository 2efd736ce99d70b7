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
        /// editors: the objects page draws a new geofence (the layer takes the points clicks place), the lines page selects
        /// and edits the drawn ones.
        /// </summary>
        [Fact]
        public void EditorOpenedFromTheMapStartsDrawingAndSelectingOnItsPages()
        {
            ElementsWindowJobsTests.InScheme((window, settings) =>
            {
                var maps = ElementsWindowJobsTests.LoadedWith(settings, "MapModule", "GeoFenceSelector");
                maps.LinkedModules = new[] { settings.installedModules.Single(m => m.Module is AutoGRAPHShell.UI.Modules.ElementSelector.GeoFenceSelector) };
                var panel = ((AGInterfaces.UI.IAutoGRAPHShell)maps.ShellProvider).GetMyPanels().Single();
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
    }
}
