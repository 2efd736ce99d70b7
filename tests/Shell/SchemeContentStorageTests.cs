using System;
using System.IO;
using System.Linq;
using AutoGRAPHShell.UI.SchemesSynchronization;
using ServerProtocol.Universal.Version5.SchemeItems;
using Xunit;

namespace Tests.Shell
{
    public class SchemeContentStorageTests
    {
        [Fact]
        public void SchemeContentAndItemsAreReadBackAsSavedInFoldersAndInZip()
        {
            string root = Path.Combine(Path.GetTempPath(), "schemestorage-" + Guid.NewGuid().ToString("N"));
            try
            {
                var names = new ManualFullSchemeFileNameGenerator(root);
                var logger = NLog.LogManager.GetLogger("test");
                foreach (FilesSchemeContentStorage storage in new FilesSchemeContentStorage[]
                         { new FilesSchemeContentStorage(logger, names), new Zip2FilesSchemeContentStorage(logger, names) })
                {
                    Guid scheme = Guid.NewGuid(), scheduler = Guid.NewGuid(), emptyScheduler = Guid.NewGuid(), formula = Guid.NewGuid();
                    Assert.Equal(-1, storage.GetSchemeLastRevision(scheme));

                    storage.SaveSchemeContent(scheme, new byte[] { 1, 2, 3 });
                    storage.SaveLastRevision(scheme, 42);
                    storage.SaveItems(scheme, new[]
                    {
                        new ItemContent(scheduler, SectionType.Schedulers, new byte[] { 7 }),
                        new ItemContent(emptyScheduler, SectionType.Schedulers),
                        new ItemContent(formula, SectionType.Formulas, new byte[] { 9, 9 }),
                    });

                    Assert.Contains(scheme, storage.GetSchemeIds());
                    Assert.Equal(new byte[] { 1, 2, 3 }, storage.GetSchemeContent(scheme));
                    Assert.Equal(42, storage.GetSchemeLastRevision(scheme));
                    var schedulers = storage.GetItems(scheme, SectionType.Schedulers);
                    Assert.Equal(new[] { scheduler }, schedulers.Select(i => i.Id));
                    Assert.Equal(new byte[] { 7 }, schedulers[0].Content);
                    var formulas = storage.GetItems(scheme, SectionType.Formulas, false);
                    Assert.Equal(formula, Assert.Single(formulas).Id);
                    Assert.Null(formulas[0].Content);

                    storage.RemoveItems(scheme, schedulers);
                    Assert.Empty(storage.GetItems(scheme, SectionType.Schedulers));
                    Assert.Single(storage.GetItems(scheme, SectionType.Formulas, new[] { formula, scheduler }));
                }
            }
            finally
            {
                if (Directory.Exists(root))
                    Directory.Delete(root, true);
            }
        }
    }
}
