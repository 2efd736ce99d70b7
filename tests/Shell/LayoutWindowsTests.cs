using System;
using System.Linq;
using System.Windows.Forms;
using AutoGRAPHShell.UI.Modules.DeviceCommandSender.Controls;
using Xunit;
using static Tests.Hosting.ModuleJobsHostingTests;
using static Tests.Shell.ElementsWindowJobsTests;

namespace Tests.Shell
{
    /// <summary>Windows whose fields and buttons lay over each other or outside the window: each lies apart, where a click reaches it.</summary>
    public class LayoutWindowsTests
    {
        /// <summary>Each control is shown, inside the area's client rectangle, and no two overlap.</summary>
        static void Apart(Control area, params Control[] controls)
        {
            foreach (var control in controls)
            {
                Assert.True(control.Visible, control.Name);
                Assert.True(area.ClientRectangle.Contains(area.RectangleToClient(control.RectangleToScreen(control.ClientRectangle))), control.Name + " " + control.Bounds);
                foreach (var other in controls.Where(c => c != control))
                    Assert.False(control.Bounds.IntersectsWith(other.Bounds), control.Name + " over " + other.Name);
            }
        }

        /// <summary>The data loader's server window: the items of its connection group stand in the group (the designer's places
        /// are the group's), so the host box lies below the type box, not over it.</summary>
        [Fact]
        public void LoadersServerWindowShowsItsBoxesApart()
        {
            using (var form = new RennoNo.UI.Module.Form.SetupServerForm())
            {
                form.Show();
                Apart(Field<Control>(form, "layout"), new[] { "tbx_Name", "lke_ServerType", "tbx_NetHost", "spe_UdpPort", "chk_IsActive", "btn_Ok", "btn_Cancel" }
                    .Select(name => Field<Control>(form, name)).ToArray());
            }
        }

        /// <summary>Layouts Mono scales to their form's font keep their scale: the elements window's items reach its layout's
        /// bottom on its first and its later opens (which set its items' widths again), its type box right of its whole caption;
        /// the data loader's account window shows its password box right of its whole caption.</summary>
        [Fact]
        public void LayoutsKeepTheirScaleAndWholeCaptions()
        {
            InScheme((window, settings) =>
            {
                for (int open = 0; open < 2; open++)
                    InElementsWindow(window, Guid.Empty, form =>
                    {
                        var layout = Field<DevExpress.XtraLayout.LayoutControl>(form, "mainLayout");
                        Assert.InRange(layout.MinSize.Height, layout.ClientSize.Height - 2, layout.ClientSize.Height);
                        Assert.InRange(Field<Control>(form, "moduleLookUp").Left - Field<Control>(form, "optionsTree").Left, TextRenderer.MeasureText("Type:", layout.Font).Width, int.MaxValue);
                    });
            });
            using (var form = (Form)Activator.CreateInstance(typeof(RennoNo.UI.Module.Form.SetupUserForm))) // the parameterless constructor, kept for the translators
            {
                form.Show();
                int caption = TextRenderer.MeasureText("Password:", form.Font).Width;
                Assert.InRange(Field<Control>(form, "txbPassword").Left - Field<Control>(form, "cbxShowPassword").Left, caption, int.MaxValue); // the box below has no caption
            }
        }

        /// <summary>The elements window enlarged (as to its stored 1278×760) fills its layout's height as its width: its trees and its
        /// sheet reach the bottom (no blank strip below them), its name box and its buttons keep their heights.</summary>
        [Fact]
        public void EnlargedElementsWindowFillsItsHeight()
        {
            InScheme((window, settings) => InElementsWindow(window, Guid.Empty, form =>
            {
                var layout = Field<DevExpress.XtraLayout.LayoutControl>(form, "mainLayout");
                var kept = new[] { "pathEdit", "closeButton" };
                var heights = kept.Select(name => Field<Control>(form, name).Height).ToList();
                var size = form.Size;
                form.Size = new System.Drawing.Size(1278, 760);
                try
                {
                    Assert.Equal(layout.ClientSize.Height, Field<Control>(form, "detailsGroup").Bottom);
                    Assert.Equal(layout.ClientSize.Height, Field<Control>(form, "optionsTree").Bottom);
                    Assert.InRange(Field<Control>(form, "closeButton").Bottom, layout.ClientSize.Height - 4, layout.ClientSize.Height);
                    Assert.True(Field<Control>(form, "elementTree").Bottom < Field<Control>(form, "closeButton").Top);
                    Assert.Equal(heights, kept.Select(name => Field<Control>(form, name).Height));
                }
                finally
                {
                    form.Size = size; // the size the window stores at OK, which the next opens take
                }
            }));
        }

