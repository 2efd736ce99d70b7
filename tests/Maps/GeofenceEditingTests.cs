using System.Reflection;
using JallaDex;
using Tests.Hosting;
using Xunit;

namespace Tests.Maps
{
    // Editing geofences on the map panel of the maps module as the shell loads it.
    public class GeofenceEditingTests
    {
        /// <summary>
        /// The geofence editor's pages start the map layer's editors: the objects page draws a new geofence (the layer
        /// takes the points a click places), the lines page selects and edits the drawn ones.
        /// </summary>
        [Fact]
        public void EditorsPagesStartDrawingAndSelectingOnTheMapLayer()
        {
            var added = ModuleHostingTests.OpenSchemeWith(ModuleJobsHostingTests.ModuleClass("JallaDex.UI"), null);
            object map = added.Module.GetType().GetMethod("GetMapControl", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(added.Module, new object[] { added.ShellProvider });
            object layer = ModuleJobsHostingTests.Field<object>(ModuleJobsHostingTests.Field<object>(map, "mapViewer"), "chpView");

            ModuleJobsHostingTests.Invoke(layer, "SetEditMode", ChpEditMode.Chp);
            object drawing = ModuleJobsHostingTests.Field<object>(layer, "Engine");
            Assert.Equal("ShapeEditMode", drawing?.GetType().Name);
            Assert.True((bool)layer.GetType().GetMethod("IsDrawing", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(layer, null));

            ModuleJobsHostingTests.Invoke(layer, "SetEditMode", ChpEditMode.Line);
            object editing = ModuleJobsHostingTests.Field<object>(layer, "Engine");
            Assert.Equal("KmlFeatureEditor", editing?.GetType().Name);
            Assert.Equal(ChpEditMode.Select, ModuleJobsHostingTests.Field<ChpEditMode>(editing, "editMode"));
        }
    }
}
