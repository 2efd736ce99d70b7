using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AutoGRAPHShell;
using AutoGRAPHShell.UI.StartForm;
using DevExpress.XtraEditors;
using Xunit;

namespace Tests.Start
{
    /// <summary>
    /// The program starts as its Main has it (the configuration check, the container and its services, the settings, the
    /// main window, the storage, the splash and full-screen windows, the scheme controller, Application.Run): the main
    /// window shows the start form, where a new scheme is made.
    /// </summary>
    public class StartupTests
    {
        internal static T Field<T>(object owner, string name)
        {
            for (Type type = owner.GetType(); type != null; type = type.BaseType)
            {
                FieldInfo field = type.GetField(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                if (field != null)
                    return (T)field.GetValue(owner);
            }
            throw new MissingFieldException(owner.GetType().Name, name);
        }

        internal static IEnumerable<Control> Descendants(Control control)
        {
            foreach (Control child in control.Controls)
            {
                yield return child;
                foreach (Control grandChild in Descendants(child))
                    yield return grandChild;
            }
        }

        internal static AGScheme CurrentScheme => ((AutoGRAPHShell.UI.Classes.GlobalSettings)ProgramRun.State("AppSettings")).CurrentScheme;

        /// <summary>In the program's run, once the start form has made its new scheme: what the start showed.</summary>
        internal static bool NoteStart(Form mainWindow)
        {
            ProgramRun.Note("mainWindowShown", mainWindow.Visible);
            ProgramRun.Note("scheme", CurrentScheme.Caption);
            return true;
        }

        [Fact]
        public void StartShowsTheMainWindowWithTheStartFormWhereANewSchemeIsMade()
        {
            // the run of SchemeJobsTests: its first steps make a new scheme on the start form the start shows
            var seen = SchemeJobsTests.Seen.Value;

            Assert.Equal(true, seen["mainWindowShown"]);
            Assert.Equal("Startup scheme", seen["scheme"]);
        }
    }
}