        /// <summary>The user toolbar's sheet in the options window, a button created: its layout, taller than the sheet, shows its
        /// vertical scroll bar and no horizontal one (the items narrowed beside it), so the action's Test button is reached by scrolling.</summary>
        [Fact]
        public void UserToolbarSheetScrollsToItsTestButton()
        {
            Hosting.ModuleHostingTests.MainWindow();
            var added = Hosting.ModuleHostingTests.OpenSchemeWith(ModuleClass("AutoGRAPHUserPanel.UI"), new AutoGRAPHUserPanel.ModIndSettings());
            object previous = State("AppSettings", added.Settings);
            try
            {
                using (OptionsWindowOn(added, out AutoGRAPHUserPanel.UI.Form.UserPanelSettingsForm editor, show: true))
                {
                    var create = (DevExpress.XtraBars.BarSubItem)Field<DevExpress.XtraBars.Bar>(editor, "barMain").ItemLinks.Cast<DevExpress.XtraBars.BarItemLink>().Single().Item;
                    create.ItemLinks.Cast<DevExpress.XtraBars.BarItemLink>().Single(l => l.Item.Caption == editor.str_AddButtonCaption).Item.PerformClick();
                    var layout = Field<DevExpress.XtraLayout.LayoutControl>(editor, "layoutControlMain");
                    var test = Field<Control>(Field<Control>(editor, "actionSettingsForm"), "simpleButtonTest");
                    Assert.True(layout.VerticalScroll.Visible && !layout.HorizontalScroll.Visible, layout.ClientSize + " " + layout.DisplayRectangle);
                    Assert.InRange(layout.RectangleToClient(test.RectangleToScreen(test.ClientRectangle)).Bottom - layout.AutoScrollPosition.Y, 1, layout.DisplayRectangle.Height);
                }
            }
            finally
            {
                State("AppSettings", previous);
            }
        }

        /// <summary>The device-data handler's sheet (its designer) shows its parameter tree's two columns in the designer's proportion,
        /// fitted to the tree's width (DevExpress's AutoWidth): a point just left of their shared edge is in the first column, one
        /// just right of it in the second (the first was squeezed to 20 px beside the second's designed 80).</summary>
        [Fact]
        public void DesignersTreeFitsItsColumnsToItsWidthInProportion()
        {
            InScheme((window, settings) =>
            {
                var added = LoadedWith(settings, "DeviceDataHandler");
                var van = new AutoGRAPHShell.ElementNode("Van") { GUID = Guid.NewGuid(), Type = AGInterfaces.GroupNodeType.Element, Parent = settings.Devices.Nodes.Single() };
                Assert.True(((AGInterfaces.IAutoGRAPHShell)added.ShellProvider).SetElementNodes(AGInterfaces.ElementType.Device, new[] { van }));
                EditSheetAndOK(window, added, van.GUID, sheet =>
                {
                    var tree = Field<DevExpress.XtraTreeList.TreeList>(sheet, "paramTree");
                    var first = Field<DevExpress.XtraTreeList.Columns.TreeListColumn>(sheet, "editColumn");
                    var second = Field<DevExpress.XtraTreeList.Columns.TreeListColumn>(sheet, "descriptionColumn");
                    int edge = (tree.ClientSize.Width - tree.Controls.OfType<ScrollBar>().Where(b => b.Visible).Sum(b => b.Width)) * first.Width / (first.Width + second.Width);
                    Assert.Same(first, tree.CalcHitInfo(new System.Drawing.Point(edge - 3, tree.RowHeight / 2)).Column);
                    Assert.Same(second, tree.CalcHitInfo(new System.Drawing.Point(edge + 3, tree.RowHeight / 2)).Column);
                });
            });
        }

