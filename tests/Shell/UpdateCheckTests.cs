using System;
using System.IO;
using System.Reflection;
using AutoGRAPHShell.UI.Classes;
using AutoGRAPHShell.UI.Classes.AutoUpdater;
using Xunit;

namespace Tests.Shell
{
    /// <summary>The updater's check for a new version, as the main window starts it, and the paths its packages name.</summary>
    public class UpdateCheckTests
    {
        [Fact]
        public void CheckTakesTheSourceBesideTheProgramToUpdateApplicationCreate()
        {
            // UpdateUrlRelease.txt beside the program names a loopback source; the kind of source is chosen by hidden-string
            // prefixes, so Create takes none and the check ends NotAvailable (a missing location would end NoNewVersion).
            Tests.Hosting.ModuleHostingTests.GiveTheDomainAnEntryAssembly();
            Type checker = typeof(ShellProvider).Assembly.GetType("UpdateChecker", true);
            object updater = Activator.CreateInstance(checker, BindingFlags.Instance | BindingFlags.NonPublic, null, new object[] { new ShellProvider() }, null);
            object result = checker.GetMethod("CheckForUpdates", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(updater, null);
            Assert.Equal(2, Convert.ToInt32(result.GetType().GetField("Status", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(result))); // NotAvailable
        }

        [Fact]
        public void WithNoSourceBesideTheProgramTheManifestsComeFromTheUpdateServerOverHttps()
        {
            // the source files beside the program are set aside for the check, as in an installation that has none
            string[] beside = { "UpdateUrlRelease.txt", "UpdateUrlBeta.txt" };
            foreach (string file in beside)
                File.Move(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, file), Path.Combine(AppDomain.CurrentDomain.BaseDirectory, file + ".aside"));
            try
            {
                Assert.Equal("https://updates.example/soft/AGPro7.2/version.xml", UpdateSourceUrl.GetReleaseUrl());
                Assert.Equal("https://updates.example/soft/AGPro7.2Beta/version.xml", UpdateSourceUrl.GetBetaUrl());
            }
            finally
            {
                foreach (string file in beside)
                    File.Move(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, file + ".aside"), Path.Combine(AppDomain.CurrentDomain.BaseDirectory, file));
            }
        }

        [Fact]
        public void PackagePathsExpandADoubleBracedEnvironmentVariable()
        {
            MethodInfo expand = typeof(VersionApplicationPackage).GetMethod("ExpandPlaceholders", BindingFlags.Static | BindingFlags.NonPublic);
            Assert.Equal(Environment.GetEnvironmentVariable("PATH") + "/AutoGRAPH", expand.Invoke(null, new object[] { "{{PATH}}/AutoGRAPH", null }));
            // a variable that is not set leaves the name as it is
            Assert.Equal("{{AUTOGRAPH_TEST_UNSET}}/AutoGRAPH", expand.Invoke(null, new object[] { "{{AUTOGRAPH_TEST_UNSET}}/AutoGRAPH", null }));
        }
    }
}
