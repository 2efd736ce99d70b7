using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using AGInterfaces;
using AutoGRAPHShell.Classes;
using AutoGRAPHShell;
using AutoGRAPHShell.Helpers;
using AutoGRAPHShell.UI.Classes;
using AutoGRAPHShell.SchemeStorage;
using AutoGRAPHShell.UI.SchemesSynchronization;
using AutoGRAPHShell.UI.SchemeStorage;
using DryIoc;
using Moq;
using Polenter.Serialization;
using ServerProtocol.Structure;
using ServerProtocol.Structure.Version5;
using ServerProtocol.Universal;
using ServerProtocol.Universal.DataLoaders;
using ServerProtocol.Universal.Version5.Scheme;
using ServerProtocol.Universal.Version5.SchemeItems;
using Xunit;
using GlobalSettings = AutoGRAPHShell.Classes.GlobalSettings;

namespace Tests.Shell
{
    /// <summary>
    /// A scheme goes up to the program's server (the in-process stand-in on this machine) from one scheme store
    /// and comes down into another through the scheme synchronizer, as the main window and the start form run it.
    /// </summary>
    public class SchemesSynchronizerTests : IDisposable
    {
        private readonly string root = Path.Combine(Path.GetTempPath(), "schemesync-" + Guid.NewGuid().ToString("N"));
        private readonly Container previousContainer = GlobalSettings.Container;
        private readonly ISchemeLoader loader;

        public SchemesSynchronizerTests()
        {
            // the services the synchronizer reads, registered as the shell registers them at the start
            var container = new Container();
            container.RegisterInstance<ILocale>(new LocaleImpl("EN", null, new List<ModuleClassInfo>()));
            GlobalSettings.Container = container;

            var server = new ServerV5 { Address = new NetServerAddress("127.0.0.1", 2225) };
            var session = new DataLoaderCreator(new AccessTokenRepository())
                .Create(server, UserCredentialsCreator.CreateUserCredentials(false, "operator", "pa55word", false), 5000);
            Assert.Equal(ServerErrorCode.Authorized, session.Authorization());
            loader = session.GetSchemeLoader();
        }

        public void Dispose()
        {
            GlobalSettings.Container = previousContainer;
            if (Directory.Exists(root))
                Directory.Delete(root, true);
        }

        /// <summary>A scheme store on disk as the shell makes it: the local copy and the copy last synchronized.</summary>
        private SchemeItemsStorage CreateStorage(string name, out FilesSchemeContentStorage localContent)
        {
            var names = new ManualFullSchemeFileNameGenerator(Path.Combine(root, name));
            var logger = NLog.LogManager.GetLogger("test");
            localContent = new FilesSchemeContentStorage(logger, names);
            return new SchemeItemsStorage(localContent, new FilesSchemeContentStorage(logger, new SyncFullSchemeFileNameGenerator(names)));
        }

        private static byte[] Serialize(object value)
        {
            using (var stream = new MemoryStream())
            {
                new SharpSerializer(GlobalSettings.serializerXmlSettings).Serialize(value, stream);
                return stream.ToArray();
            }
        }

        /// <summary>Another user's upload: the scheme's info as its header and the scheme's own file.</summary>
        private SchemeInfo PutOnServer(Guid schemeId, object header, byte[] schemeFile)
        {
            var transaction = loader.BeginTransaction(schemeId);
            Assert.Equal(SchemeAccessResult.OK, transaction.AddScheme(Encoding.UTF8.GetString(Serialize(header))));
            Assert.Equal(SchemeAccessResult.OK, transaction.AddItems(new List<SchemeItem>
            {
                new SchemeSection(Guid.Empty, Guid.NewGuid(), string.Empty, SectionType.Scheme, schemeFile)
            }, null).Result);
            Assert.Equal(SchemeAccessResult.OK, transaction.Commit());

            return loader.GetSchemeList(null).Schemes.Single(s => s.Id == schemeId);
        }