        /// <summary>The notifications' options page shows one page of its tabbed group at a time, above the list.</summary>
        [Fact]
        public void NotificationsOptionsPageShowsOneTabAboveTheList()
        {
            using (var form = new Form { ClientSize = new System.Drawing.Size(606, 632), AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F), AutoScaleMode = AutoScaleMode.Font }) // scaled to its font as the program's windows are
            {
                var sheet = new AutoGRAPHMonitor.UI.ModIndSheet { Dock = DockStyle.Fill };
                form.Controls.Add(sheet);
                form.Show();
                var layout = Field<Control>(sheet, "layoutControl1");
                Apart(layout, Field<Control>(sheet, "txtDescr"), Field<Control>(sheet, "txtCom"), Field<Control>(sheet, "lv_lu"));
                Assert.False(Field<Control>(sheet, "txtPrescribed").Visible);
                Field<DevExpress.XtraLayout.TabbedControlGroup>(sheet, "tcg").SelectedTabPageIndex = 1;
                Apart(layout, Field<Control>(sheet, "txtPrescribed"), Field<Control>(sheet, "lv_lu"));
                Assert.False(Field<Control>(sheet, "txtDescr").Visible);
            }
        }

        /// <summary>The chat panel's Send, File and History buttons lie apart in their strip as soon as the panel is made.</summary>
        [Fact]
        public void ChatPanelsButtonsLieApart()
        {
            Hosting.ModuleHostingTests.MainWindow();
            var added = Hosting.ModuleHostingTests.OpenSchemeWith(ModuleClass("VeldaRel.UI"), null);
            var panel = Assert.Single(((AGInterfaces.UI.IAutoGRAPHShell)added.ShellProvider).GetMyPanels());
            Apart(Field<Control>(panel, "panelButtons"), Field<Control>(panel, "simpleButtonSend"), Field<Control>(panel, "simpleButtonFile"), Field<Control>(panel, "simpleButtonHistory"));
        }

        /// <summary>The command sender's device sheet keeps its commands' list and add/remove/up/down buttons inside their panel,
        /// and its command editor's fields and button inside the visible part of its layout (taller than the sheet, its editor and
        /// the space below give up height).</summary>
        [Fact]
        public void CommandSendersSheetKeepsItsButtonsInItsPanel()
        {
            InScheme((window, settings) =>
            {
                var added = LoadedWith(settings, "DeviceCommandSender");
                var van = new AutoGRAPHShell.ElementNode("Van") { GUID = Guid.NewGuid(), Type = AGInterfaces.GroupNodeType.Element, Parent = settings.Devices.Nodes.Single() };
                Assert.True(((AGInterfaces.IAutoGRAPHShell)added.ShellProvider).SetElementNodes(AGInterfaces.ElementType.Device, new[] { van }));
                EditSheetAndOK(window, added, van.GUID, sheet =>
                {
                    Apart(Field<DevExpress.XtraEditors.SplitContainerControl>(Assert.IsType<CommandsSettingsForm>(sheet), "splitContainerControl1").Panel1,
                        new[] { "_treeCommands", "_btnAdd", "_btnRemove", "_btnUp", "_btnDown" }.Select(name => Field<Control>(sheet, name)).ToArray());
                    var editor = Field<Control>(sheet, "_cmdRender");
                    Apart(Field<Control>(editor, "layoutControl1"), new[] { "EdCaption", "EdDescription", "ChkBeginGroup", "CommandsEditorControl" }.Select(name => Field<Control>(editor, name)).ToArray());
                    Apart(Field<Control>(editor, "layoutControl1"), Field<Control>(Field<Control>(editor, "CommandsEditorControl"), "actionButton"));
                });
            });
        }
    }
}
