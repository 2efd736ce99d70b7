using AutoGRAPHShell.Classes;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraBars.Docking2010.Views;
using DevExpress.XtraBars.Navigation;
using DevExpress.XtraEditors;
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

/// <summary>
/// Helper extenders for docking panels and tool strips.
/// </summary>
internal static class DockPanelExtensions {
    /// <summary>
    /// Applies the right-to-left direction to the tool strips held
    /// in the component container of the control.
    /// </summary>
    /// <param name="container">
    /// The control whose tool strips are affected.
    /// </param>
    /// <param name="rightToLeft">
    /// Determines the flow direction of inline text and the horizontal
    /// origin of controls.
    /// </param>
    internal static void SetRightToLeftOnToolStrips(this ContainerControl container, RightToLeft rightToLeft) {
        var componentsField = container
            .GetType()
            .GetFields(System.Reflection.BindingFlags.Instance
              | System.Reflection.BindingFlags.NonPublic)
            .FirstOrDefault(field => field.FieldType == typeof(System.ComponentModel.IContainer));
        if (componentsField == null) { return; }
        if (!(componentsField.GetValue(container) is System.ComponentModel.Container components)) { return; }
        var opposite = rightToLeft == RightToLeft.No ? RightToLeft.Yes : RightToLeft.No;
        foreach (System.ComponentModel.Component component in components.Components) {
            if (component is ToolStrip toolStrip) {
                toolStrip.RightToLeft = opposite;
                toolStrip.RightToLeft = rightToLeft;
            }
        }
    }

    /// <summary>
    /// Applies the right-to-left direction to the controls of the panel or,
    /// for a container panel, to each of its child panels.
    /// </summary>
    /// <param name="panel">
    /// The panel being affected.
    /// </param>
    /// <param name="rightToLeft">
    /// Determines the flow direction of inline text and the horizontal
    /// origin of controls.
    /// </param>
    internal static void SetRightToLeftRecursive(this DockPanel panel, RightToLeft rightToLeft) {
        if (panel.Count == 0) {
            foreach (Control child in panel.Controls) {
                foreach (Control grandChild in child.Controls) {
                    grandChild.RightToLeft = rightToLeft;
                }
            }
        } else {
            for (var index = 0; index < panel.Count; index++) {
                SetRightToLeftRecursive(panel[index], rightToLeft);
            }
        }
    }

    /// <summary>
    /// Reverses the order of the child panels of tabbed or vertically
    /// floating containers, descending into all child panels.
    /// </summary>
    /// <param name="panel">
    /// The panel whose child panels are reordered.
    /// </param>
    internal static void ReverseDockPanelOrder(this DockPanel panel) {
        if (panel.Count == 0) { return; }
        if (panel.FloatVertical || panel.Tabbed) {
            panel.SuspendLayout();
            var first = 0;
            var last = panel.Count - 1;
            while (first < last) {
                panel[first].Index = last--;
                panel[last].Index = first++;
            }
            panel.ResumeLayout();
        }
        for (var index = 0; index < panel.Count; index = index + 1) {
            ReverseDockPanelOrder(panel[index]);
        }
    }

    /// <summary>
    /// Finds a location on the screen for a floating panel that does not
    /// overlap other floating windows.
    /// </summary>
    /// <param name="panel">
    /// The panel to be floated.
    /// </param>
    internal static Point GetFloatingPanelLocation(this DockPanel panel) {
        var bounds = AppStartup.MainWindow.dockManager.GetScreenDockingBounds();
        bounds.Intersect(Screen.GetWorkingArea(AppStartup.MainWindow));
        var width = panel.FloatSize.Width;
        var height = panel.FloatSize.Height;
        var top = bounds.Top;
        var maxTop = bounds.Bottom - height;
        while (top < maxTop) {
            var nextTop = maxTop;
            var left = bounds.Left;
            var maxLeft = bounds.Right - width;
            while (left < maxLeft) {
                var candidate = new Rectangle(left, top, width, height);
                var overlaps = false;
                foreach (DockPanel other in AppStartup.MainWindow.dockManager.RootPanels) {
                    if (other == panel || other.Dock != DockingStyle.Float) { continue; }
                    if (AppStartup.MainWindow.tabbedView.Documents.Any(document => document.Control == other.FloatForm)) { continue; }
                    var otherBounds = other.FloatForm.Bounds;
                    if (candidate.IntersectsWith(otherBounds)) {
                        left = otherBounds.Right;
                        if (nextTop > otherBounds.Bottom) { nextTop = otherBounds.Bottom; }
                        overlaps = true;
                        break;
                    }
                }
                if (overlaps == false) { return candidate.Location; }
            }
            top = nextTop;
        }
        return bounds.Location;
    }
}
