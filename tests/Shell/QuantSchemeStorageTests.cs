using System;
using System.IO;
using System.Linq;
using AGInterfaces;
using AutoGRAPHShell;
using AutoGRAPHShell.SchemeStorage;
using AutoGRAPHShell.UI.SchemesSynchronization;
using AutoGRAPHShell.UI.SchemeStorage;
using Xunit;

namespace Tests.Shell
{
    public class QuantSchemeStorageTests
    {
        [Fact]
        public void SavedSchemeIsListedAndLoadsBackWithItsGroupsAndElements()
        {
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            try
            {
                var logger = NLog.LogManager.GetLogger("test");
                var names = new ManualFullSchemeFileNameGenerator(folder);
                var storage = new QuantSchemeStorage(logger, names, new FilesSchemeContentStorage(logger, names), null,
                    new SharpSchemeSerializer(AutoGRAPHShell.Classes.GlobalSettings.serializerXmlSettings), new ElementSerializer(new MsgPackElementSettingsSerializer(MsgPack.Serialization.MessagePackSerializer.Get<AutoGRAPHSettings[]>()))) { CanSaveToSync = false };

                Guid id = Guid.NewGuid(), group = Guid.NewGuid(), device = Guid.NewGuid();
                var created = new DateTime(2024, 5, 1, 10, 0, 0, DateTimeKind.Utc);
                var scheme = new SchemeOpeningResult
                {
                    SchemeStore = new SchemeStore { GUID = id, Created = created, Modified = created, CreatedByVersion = "1.2.3.4", Caption = new StoreMultiCaption { IndividualCaption = "Fleet", UseIndividualCaption = true } },
                    SecurityStore = new SecurityStore(),
                    DevicesStore = new ElementsStore
                    {
                        Groups = new[] { new GroupStore { GUID = group, Name = "Trucks" } },
                        Elements = new[] { new ElementStore { GUID = device, Name = "Truck 1", ParentGUID = group } }
                    }
                };

                Assert.True(storage.Save(id, scheme));

                Assert.True(storage.Exists(id));
                var listed = Assert.Single(storage.GetSchemes());
                Assert.Equal(id, listed.GUID);
                Assert.Equal("Fleet", listed.Caption);
                Assert.Equal("1.2.3.4", listed.CreatedByVersion);

                var loaded = storage.Load(id);
                Assert.Equal(id, loaded.SchemeStore.GUID);
                Assert.Equal("Trucks", Assert.Single(loaded.DevicesStore.Groups).Name);
                var element = Assert.Single(loaded.DevicesStore.Elements);
                Assert.Equal(group, element.ParentGUID);

                storage.Remove(id);
                Assert.False(storage.Exists(id));
            }
            finally
            {
                if (Directory.Exists(folder))
                    Directory.Delete(folder, true);
            }
        }
    }
}
