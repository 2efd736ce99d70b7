using System;
using System.IO;
using TaskInfo;
using Xunit;

namespace Tests.TaskInfoPart
{
    public class TaskInfoTests
    {
        // The device answers a settings request with the command name, the settings password and
        // the values, comma separated, in the order the set command sends them.
        static string AsReply(string command)
        {
            int i = command.IndexOf('=');
            return command.Substring(0, i) + "," + command.Substring(i + 1).TrimEnd('♞');
        }

        [Fact]
        public void SetCommandCarriesPasswordAndValues()
        {
            Assert.Equal("$AGNSERVER1=pw,example.org,2225♞", ConfigDeviceParam.GetServer1Gonfig("pw", "example.org", 2225));
            Assert.Equal("$AGNGETSERVER1=pw♞", ConfigDeviceParam.GetServer1Gonfig("pw"));
        }

        [Fact]
        public void ServerReplyIsParsedAndMalformedOneIsRefused()
        {
            var reply = new ServerPort(AsReply(ConfigDeviceParam.GetServer1Gonfig("pw", "example.org", 2225)));
            Assert.True(reply.IsReady);
            Assert.Equal("pw", reply.PasswordSettings);
            Assert.Equal("example.org", reply.urlSerever);
            Assert.Equal(2225, reply.portSerever);

            Assert.False(new ServerPort("$AGNSERVER1,pw,example.org,port").IsReady);
        }

        [Fact]
        public void ApnReplyNeedsExactlyFiveFields()
        {
            var reply = new ApnNamePassword(AsReply(ConfigDeviceParam.GetApn1Gonfig("pw", "internet", "user", "secret")));
            Assert.True(reply.IsReady);
            Assert.Equal(new[] { "internet", "user", "secret" }, new[] { reply.apn, reply.name, reply.password });

            Assert.False(new ApnNamePassword("$AGNAPN1,pw,internet,user,secret,").IsReady);
        }

        [Fact]
        public void LogAndGsmContentRepliesReadEachValueFromItsOwnField()
        {
            var log = new LogData(AsReply(ConfigDeviceParam.GetLogGonfig("pw", true, false, true, false, true, false, true, false)));
            Assert.True(log.IsReady);
            Assert.Equal(new[] { true, false, true, false, true, false, true, false },
                new[] { log.IsLogPosts, log.IsLogGpsInside, log.IsLogGsm, log.IsLogCall, log.IsLogRs485, log.IsLog1Wire, log.IsLogGpsExternal, log.IsLogCan });

            var gsm = new GsmContent(AsReply(ConfigDeviceParam.GetGsmContentGonfig("pw", false, true, false, "key-1", true)));
            Assert.True(gsm.IsReady);
            Assert.Equal(new[] { false, true, false, true }, new[] { gsm.IsLoadTile, gsm.IsLoadRoute, gsm.IsLoadGsmLoc, gsm.IsLoadLocToYandex });
            Assert.Equal("key-1", gsm.apiKeyYandexLocator);
        }

        [Fact]
        public void Rs232ModeTravelsInsideTheCommandAndBack()
        {
            string command = ConfigDeviceParam.GetModeRs232("pw", 9600, StartConfigDevice.TypeRS232Mode.LL3, 1);
            Assert.StartsWith("$AGNSETRS232MODE=pw,", command);

            var reply = new ConfigRS232(AsReply(command));
            Assert.True(reply.IsReady);
            Assert.Equal(9600, reply.BaudRateRS232);
            Assert.Equal(StartConfigDevice.TypeRS232Mode.LL3, reply.typeRS232Mode);
            Assert.Equal(1, reply.FormatRS232);

            Assert.False(new ConfigRS232("$AGNGETRS232MODE,pw,not-base64").IsReady);
        }

        [Fact]
        public void StartConfigDeviceIsSavedAndLoaded()
        {
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml");
            try
            {
                var settings = StartConfigDevice.DeSerializeNavigator(path);
                Assert.Equal(LockTypeSettings.No, settings.lockTypeSettings);
                Assert.Equal(TypeStatusList.Standard, settings.typeStatusList);
                Assert.Equal(2225, settings.portSerever);

                settings.urlSerever = "example.org";
                settings.typeRS232Mode = StartConfigDevice.TypeRS232Mode.LL6;
                settings.arrayItemPhoneBook = new[] { new ItemPhoneBook("office", "+100", true) };
                Assert.True(StartConfigDevice.SerializeNavigator(settings, path));

                var loaded = StartConfigDevice.DeSerializeNavigator(path);
                Assert.Equal("example.org", loaded.urlSerever);
                Assert.Equal(StartConfigDevice.TypeRS232Mode.LL6, loaded.typeRS232Mode);
                Assert.Equal("+100", loaded.arrayItemPhoneBook[0].Number);
                Assert.Equal(6, loaded.ArrayConfigCanDd.Length);
                Assert.False(StartConfigDevice.SerializeNavigator(null, path));
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void NavigatorMessageRoundTripsAndGarbageGivesNull()
        {
            var sent = new AGNavigatorMessage(0, new[] { "hello", "world" }, "operator", new DateTime(2020, 5, 1, 10, 0, 0), 55.75, 37.61, 40);
            var got = AGNavigatorMessage.DeSerialize(AGNavigatorMessage.Serialize(sent));
            Assert.Equal(sent.guid, got.guid);
            Assert.Equal(sent.message, got.message);
            Assert.Equal("operator", got.sender);
            Assert.Equal(37.61, got.Lng);
            Assert.Equal(-1, got.serialNumber);

            Assert.Null(AGNavigatorMessage.DeSerialize("<nope/>"));
        }
    }
}
