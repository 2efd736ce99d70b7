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

        /// <summary>The data loader's account window, which Mono scales to its font: its layout items are scaled with their
        /// controls, so laying it out again (as the elements window does when it sets its items' widths) leaves every control
        /// where it was, the Cancel button shows its whole text, and the password box stands right of its whole caption.</summary>
        [Fact]
        public void AccountWindowsLayoutKeepsItsScaleAndWholeCaptions()
        {
            using (var form = (Form)Activator.CreateInstance(typeof(RennoNo.UI.Module.Form.SetupUserForm))) // the parameterless constructor, kept for the translators
            {
                form.Show();
                var layout = Field<DevExpress.XtraLayout.LayoutControl>(form, "lcMain");
                var controls = new[] { "leSelectServer", "cmbUserName", "txbPassword", "btnApply", "btnOk", "btnCancel" }.Select(name => Field<Control>(form, name)).ToArray();
                var shown = controls.Select(c => c.Bounds).ToArray();
                var password = layout.GetItemByControl(controls[2]);
                password.Width = password.Width;
                Assert.Equal(shown, controls.Select(c => c.Bounds).ToArray());
                int caption = TextRenderer.MeasureText(password.Text, layout.Font).Width;
                Assert.InRange(controls[5].Width - controls[5].Padding.Horizontal, TextRenderer.MeasureText(controls[5].Text, controls[5].Font).Width, int.MaxValue);
                Assert.InRange(controls[2].Left - Field<Control>(form, "cbxShowPassword").Left, caption, int.MaxValue); // the box below has no caption
            }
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

        /// <summary>The command sender's device sheet keeps its commands' list and add/remove/up/down buttons inside their panel.</summary>
        [Fact]
        public void CommandSendersSheetKeepsItsButtonsInItsPanel()
        {
            InScheme((window, settings) =>
            {
                var added = LoadedWith(settings, "DeviceCommandSender");
                var van = new AutoGRAPHShell.ElementNode("Van") { GUID = Guid.NewGuid(), Type = AGInterfaces.GroupNodeType.Element, Parent = settings.Devices.Nodes.Single() };
                Assert.True(((AGInterfaces.IAutoGRAPHShell)added.ShellProvider).SetElementNodes(AGInterfaces.ElementType.Device, new[] { van }));
                EditSheetAndOK(window, added, van.GUID, sheet => Apart(Field<DevExpress.XtraEditors.SplitContainerControl>(Assert.IsType<CommandsSettingsForm>(sheet), "splitContainerControl1").Panel1,
                    new[] { "_treeCommands", "_btnAdd", "_btnRemove", "_btnUp", "_btnDown" }.Select(name => Field<Control>(sheet, name)).ToArray()));
            });
        }
    }
}
