using System.Reflection;
using AutoGRAPHShell;
using AutoGRAPHShell.Classes;
using Xunit;

namespace Tests.Shell
{
    /// <summary>The constructor's step that finds a scheme module's stored assembly file beside the shell.</summary>
    public class SchemeLoadingStepsTests
    {
        private class Constructor : GlobalSettingsConstructor
        {
            public bool NotExist(string fileName, ref Assembly asm, ref string fullName) =>
                FileModuleNotExist(fileName, new CustomStoreModule { ModuleName = "Stored" }, ref asm, ref fullName);
        }

        [Fact]
        public void StoredModuleFileIsLoadedFromTheShellFolderOrReportedMissing()
        {
            var constructor = new Constructor();
            Assembly asm = null;
            string fullName = null;

            // The tests' assembly lies beside the shell's one.
            Assert.False(constructor.NotExist("Tests.dll", ref asm, ref fullName));
            Assert.Equal("Tests", asm.GetName().Name);

            asm = null;
            Assert.True(constructor.NotExist("NoSuchModule.dll", ref asm, ref fullName));
            Assert.Null(asm);
            Assert.EndsWith("NoSuchModule.dll", fullName);
        }
    }
}
