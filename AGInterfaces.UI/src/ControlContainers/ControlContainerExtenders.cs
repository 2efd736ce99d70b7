using System.Collections.Generic;
using System.Windows.Forms;

namespace AGInterfaces.UI.ControlContainers
{
    /// <summary>Finds the containers of a kind (e.g. an embedded device selector) inside a module's window.</summary>
    public static class ControlContainerExtenders
    {
        /// <summary>
        /// Adds every control of type T found in the window (the window itself included) to containers;
        /// numberOfWindow counts the windows searched. True when the window held one.
        /// </summary>
        public static bool GetModuleContainers<T>(this ModuleControl window, ref List<T> containers, ref int numberOfWindow) where T : Control
        {
            int before = containers.Count;
            Collect(window, containers);
            numberOfWindow++;
            return containers.Count > before;
        }

        private static void Collect<T>(Control control, List<T> containers) where T : Control
        {
            if (control is T found)
            {
                containers.Add(found);
                return;
            }
            foreach (Control child in control.Controls)
                Collect(child, containers);
        }
    }
}
