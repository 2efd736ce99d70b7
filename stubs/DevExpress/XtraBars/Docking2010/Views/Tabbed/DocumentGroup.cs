// Stand-in for DevExpress document docking (DevExpress WinForms suite): documents of a form over Windows Forms.
using DevExpress.XtraBars.Docking2010.Base;
using DevExpress.XtraBars.Docking2010.Views;

namespace DevExpress.XtraBars.Docking2010.Views.Tabbed
{
    /// <summary>A group of tabs of the tabbed view.</summary>
    public class DocumentGroup
    {
        public BaseMutableList<BaseDocument> Items { get; } = new BaseMutableList<BaseDocument>();
    }
}
