using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using AutoGRAPHShell.UI;
using DevExpress.XtraBars;
using Xunit;

namespace Tests.Shell
{
    /// <summary>The main window's bars (menu, tool bar, the modules' bars) and the menu items' shortcuts, on the main window as Main builds it.</summary>
    public partial class MainWindowViewJobsTests
    {
        /// <summary>The main menu has the first row of the top dock to itself, the tool bar and the modules' bars lie in the next,
        /// side by side, and the dock is as high as its rows: no bar lies over the menu's captions. Each bar tells the row it lies in (the next one:
        /// the scheme stores it, and a main window made anew shows its tool bar there).</summary>
        [Fact]
        public void MainWindowsBarsLieInRowsOfTheirOwn()
        {
            MainForm window = MainWindow();
            var menu = Field<Bar>(window, "mainBar").GetBarControl();
            var bars = Field<BarManager>(window, "barManager").Bars.Cast<Bar>()
                .Where(b => b.Visible && b.DockStyle == BarDockStyle.Top && b.GetBarControl() != menu).Select(b => b.GetBarControl()).OrderBy(b => b.Left).ToList();
            menu.Parent.PerformLayout();

            Assert.True(bars.Count > 1); // the tool bar and the bars of the scheme's modules
            Assert.All(bars, b => Assert.Equal(menu.Bottom, b.Top));
            Assert.All(Field<BarManager>(window, "barManager").Bars.Cast<Bar>().Where(b => bars.Contains(b.GetBarControl())), b => Assert.Equal(1, b.DockRow));
            Assert.All(bars.Skip(1), b => Assert.True(b.Left >= bars[bars.IndexOf(b) - 1].Right));
            Assert.Equal(menu.Height + bars.Max(b => b.Height), menu.Parent.Height);
        }

        /// <summary>Ctrl+S pressed (X key events) while the main window has the focus saves the scheme: the new scheme asks its name.</summary>
        [Fact]
        public void CtrlSInTheMainWindowSavesTheScheme()
        {
            MainForm window = MainWindow();
            window.Activate();
            window.Focus();
            bool asked = false;
            var seen = Answering(() =>
            {
                Press(window, 0xffe3, 's'); // Control_L, s
                for (var until = DateTime.Now.AddSeconds(5); !asked && DateTime.Now < until;)
                    Application.DoEvents();
            }, form => { asked = true; form.Close(); });

            Assert.Equal(new[] { "SchemeRenameForm" }, seen);
        }

        /// <summary>A click (X button events) on the main menu bar reaches the bar, once the window, disabled by its Load
        /// (DisablePanels), is enabled again (EnablePanels) while an application loop shows it, as Main's Application.Run.</summary>
        [Fact]
        public void ClicksReachTheMainWindowsBarsAfterItsLoad()
        {
            MainForm window = MainWindow();
            Control menu = Field<Bar>(window, "mainBar").GetBarControl();
            bool reached = false, clicked = false;
            menu.MouseDown += (s, e) => reached = true;
            typeof(MainForm).GetMethod("DisablePanels", Any).Invoke(window, null);
            var loop = new ApplicationContext(window);
            var until = DateTime.Now.AddSeconds(5);
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                if (!clicked)
                {
                    typeof(MainForm).GetMethod("EnablePanels", Any).Invoke(window, null);
                    PressButton(menu, menu.Width - 3, menu.Height / 2); // right of the captions
                    clicked = true;
                }
                else if (reached || DateTime.Now > until)
                    loop.ExitThread();
            };
            var sync = System.Threading.SynchronizationContext.Current;
            timer.Start();
            Application.Run(loop);
            timer.Stop();
            System.Threading.SynchronizationContext.SetSynchronizationContext(sync); // Application.Run takes its own away

            Assert.True(reached);
        }

        /// <summary>The main menu's captions show no tooltip: Mono's ToolStrip shows the item's tooltip (GetToolTip) under the pointer
        /// half a second after it entered the item, so over the first item of the drop-down just opened, which then took no click.</summary>
        [Fact]
        public void MainMenusCaptionsShowNoTooltipOverTheirDropDowns()
        {
            MainForm window = MainWindow();
            var captions = ((ToolStrip)Field<Bar>(window, "mainBar").GetBarControl()).Items.OfType<ToolStripDropDownItem>().ToList();
            var tooltip = typeof(ToolStripItem).GetMethod("GetToolTip", Any);

            Assert.NotEmpty(captions);
            Assert.All(captions, c => Assert.Equal("", tooltip.Invoke(c, null) ?? ""));
        }

        [StructLayout(LayoutKind.Sequential, Size = 192)]
        struct XKeyEvent
        {
            public int type;
            public IntPtr serial;
            public int send_event;
            public IntPtr display, window, root, subwindow, time;
            public int x, y, x_root, y_root;
            public uint state, keycode;
            public int same_screen;
        }

        [DllImport("libX11")] static extern IntPtr XOpenDisplay(IntPtr name);
        [DllImport("libX11")] static extern int XCloseDisplay(IntPtr display);
        [DllImport("libX11")] static extern byte XKeysymToKeycode(IntPtr display, IntPtr keysym);
        [DllImport("libX11")] static extern int XSendEvent(IntPtr display, IntPtr window, bool propagate, IntPtr mask, ref XKeyEvent e);

        /// <summary>Sends the control the X events of a left button pressed and let go at the point (an XButtonEvent's fields lie as the key event's, the button in keycode).</summary>
        static void PressButton(Control control, int x, int y)
        {
            IntPtr display = XOpenDisplay(IntPtr.Zero);
            var e = new XKeyEvent { window = control.Handle, x = x, y = y, keycode = 1, same_screen = 1 };
            foreach (int type in new[] { 4, 5 }) // ButtonPress, ButtonRelease (Button1Mask while down)
            {
                e.type = type;
                e.state = type == 5 ? 0x100u : 0u;
                XSendEvent(display, control.Handle, false, IntPtr.Zero, ref e);
            }
            XCloseDisplay(display);
        }

        /// <summary>Sends the window the keys' X events as the keyboard does: each pressed in turn (the first, Control, held for the next), then let go.</summary>
        static void Press(Control window, params int[] keysyms)
        {
            IntPtr display = XOpenDisplay(IntPtr.Zero);
            var e = new XKeyEvent { window = window.Handle, same_screen = 1 };
            foreach (int type in new[] { 2, 3 }) // KeyPress, KeyRelease
                foreach (int keysym in type == 2 ? keysyms : Enumerable.Reverse(keysyms))
                {
                    e.type = type;
                    e.keycode = XKeysymToKeycode(display, (IntPtr)keysym);
                    e.state = keysyms.Length > 1 && (type == 2 && keysym != keysyms[0] || type == 3 && keysym == keysyms[0]) ? 4u : 0u; // ControlMask while Control is down
                    XSendEvent(display, window.Handle, false, (IntPtr)(type == 2 ? 1 : 2), ref e);
                }
            XCloseDisplay(display);
        }
    }
}
