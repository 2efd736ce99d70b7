// Stand-in for DevExpress XtraCharts (XYDiagramPaneCollection): added panes of a 2D diagram.
using System;

namespace DevExpress.XtraCharts
{
    public class XYDiagramPaneCollection : System.Collections.Generic.List<XYDiagramPane>
    {
        public XYDiagramPane GetPaneByName(string name)
        {
            return Find(p => p.Name == name);
        }

        /// <summary>Removes the pane when it is one of the added panes.</summary>
        public bool Remove(XYDiagramPaneBase pane)
        {
            var added = pane as XYDiagramPane;
            return added != null && base.Remove(added);
        }

        /// <summary>Inserts at the index, kept inside the collection bounds.</summary>
        public new void Insert(int index, XYDiagramPane pane)
        {
            base.Insert(Math.Max(0, Math.Min(Count, index)), pane);
        }
    }
}
