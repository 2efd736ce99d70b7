using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AutoGRAPHShell.UI;

namespace Tests.Start
{
    /// <summary>
    /// Runs the program's own Main (030_AutoGRAPHShell/src/AppStartup.Main.cs) as its process would, in an application domain
    /// of its own: the shell's folder as its base, the configuration the program expects (with its data, user and log
    /// folders set to a temporary folder). A driver (a static method of this assembly, given the main window) is called
    /// from the program's message loop every 100 ms once the main window shows, until it returns true; then the windows are
    /// closed and Main returns. The driver leaves what it saw in the domain's data.
    /// </summary>
    internal static class ProgramRun
    {
        private const BindingFlags AnyStatic = BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;

        private static readonly Assembly Shell = typeof(MainForm).Assembly;

        /// <summary>Runs the program; with <paramref name="keptFolder"/> its data stay there for another run (the caller removes it).</summary>
        public static Dictionary<string, object> Run(Func<Form, bool> driver, int seconds = 60, string keptFolder = null)
        {
            string folder = keptFolder ?? Path.Combine(Path.GetTempPath(), "ag-run-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            string config = Path.Combine(folder, "AutoGRAPHShell.exe.config");
            File.WriteAllText(config, (string)Shell.GetType("AppState", true).GetField("DefaultAppConfig", AnyStatic).GetValue(null));
            File.WriteAllText(Path.Combine(folder, "user.config"),
                "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<appSettings>\n" +
                "  <add key=\"common-data-directory\" value=\"" + Path.Combine(folder, "common") + "\" />\n" +
                "  <add key=\"user-data-directory\" value=\"" + Path.Combine(folder, "user") + "\" />\n" +
                "  <add key=\"logs-directory\" value=\"" + Path.Combine(folder, "logs") + "\" />\n" +
                "</appSettings>\n");

            var setup = new AppDomainSetup { ApplicationBase = Path.GetDirectoryName(Shell.Location), ConfigurationFile = config };
            AppDomain domain = AppDomain.CreateDomain("AutoGRAPHShell run", null, setup);
            try
            {
                domain.SetData("driver.type", driver.Method.DeclaringType.AssemblyQualifiedName);
                domain.SetData("driver.method", driver.Method.Name);
                domain.SetData("driver.seconds", seconds);
                domain.DoCallBack(InstallDriver);
                domain.ExecuteAssembly(Shell.Location);
                var data = new Dictionary<string, object>();
                foreach (string key in (string[])domain.GetData("driver.keys") ?? new string[0])
                    data[key] = domain.GetData(key);
                data["folder"] = folder;
                return data;
            }
            finally
            {
                // the domain is left loaded: unloading domains that ran Windows Forms is not reliable under Mono
                if (keptFolder == null) try { Directory.Delete(folder, true); } catch (IOException) { } catch (UnauthorizedAccessException) { }
            }
        }

        /// <summary>In the run's domain: what the driver saw, handed back when Main returns.</summary>
        public static void Note(string key, object value)
        {
            var keys = (string[])AppDomain.CurrentDomain.GetData("driver.keys") ?? new string[0];
            if (!keys.Contains(key))
                AppDomain.CurrentDomain.SetData("driver.keys", keys.Concat(new[] { key }).ToArray());
            AppDomain.CurrentDomain.SetData(key, value);
        }

        /// <summary>In the run's domain: a state field of the program (AppState).</summary>
        public static object State(string name) => Shell.GetType("AppState", true).GetField(name, AnyStatic).GetValue(null);

        // In the run's domain, on the thread that goes on to run Main.
        private static void InstallDriver()
        {
            AppDomain domain = AppDomain.CurrentDomain;
            var driver = (Func<Form, bool>)Delegate.CreateDelegate(typeof(Func<Form, bool>),
                Type.GetType((string)domain.GetData("driver.type"), true).GetMethod((string)domain.GetData("driver.method"), AnyStatic));
            var limit = TimeSpan.FromSeconds((int)domain.GetData("driver.seconds"));
            var clock = Stopwatch.StartNew();
            bool busy = false, done = false;
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                var mainWindow = State("MainWindow") as Form;
                if (mainWindow == null || !mainWindow.IsHandleCreated || (!mainWindow.Visible && !done))
                    return;
                if (!done && clock.Elapsed > limit)
                {
                    Note("driver.error", "time out");
                    done = true;
                }
                if (!done)
                {
                    // the driver runs from the message loop, so that a dialog it opens runs its own loop while these ticks go on
                    if (!busy)
                    {
                        busy = true;
                        mainWindow.BeginInvoke(() =>
                        {
                            try
                            {
                                done = driver(mainWindow) || done;
                            }
                            catch (Exception ex)
                            {
                                Note("driver.error", ex.ToString());
                                done = true;
                            }
                            busy = false;
                        });
                    }
                    return;
                }
                // closing: message boxes and dialogs first, then the main window (until Main's message loop ends)
                foreach (Form form in Application.OpenForms.Cast<Form>().Concat(new[] { Form.ActiveForm }).Where(f => f != null && f != mainWindow).Distinct().ToList())
                {
                    if (form.GetType().Name == "MessageBoxForm")
                    {
                        form.DialogResult = DialogResult.No; // "save the scheme?" on closing: no
                        continue;
                    }
                    form.Hide(); // a hidden start form closes without asking whether to end the program
                    form.Close();
                }
                if (!busy)
                {
                    busy = true;
                    mainWindow.BeginInvoke(() => { mainWindow.Close(); busy = false; });
                }
            };
            timer.Start();
        }
    }
}