        [Fact]
        public void SchemeUploadedFromOneStoreIsDownloadedIntoAnother()
        {
            var schemeId = Guid.NewGuid();
            var uploader = CreateStorage("A", out var local);
            uploader.SaveInfoContent(schemeId, Serialize(new SchemeStoreInfo
            {
                GUID = schemeId,
                Caption = new StoreMultiCaption { UseIndividualCaption = true, IndividualCaption = "Fleet" },
                Created = new DateTime(2024, 3, 1, 0, 0, 0, DateTimeKind.Utc),
                Modified = new DateTime(2024, 3, 2, 0, 0, 0, DateTimeKind.Utc),
                CreatedByVersion = "1.0.0.0"
            }));
            local.SaveSchemeContent(schemeId, new byte[] { 1, 2, 3 });

            var upload = new SchemesSynchronizer(new AutoGRAPHShell.AGScheme("Fleet", schemeId), new GlobalSettings(), uploader);
            Assert.Equal(SchemeAccessResult.OK, upload.UploadToServer(loader, null));
            Assert.Equal(1, uploader.GetSchemeLastRevision(schemeId));

            var info = loader.GetSchemeList(null).Schemes.Single(s => s.Id == schemeId);
            Assert.Equal(1, info.Revision);

            var downloader = CreateStorage("B", out var downloaded);
            var download = new SchemesSynchronizer(info, new GlobalSettings(), downloader);
            Assert.Equal("Fleet", download.Caption);
            Assert.Equal(new DateTime(2024, 3, 2, 0, 0, 0, DateTimeKind.Utc).ToLocalTime(), download.ModifiedTimeOnServer);

            var steps = new List<int>();
            Assert.Equal(string.Empty, download.DownloadWithoutSynchronization(loader, (percent, text) => steps.Add(percent)));

            Assert.Equal(new byte[] { 1, 2, 3 }, downloaded.GetSchemeContent(schemeId));
            Assert.Equal("Fleet", SchemeStoreInfoHelper.CreateFrom(downloader.GetInfoContent(schemeId)).Caption.Get(string.Empty, "EN"));
            Assert.Equal(1, downloader.GetSchemeLastRevision(schemeId));
            Assert.Equal(100, steps.Last());
        }

        [Fact]
        public void UploadTheServerDidNotCommitLeavesTheLocalRevision()
        {
            var schemeId = Guid.NewGuid();
            var storage = CreateStorage("A", out var local);
            var info = new SchemeStoreInfo
            {
                GUID = schemeId,
                Caption = new StoreMultiCaption { UseIndividualCaption = true, IndividualCaption = "Fleet" },
                CreatedByVersion = typeof(SchemesSynchronizer).Assembly.GetName().Version.ToString()
            };
            storage.SaveInfoContent(schemeId, Serialize(info));
            local.SaveSchemeContent(schemeId, new byte[] { 1, 2, 3 });
            Assert.Equal(SchemeAccessResult.OK, new SchemesSynchronizer(new AutoGRAPHShell.AGScheme("Fleet", schemeId), new GlobalSettings(), storage).UploadToServer(loader, null));
            info.Caption = new StoreMultiCaption { UseIndividualCaption = true, IndividualCaption = "Fleet 2" };
            storage.SaveInfoContent(schemeId, Serialize(info));

            // the server takes the changes but answers the commit that the scheme is busy, then cannot be reached
            var busy = new Mock<ISchemeTransaction>();
            busy.Setup(t => t.Commit()).Returns(SchemeAccessResult.BusyNow);
            var server = new Mock<ISchemeLoader>();
            server.SetupSequence(l => l.GetLastSchemeRevision(schemeId))
                .Returns(loader.GetLastSchemeRevision(schemeId))
                .Returns(new SchemeRevisionResult(SchemeAccessResult.DatabaseError, 0, null));
            server.Setup(l => l.GetSchemeRevisions(schemeId)).Returns(loader.GetSchemeRevisions(schemeId));
            server.Setup(l => l.GetSchemeStructure(It.IsAny<SchemeInfo>(), It.IsAny<ManualResetEventSlim>()))
                .Returns((SchemeInfo scheme, ManualResetEventSlim cancel) => loader.GetSchemeStructure(scheme, cancel));
            server.Setup(l => l.BeginTransaction(It.IsAny<SchemeInfo>())).Returns(busy.Object);

            var synchronizer = new SchemesSynchronizer(loader.GetSchemeList(null).Schemes.Single(s => s.Id == schemeId), new GlobalSettings(), storage);
            Assert.Equal(SchemeAccessResult.DatabaseError, synchronizer.Synchronize(server.Object, true, null));
            Assert.Equal(1, storage.GetSchemeLastRevision(schemeId));
        }

