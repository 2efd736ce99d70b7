using System;
using System.Windows.Forms;
using AGInterfaces;
using AutoGRAPHShell.UI;
using AutoGRAPHShell.UI.Modules.PropertiesRegistry.Controls;
using DevExpress.XtraTreeList;
using Xunit;

namespace Tests.Shell
{
    public class PropertiesRegistryTests
    {
        [Fact]
        public void PresetSetsTheIntervalOfThePreviousMonth()
        {
            using (var form = new Form())
            {
                var selector = new DateTimeIntervalSelector { TimeZone = TimeZoneInfo.Utc };
                selector.AddPreset("any", new UserDefinedDateTimeIntervalPreset());
                selector.AddPreset("previous month", new PrevMonthDateTimeIntervalPreset());
                form.Controls.Add(selector);
                form.Show();
                int changes = 0;
                selector.IntervalChanged += delegate { changes++; };

                DateTime now = DateTime.UtcNow;
                selector.CurrentPresetIndex = 1;

                var monthStart = new DateTime(now.Year, now.Month, 1);
                Assert.Equal(monthStart.AddMonths(-1), selector.DateTimeFrom);
                Assert.Equal(monthStart.AddMilliseconds(-1), selector.DateTimeTo);
                Assert.Equal(1, selector.CurrentPresetIndex);
                Assert.Equal(1, changes);
            }
        }

        [Fact]
        public void EditedIntervalKeepsItsOrderAndMaximumLengthAndDropsThePreset()
        {
            using (var form = new Form())
            {
                var selector = new DateTimeIntervalSelector { TimeZone = TimeZoneInfo.Utc };
                selector.AddPreset("any", new UserDefinedDateTimeIntervalPreset());
                selector.AddPreset("previous day", new PrevDayDateTimeIntervalPreset());
                form.Controls.Add(selector);
                form.Show();
                selector.CurrentPresetIndex = 1;

                selector.DateTimeFrom = new DateTime(2030, 1, 10, 8, 0, 0);
                Assert.Equal(new DateTime(2030, 1, 10, 8, 0, 0), selector.DateTimeTo);
                Assert.Equal(0, selector.CurrentPresetIndex);

                selector.MaxIntervalLength = TimeSpan.FromDays(1);
                selector.DateTimeTo = new DateTime(2030, 1, 13, 8, 0, 0);
                Assert.Equal(new DateTime(2030, 1, 12, 8, 0, 0).AddMilliseconds(1), selector.DateTimeFrom);
            }
        }

        /// <summary>
        /// A directory of the registry's tree dropped (a move) onto its own subdirectory stays where it was: it does not become
        /// the child of its own child.
        /// </summary>
        [Fact]
        public void DirectoryDroppedOnItsOwnSubdirectoryStaysWhereItWas()
        {
            var outer = RegistryProperty.CreateDirectory("Outer");
            var inner = RegistryProperty.CreateDirectory("Inner", outer.ID);
            using (var form = new Form())
            using (var bars = new DevExpress.XtraBars.BarManager())
            {
                var tree = new TreeList { Dock = DockStyle.Fill, RootValue = Guid.Empty, DataSource = new System.ComponentModel.BindingList<RegistryProperty> { outer, inner } };
                form.Controls.Add(tree);
                TreeListCopyPasteHelper<RegistryProperty>.InitializeCopyPaste(AutoGRAPHShell.Classes.GlobalSettings.CommonFields, tree, bars);
                form.Show();
                tree.ExpandAll();
                tree.FocusedNode = tree.FindNodeByKeyID(outer.ID);
                var pointer = Cursor.Position;
                Cursor.Position = tree.PointToScreen(new System.Drawing.Point(10, tree.RowHeight * 3 / 2)); // on the second row: Inner
                try
                {
                    var drop = new DragEventArgs(new DataObject(tree.FocusedNode), 0, Cursor.Position.X, Cursor.Position.Y, DragDropEffects.Move, DragDropEffects.Move);
                    typeof(Control).GetMethod("OnDragDrop", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(tree, new object[] { drop });
                }
                finally
                {
                    Cursor.Position = pointer;
                }
                Assert.Equal(Guid.Empty, outer.ParentID);
                Assert.Equal(outer.ID, inner.ParentID);
            }
        }
    }
}
