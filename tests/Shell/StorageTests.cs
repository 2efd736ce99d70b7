using System;
using System.IO;
using System.Linq;
using AGInterfaces;
using AutoGRAPHShell;
using AutoGRAPHShell.UI.SchemeStorage;
using AutoGRAPHShell.UI.SchemesSynchronization;
using AutoGRAPHShell.UI.Storage;
using DryIoc;
using MsgPack.Serialization;
using Polenter.Serialization;
using Xunit;
using GlobalSettings = AutoGRAPHShell.Classes.GlobalSettings;
using StorageHelper = AutoGRAPHShell.UI.Classes.Storage.StorageHelper;

namespace Tests.Shell
{
    public class StorageTests : IDisposable
    {
        private readonly string folder = Path.Combine(Path.GetTempPath(), "ag-storage-" + Guid.NewGuid().ToString("N"));
        private readonly Container previousContainer = GlobalSettings.Container;

        public StorageTests()
        {
            Directory.CreateDirectory(folder);
            // the services the storage needs, registered as the shell registers them at the start
            var container = new Container();
            container.RegisterInstance(new SerializationContext { SerializationMethod = SerializationMethod.Map });
            GlobalSettings.Container = container;
        }

        public void Dispose()
        {
            GlobalSettings.Container = previousContainer;
            Directory.Delete(folder, true);
        }

        private IStorage CreateStorage()
        {
            return new LocalDiskStorage(NLog.LogManager.GetLogger("test"), new StorageHelper(),
                GlobalSettings.serializerXmlSettings, GlobalSettings.serializerBinarySettings, 30, folder);
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void SavedObjectLoadsBack(bool isXml)
        {
            IStorage storage = CreateStorage();
            string path = Path.Combine(folder, "Schemes", "element.xml");
            var saved = new GroupOrElementInfo(GroupNodeType.Element, "Truck 12", null) { SerialNo = 1234567, Number = 12 };

            storage.Save(path, saved, isXml, false);
            var loaded = storage.Load<GroupOrElementInfo>("element.xml", path, isXml);

            Assert.Equal(saved.GUID, loaded.GUID);
            Assert.Equal("Truck 12", loaded.Name);
            Assert.Equal(1234567, loaded.SerialNo);
            Assert.Null(storage.Load<ReadRecordRequest>("element.xml", path, isXml));
        }

        [Fact]
        public void OldFormatSchemesAreStillFoundAfterOneIsOpened()
        {
            foreach (var name in new[] { "First", "Second", "Third" })
                using (var file = File.Create(Path.Combine(folder, name + ".xml")))
                    new SharpSerializer(GlobalSettings.serializerXmlSettings).Serialize(new SchemeStore { GUID = Guid.NewGuid(), Created = DateTime.Now, CreatedByVersion = "1.0.0.0" }, file);
            var storage = new OldSchemeStorage(NLog.LogManager.GetLogger("test"), CreateStorage(), new ManualFullSchemeFileNameGenerator(folder));
            var schemes = storage.GetSchemes().ToList();

            Assert.NotNull(storage.Load(schemes[0].GUID).SchemeStore);
            Assert.All(schemes, scheme => Assert.True(storage.Exists(scheme.GUID)));
        }

        [Fact]
        public void ElementStoreLoadsBackAndRejectsUnknownFormat()
        {
            IStorage storage = CreateStorage();
            var elements = Enumerable.Range(1, 1203).Select(i => new GroupOrElementInfo(GroupNodeType.Element, "Unit " + i, null)).ToArray();
            var stream = new MemoryStream();

            storage.AGDSave(elements, stream, null);
            stream.Position = 0;
            bool recompiling = false;
            var store = storage.AGDLoad<ElementsStore>("devices.agd", stream, null, ref recompiling, null);

            Assert.Equal(elements.Select(e => e.Name), store.Elements.Select(e => e.Name));
            Assert.False(recompiling);

            var corrupt = new MemoryStream(new byte[] { 7, 0, 0, 0, 0 });
            Assert.Throws<InvalidDataException>(() => storage.AGDLoad<ElementsStore>("devices.agd", corrupt, null, ref recompiling, null));
        }
    }
}
