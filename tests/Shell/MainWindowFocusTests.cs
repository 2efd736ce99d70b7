using System;
using System.Windows.Forms;
using AutoGRAPHShell.UI;
using AutoGRAPHShell.UI.Modules.OnlineDeviceProvider;
using DevExpress.XtraBars;
using Xunit;

namespace Tests.Shell
{
    /// <summary>Where the keys (X key events) go after a dialog or a drop-down closed, and in a dialog's text boxes.</summary>
    public partial class MainWindowViewJobsTests
    {
        /// <summary>Ctrl+S reaches the main window again after a dialog it opened closed, after the desktop look-up's list dropped
        /// down and closed in the Desktops menu, and, with the focus left in a window shown no more, after a click on its menu bar.</summary>
        [Fact]
        public void CtrlSReachesTheMainWindowAfterADialogOrADropDownClosed()
        {
            MainForm window = MainWindow();
            var save = Field<BarItem>(window, "saveDesktopItem");
            int clicks = 0;
            save.ItemClick += (s, e) => clicks++;
            Func<bool> ctrlS = () =>
            {
                clicks = 0;
                Answering(() =>
                {
                    Press(window, 0xffe3, 's'); // Control_L, s
                    for (var until = DateTime.Now.AddSeconds(5); clicks == 0 && DateTime.Now < until;)
                        Application.DoEvents();
                }, form => form.Close()); // the new scheme's name asked
                return clicks == 1;
            };

            ClickAnswering("configureDeviceItem", form => form.Close());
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
                Control menu = Field<Bar>(window, "mainBar").GetBarControl();
                PressButton(menu, menu.Width - 3, menu.Height / 2);
                for (var until = DateTime.Now.AddSeconds(5); !window.ContainsFocus && DateTime.Now < until;)
                    Application.DoEvents();
            }
            Assert.True(ctrlS());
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
