/*
 * Grid control whose default view is created by the name "CustomView" rather than as the standard
 * grid view.
 */
namespace AutoGRAPHShell.UI.Modules.TechControl.CustomGridControl
{
	using AGInterfaces;
	using DevExpress.Utils;
	using DevExpress.XtraGrid;
	using DevExpress.XtraGrid.Registrator;
	using System.ComponentModel;
	using System.Windows.Forms;

	[ToolboxItem(true)]
	public class CustomGridControl : GridControl
    {
		protected override DevExpress.XtraGrid.Views.Base.BaseView CreateDefaultView()
        {
            return this.CreateView("CustomView");
        }

		/// <summary>
		/// Keeps the built-in views and adds the custom registrator, so the name passed to
		/// CreateView can be resolved.
		/// </summary>
		protected override void RegisterAvailableViewsCore(InfoCollection collection)
        {
            base.RegisterAvailableViewsCore(collection);

            collection.Add(new CustomGridViewRegistrator());
        }
    }
}
