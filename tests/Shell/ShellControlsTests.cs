using System.Linq;
using AutoGRAPHShell.UI.Classes;
using AutoGRAPHShell.UI.Controls;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using Xunit;

namespace Tests.Shell
{
    public class ShellControlsTests
    {
        [Fact]
        public void DisabledNodeCannotTakeTheFocusWhileFocusIsDisabled()
        {
            using (var tree = new DisableRowTreeList { DisableFocus = true })
            {
                tree.Columns.Add();
                TreeListNode enabled = tree.AppendNode(new object[] { "enabled" }, null);
                TreeListNode disabled = tree.AppendNode(new object[] { "disabled" }, null);
                tree.CheckNodeEnabled += (s, e) => e.Enabled = e.Node != disabled;

                tree.FocusedNode = enabled;
                tree.FocusedNode = disabled;
                Assert.Same(enabled, tree.FocusedNode);

                tree.DisableFocus = false;
                tree.FocusedNode = disabled;
                Assert.Same(disabled, tree.FocusedNode);
            }
        }

        [Fact]
        public void FilterShowsNodesHoldingAnyWordOfThePatternAndTheirParents()
        {
            using (var tree = new TreeList())
            {
                tree.Columns.Add();
                TreeListNode fleet = tree.AppendNode(new object[] { "Fleet" }, null);
                TreeListNode truck = tree.AppendNode(new object[] { "Truck 12" }, fleet);
                TreeListNode car = tree.AppendNode(new object[] { "Car 7" }, fleet);
                TreeListNode bus = tree.AppendNode(new object[] { "Bus 3" }, null);
                var nodes = new[] { fleet, truck, car, bus };

                var filter = FilterNodeOperation.GetInstance("car TRUCK \"bus\"");
                foreach (var node in nodes)
                    filter.Execute(node);

                Assert.Equal(new[] { true, true, true, false }, nodes.Select(n => n.Visible));
                Assert.True(fleet.Expanded);

                filter = FilterNodeOperation.GetInstance("  ");
                bus.Visible = false;
                filter.Execute(bus);
                Assert.False(bus.Visible);
            }
        }
    }
}
