using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using AutoGRAPHShell.UI.Classes;
using AutoGRAPHShell.UI.SyncServer;
using DataLoader;
using Moq;
using Xunit;

namespace Tests.Shell
{
    public class SyncServerTests
    {
        private static readonly Assembly Shell = typeof(UserItem).Assembly;
        private static readonly char D = Path.DirectorySeparatorChar;

        [Fact]
        public void ServerFileListBecomesMapsAndReportsToSynchronizeAndUnknownFilesAreLeftOut()
        {
            var files = new[]
            {
                new ResponseFileItem("operator", "Map" + D + "city.map") { Length = 10, Modified = new DateTime(2026, 1, 2, 0, 0, 0, DateTimeKind.Utc) },
                new ResponseFileItem("operator", "Report" + D + "daily.frx") { Length = 20 },
                new ResponseFileItem("operator", "Other" + D + "notes.txt")
            };
            var loader = new Mock<IDataLoader>();
            loader.Setup(l => l.GetFileListAsync((string)null)).Returns(Task.FromResult(new GetFileListResult(files)));
            loader.Setup(l => l.Capabilities).Returns(UserRights.ShowAllSchemes);

            Type synchronizerType = Shell.GetType("SchemeSynchronizer", true);
            object synchronizer = Activator.CreateInstance(synchronizerType, BindingFlags.Instance | BindingFlags.NonPublic, null,
                new object[] { loader.Object, "schemes" + D, "docs" + D, "info" + D, "security" + D, "ico" + D, "sync" + D, "maps" + D, "reports" + D, "desktops" + D, "scripts" + D, null }, null);
            var task = (Task)synchronizerType.GetMethod("LoadFileListAsync", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(synchronizer, new object[] { null });

            object selection = task.GetType().GetProperty("Result").GetValue(task); // SyncSelection is internal
            SyncFileItem[] items = ((System.Collections.Generic.IEnumerable<SyncFileItem>)selection.GetType().GetProperty("SyncFiles").GetValue(selection)).ToArray();
            Assert.Equal(UserRights.ShowAllSchemes, selection.GetType().GetProperty("Rights").GetValue(selection));
            Assert.Equal(new[] { SyncFileType.Map, SyncFileType.Report }, items.Select(i => i.FileType).ToArray());
            Assert.Equal(new[] { "maps" + D + "city.map", "reports" + D + "daily.frx" }, items.Select(i => i.LocalFullName));
            Assert.All(items, i => Assert.Null(i.LocalDT));
        }

        [Theory]
        [InlineData("LocalHost", 80, "http://localhost:80/Api/SchemaUploadMultipart")]
        [InlineData("https://sync.example/agent/", 443, "https://sync.example:443/agent/Api/SchemaUploadMultipart")]
        public void EndpointAddressStartsWithItsSchemeAndKeepsTheServerFolder(string address, int port, string expected)
        {
            MethodInfo build = typeof(HttpExtenders).GetMethod("BuildEndpointUrl", BindingFlags.Static | BindingFlags.NonPublic);

            string url = (string)build.Invoke(null, new object[] { address, port, "Api/SchemaUploadMultipart" });

            Assert.Equal(expected, url);
            Assert.Equal(port, new Uri(url).Port);
        }

        [Fact]
        public void UploadReplyNamingTheServersOwnTypeReadsAsTheResultAskedFor()
        {
            var serializer = (Newtonsoft.Json.JsonSerializer)Shell.GetType("SyncOperation", true)
                .GetField("SettingsSerializer", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
            string reply = "{\"$type\":\"Sync.Api.SchemaOperationResult, Sync.Api\",\"ok\":true,\"msg\":\"saved\"}";

            object result = serializer.Deserialize(new Newtonsoft.Json.JsonTextReader(new StringReader(reply)), typeof(SchemaOperationResult));

            Assert.IsType<SchemaOperationResult>(result);
            Assert.True(((SchemaOperationResult)result).ok);
            Assert.Equal("saved", ((SchemaOperationResult)result).msg);
        }
    }
}
