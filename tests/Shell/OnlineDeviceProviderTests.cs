using System;
using AGInterfaces;
using AutoGRAPHShell.Modules.OnlineDeviceProvider;
using AutoGRAPHShell.UI.Modules.OnlineDeviceProvider;
using Xunit;

namespace Tests.Shell
{
    public class OnlineDeviceProviderTests
    {
        private sealed class Provider : AutoGRAPHShell.Modules.OnlineDeviceProvider.OnlineDeviceProvider
        {
            public ServerDeviceItem Take(ServerDeviceItem item) => NewServerDeviceItem(item);
            public PDeviceItem Item(int serial) => GetPDeviceItem(serial);
        }

        [Fact]
        public void SchemeDeviceBecomesThePanelItemOfItsSerial()
        {
            var group = new GroupOrElementInfo { GUID = Guid.NewGuid(), Name = "Fleet" };
            var device = new GroupOrElementInfo { GUID = Guid.NewGuid(), Name = "Truck", Parent = group };
            var settings = new IAutoGRAPHSettings[] { new DataSortSettings { sortData = true }, new DataSourceSettings() };
            var provider = new Provider();

            ServerDeviceItem taken = provider.Take(new GSFN_IntermediateItem(device, 42, settings, new IAutoGRAPHSettings[] { new DevIndSettings { password = "pw" } }).ToServerDeviceItem());
            PDeviceItem item = provider.Item(42);

            Assert.True(taken.SortData);
            Assert.Equal("pw", taken.Password);
            Assert.Equal(new object[] { 42, "Truck", "Fleet" }, new object[] { item.Serial, item.Name, item.GroupName });
            Assert.Null(provider.Item(7).Name);
            // sorting needs the data source settings beside the sort flag
            Assert.False(new GSFN_IntermediateItem(device, 42, new IAutoGRAPHSettings[] { new DataSortSettings { sortData = true } }, null).ToServerDeviceItem().SortData);
        }
    }
}
