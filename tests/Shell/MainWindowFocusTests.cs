using System;
using System.Linq;
using System.Windows.Forms;
using AutoGRAPHShell.UI;
using AutoGRAPHShell.UI.Modules.OnlineDeviceProvider;
using AutoGRAPHShell.UI.SchemeUserRightsManager;
using DevExpress.XtraBars;
using Xunit;
using UIGlobalSettings = AutoGRAPHShell.UI.Classes.GlobalSettings;

namespace Tests.Shell
{
    /// <summary>Where the keys (X key events) go after a dialog or a drop-down closed, and in a dialog's text boxes.</summary>
    public partial class MainWindowViewJobsTests
    {
        /// <summary>Ctrl+S reaches the main window again after a dialog it opened closed, after the desktop look-up's list dropped
        /// down and closed in the Desktops menu, and, with the focus left in a window shown no more, after a click on its empty area.</summary>
        [Fact]
        public void CtrlSReachesTheMainWindowAfterADialogOrADropDownClosed()
        {
            MainForm window = MainWindow();
            var save = Field<BarItem>(window, "saveDesktopItem");
            int clicks = 0; // Ctrl+S taken as the save item's shortcut (the save not done: a scheme other tests changed may not save)
            ShortcutItemClickEventHandler taken = (s, e) => { clicks += e.Item == save ? 1 : 0; e.Cancel = true; };
            var manager = Field<BarManager>(window, "barManager");
            manager.ShortcutItemClick += taken;
            Func<bool> ctrlS = () =>
            {
                clicks = 0;
                ((UIGlobalSettings)State("AppSettings")).CurrentScheme.WasModified = true; // a changed scheme: its save item enabled
                typeof(MainForm).GetMethod("UpdateSaveState", Any).Invoke(window, null);
                Press(window, 0xffe3, 's'); // Control_L, s
                for (var until = DateTime.Now.AddSeconds(5); clicks == 0 && DateTime.Now < until;)
                    Application.DoEvents();
                Unchanged();
                return clicks == 1;
            };

            var classic = typeof(CustomMainForm).GetProperty("ClassicDesktopIsOn", Any);
            object wasClassic = classic.GetValue(window);
            classic.SetValue(window, false); // the Desktops menu offers its look-up without the classic desktop
            try
            {
                ClickAnswering("configureDeviceItem", form => form.Close()); // a dialog shown over the window
                Assert.True(ctrlS());
                ClickAnswering("configureDeviceItem", form => { form.Owner = null; form.Close(); }); // as one shown over none (message boxes)
                Assert.True(ctrlS());
                Click("syncItem"); // the rights window, shown over the window, not waited on
                Application.OpenForms.OfType<SchemeUserRightsManagerForm>().Single().Close();
                Assert.True(ctrlS());

                InDesktopList(window, list =>
                {
                    list.ShowPopup();
                    Application.DoEvents();
                    list.ClosePopup();
                });
                Assert.True(ctrlS());

                using (var other = new Form())
                {
                    var box = new TextBox();
                    other.Controls.Add(box);
                    other.Show();
                    box.Focus();
                    other.Hide();
                    PressButton(window.Controls.OfType<MdiClient>().Single(), 10, 10); // the window's empty area
                    for (var until = DateTime.Now.AddSeconds(5); !window.ContainsFocus && DateTime.Now < until;)
                        Application.DoEvents();
                }
                Assert.True(ctrlS());
            }
            finally
            {
                manager.ShortcutItemClick -= taken;
                classic.SetValue(window, wasClassic);
                typeof(MainForm).GetMethod("UpdateSaveState", Any).Invoke(window, null);
            }
        }

        /// <summary>The online device provider's sign-in window, shown over the main window: Tab (X key events) from the user
        /// name it puts the focus in reaches the password's box, and what is typed then is the password.</summary>
        [Fact]
        public void TabThenTypingFillsThePasswordOfTheSignInWindow()
        {
            MainForm window = MainWindow();
            using (var login = new OnlineDeviceProviderLogin())
            using (var timer = new Timer { Interval = 300 })
            {
                login.txLOGIN.Text = "operator";
                int ticks = 0;
                timer.Tick += (s, e) =>
                {
                    if (ticks++ == 0)
                        foreach (int key in new[] { 0xff09, 'p', 'w', '1' }) // Tab, p, w, 1
                            Press(login, key);
                    else if (login.txPASS.Text == "pw1" || ticks > 20)
                        login.DialogResult = DialogResult.Cancel;
                };
                timer.Start();
                login.ShowDialog(window);

                Assert.Equal("pw1", login.txPASS.Text);
            }
        }
    }
}
