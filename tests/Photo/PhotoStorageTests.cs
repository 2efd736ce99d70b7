using System;
using System.IO;
using Xunit;

namespace Tests.Photo
{
    public class PhotoStorageTests
    {
        private class FolderPhotoStorage : AutoGRAPHShell.UI.Classes.PhotoStorage
        {
            private readonly string folder;

            public FolderPhotoStorage(string folder) : base(null)
            {
                this.folder = folder;
            }

            protected override string getPhotoFolder => folder;
        }

        [Fact]
        public void EnumPhotoFiles_lists_the_period_photos_parsed_from_the_day_folders()
        {
            string root = Path.Combine(Path.GetTempPath(), "PhotoStorageTests_" + Guid.NewGuid().ToString("N"));
            string day = Path.Combine(root, "123", "2026", "202612", "13");
            Directory.CreateDirectory(day);
            try
            {
                File.WriteAllBytes(Path.Combine(day, "101500_01_7.jpg"), new byte[] { 1 });
                File.WriteAllBytes(Path.Combine(day, "103000_02_8.jpg"), new byte[] { 2 });
                File.WriteAllBytes(Path.Combine(day, "Control.ini"), new byte[0]);

                var photos = new FolderPhotoStorage(root).EnumPhotoFiles(123,
                    new DateTime(2026, 12, 13, 10, 0, 0, DateTimeKind.Utc), new DateTime(2026, 12, 13, 10, 20, 0, DateTimeKind.Utc), "{0}");

                var photo = Assert.Single(photos);
                Assert.Equal(new DateTime(2026, 12, 13, 10, 15, 0, DateTimeKind.Utc), photo.DT.ToUniversalTime());
                Assert.Equal(1, photo.CameraNum);
                Assert.Equal(7, photo.PhotoNum);
                Assert.Equal(123, photo.SerialNo);
                Assert.Equal(Path.Combine(day, "101500_01_7.jpg"), photo.FullFileName);
            }
            finally
            {
                Directory.Delete(root, true);
            }
        }
    }
}
