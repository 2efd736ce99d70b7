using System;
using System.IO;
using System.Linq;
using AutoGRAPHShell;
using AutoGRAPHShell.SchemeStorage;
using AutoGRAPHShell.SchemeStorage.ServerInfoProvider;
using AutoGRAPHShell.UI.SchemeStorage;
using AutoGRAPHShell.UI.SchemesSynchronization;
using DataLoader;
using Moq;
using Xunit;

namespace Tests.Shell
{
    public class CombinedSchemeStorageTests
    {
        private static Mock<ISchemeStorage> Storage(params AGScheme[] schemes)
        {
            var storage = new Mock<ISchemeStorage>();
            storage.As<IServerInfoProvider>();
            storage.Setup(s => s.GetSchemes()).Returns(schemes);
            storage.Setup(s => s.Exists(It.IsAny<Guid>())).Returns((Guid id) => schemes.Any(x => x.GUID == id));
            return storage;
        }

        [Fact]
        public void SchemesAreListedOnceAndTakenFromTheFirstStorageThatHoldsThem()
        {
            Guid both = Guid.NewGuid(), onlySecond = Guid.NewGuid();
            var first = Storage(new AGScheme("new", both));
            var second = Storage(new AGScheme("old", both), new AGScheme("legacy", onlySecond));
            var loaded = new SchemeOpeningResult();
            second.Setup(s => s.Load(onlySecond)).Returns(loaded);
            var combined = new CombinedSchemeStorage(NLog.LogManager.GetLogger("test"), first.Object, second.Object);

            Assert.Equal(new[] { "new", "legacy" }, combined.GetSchemes().Select(s => s.Name));
            Assert.Same(loaded, combined.Load(onlySecond));
            Assert.Null(combined.Load(Guid.NewGuid()));

            var server = new ServerInfo { Host = "localhost" };
            combined.SetServerInfo(onlySecond, server);
            second.As<IServerInfoProvider>().Verify(s => s.SetServerInfo(onlySecond, server));
            first.As<IServerInfoProvider>().Verify(s => s.SetServerInfo(It.IsAny<Guid>(), It.IsAny<ServerInfo>()), Times.Never());

            combined.Remove(both);
            first.Verify(s => s.Remove(both));
            second.Verify(s => s.Remove(It.IsAny<Guid>()), Times.Never());
        }

        /// <summary>
        /// A schemes folder holding a scheme file beside a folder named after that scheme: the file goes into that folder (the
        /// folder is not moved into itself) and the schemes are listed.
        /// </summary>
        [Fact]
        public void SchemeFileBesideAFolderOfItsNameGoesIntoItAndSchemesAreListed()
        {
            string schemes = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(Path.Combine(schemes, "Alpha"));
            File.WriteAllText(Path.Combine(schemes, "Alpha.agscheme"), "scheme");
            try
            {
                var wrapper = (ISchemeStorage)Activator.CreateInstance(typeof(CombinedSchemeStorage).Assembly.GetType("AutoGRAPHShell.SchemeStorage.SchemeStorageWrapper"),
                    Storage(new AGScheme("Alpha", Guid.NewGuid())).Object, new ManualFullSchemeFileNameGenerator(schemes));

                Assert.Equal(new[] { "Alpha" }, wrapper.GetSchemes().Select(s => s.Name));
                Assert.True(File.Exists(Path.Combine(schemes, "Alpha", "Alpha.agscheme")));
            }
            finally
            {
                Directory.Delete(schemes, true);
            }
        }
    }
}
