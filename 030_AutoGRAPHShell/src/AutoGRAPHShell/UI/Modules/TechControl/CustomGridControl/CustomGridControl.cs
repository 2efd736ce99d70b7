/*
 * Grid control that keeps the standard views, registers the custom registrator and creates its
 * default view by the name "CustomView". That name must equal the registrator's ViewName for
 * CreateView to find it.
 */
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Registrator;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using System.ComponentModel;

namespace AutoGRAPHShell.UI.Modules.TechControl.CustomGridControl
{
    [ToolboxItem(true)]
    public class CustomGridControl : GridControl
    {
        protected override BaseView CreateDefaultView()
        {
            return CreateView("CustomView");
        }

        protected override void RegisterAvailableViewsCore(InfoCollection collection)
        {
            base.RegisterAvailableViewsCore(collection);
            collection.Add(new CustomGridViewRegistrator());
        }
    }
}