        [Fact]
        public void SchemesDevicesSavedUploadedAndDownloadedComeBack()
        {
            var schemeId = Guid.NewGuid();
            Guid group = Guid.NewGuid(), first = Guid.NewGuid(), second = Guid.NewGuid();
            var uploader = CreateStorage("A", out var local);
            var modified = new DateTime(2024, 3, 2, 0, 0, 0, DateTimeKind.Utc);
            Assert.True(Quant(Path.Combine(root, "A"), local).Save(schemeId, new SchemeOpeningResult
            {
                SchemeStore = new SchemeStore { GUID = schemeId, Created = modified, Modified = modified, CreatedByVersion = "1.0.0.0", Caption = new StoreMultiCaption { IndividualCaption = "Fleet", UseIndividualCaption = true } },
                SecurityStore = new SecurityStore(),
                DevicesStore = new ElementsStore
                {
                    Groups = new[] { new GroupStore { GUID = group, Name = "Trucks" } },
                    Elements = new[] { new ElementStore { GUID = first, Name = "Truck 1", ParentGUID = group }, new ElementStore { GUID = second, Name = "Truck 2", ParentGUID = group } }
                }
            }));
            Assert.Equal(SchemeAccessResult.OK, new SchemesSynchronizer(new AutoGRAPHShell.AGScheme("Fleet", schemeId), new GlobalSettings(), uploader).UploadToServer(loader, null));

            var downloader = CreateStorage("B", out var downloaded);
            var info = loader.GetSchemeList(null).Schemes.Single(s => s.Id == schemeId);
            Assert.Equal(string.Empty, new SchemesSynchronizer(info, new GlobalSettings(), downloader).DownloadWithoutSynchronization(loader));

            var devices = Quant(Path.Combine(root, "B"), downloaded).Load(schemeId).DevicesStore.Elements;
            Assert.Equal(new[] { "Truck 1", "Truck 2" }, devices.Select(d => d.Name).OrderBy(n => n));
        }

        private static QuantSchemeStorage Quant(string folder, FilesSchemeContentStorage content)
        {
            var logger = NLog.LogManager.GetLogger("test");
            return new QuantSchemeStorage(logger, new ManualFullSchemeFileNameGenerator(folder), content, null,
                new SharpSchemeSerializer(GlobalSettings.serializerXmlSettings), new ElementSerializer(new MsgPackElementSettingsSerializer(MsgPack.Serialization.MessagePackSerializer.Get<AutoGRAPHSettings[]>()))) { CanSaveToSync = false };
        }

        [Fact]
        public void HeaderThatHoldsNoSchemeInfoLeavesTheLocalStoreAlone()
        {
            var previous = SchemesSynchronizer.str_IncorrectInfoFile;
            SchemesSynchronizer.str_IncorrectInfoFile = "incorrect info file";
            try
            {
                var schemeId = Guid.NewGuid();
                var info = PutOnServer(schemeId, new StoreMultiCaption { IndividualCaption = "not an info" }, new byte[] { 4 });

                var storage = CreateStorage("B", out _);
                var synchronizer = new SchemesSynchronizer(info, new GlobalSettings(), storage);
                Assert.Equal(schemeId.ToString(), synchronizer.Caption);
                Assert.Equal("incorrect info file", synchronizer.DownloadWithoutSynchronization(loader));
                Assert.False(storage.ExistsStorage(schemeId));
                Assert.Equal(-1, storage.GetSchemeLastRevision(schemeId));
            }
            finally
            {
                SchemesSynchronizer.str_IncorrectInfoFile = previous;
            }
        }
    }
}
