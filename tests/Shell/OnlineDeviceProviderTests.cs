using System;
using System.Linq;
using System.Reflection;
using static Tests.Hosting.ModuleJobsHostingTests;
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

        /// <summary>The re-sort window's grid shows a device's serial number in its number column.</summary>
        [Fact]
        public void ResortGridShowsTheDevicesSerialNumber()
        {
            using (var resort = new ForceResortData())
            {
                var element = (RALTATIXElement)Activator.CreateInstance(typeof(RALTATIXElement), BindingFlags.Instance | BindingFlags.NonPublic, null,
                    new object[] { new GroupOrElementInfo { GUID = Guid.NewGuid(), Name = "Truck" }, 42 }, null);
                var grid = Field<DevExpress.XtraGrid.GridControl>(resort, "dgdData");
                grid.DataSource = new[] { element };
                Assert.Equal(42, Field<DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView>(resort, "gvData").GetRowCellValue(0, Field<DevExpress.XtraGrid.Columns.GridColumn>(resort, "bgcNumber")));
            }
        }

        /// <summary>A server's panel, given its devices' items as the device loader gives them, shows each device's serial, name and received total.</summary>
        [Fact]
        public void ServerPanelShowsItsDevicesRows()
        {
            var provider = new Provider();
            provider.Take(new ServerDeviceItem(Guid.NewGuid(), 42, "Truck", "Fleet", "", false));
            PDeviceItem item = provider.Item(42);
            item.RecvTotal = 2048;
            using (var server = new OnlineDeviceProviderServer())
            {
                server.CreateControl();
                server.GetType().GetInterface("IDevicePanel").GetMethod("LoadItems").Invoke(server, new object[] { new System.Collections.Generic.Dictionary<int, PDeviceItem> { { 42, item } } }); // as the device loader gives them
                var view = Field<DevExpress.XtraGrid.Views.Grid.GridView>(server, "_gridViewLoader");
                Assert.Equal(new[] { "42", "Truck", "2048" }, new[] { "colID", "colDescription", "colCount" }
                    .Select(column => view.GetRowCellDisplayText(0, Field<DevExpress.XtraGrid.Columns.GridColumn>(server, column))));
            }
        }
    }
}
