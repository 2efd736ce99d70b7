/*
 * Registrator that makes a grid create a CustomGridView for the name "CustomView", the same name
 * the view's ViewName returns.
 */
using AutoGRAPHShell.UI.Modules.TechControl.CustomGridControl;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Registrator;
using DevExpress.XtraGrid.Views.Base;

internal class CustomGridViewRegistrator : GridInfoRegistrator
{
    public override BaseView CreateView(GridControl grid)
    {
        return new CustomGridView(grid);
    }

    public override string ViewName => "CustomView";
}
