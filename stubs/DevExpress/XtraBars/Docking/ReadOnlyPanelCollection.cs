// Stand-in for DevExpress docking (DevExpress WinForms suite): panels docked to the sides of a form over Windows Forms.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace DevExpress.XtraBars.Docking
{
    /// <summary>A snapshot of dock panels.</summary>
    public class ReadOnlyPanelCollection : IEnumerable<DockPanel>
    {
        private readonly List<DockPanel> panels;

        public ReadOnlyPanelCollection(IEnumerable<DockPanel> panels)
        {
            this.panels = panels.ToList();
        }

        public int Count => panels.Count;

        public DockPanel this[int index] => panels[index];

        public IEnumerator<DockPanel> GetEnumerator() => panels.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
