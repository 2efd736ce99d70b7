using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using AutoGRAPHUserManager.UI;
using DataLoader;
using Xunit;

namespace Tests.UserManager
{
    /// <summary>The user manager's device matrix, on the users the program's stand-in server keeps (at this machine's address).</summary>
    public class UserManagerTests
    {
        [Fact]
        public void DeviceMatrixShowsEachDeviceTheServerKeepsForEachUserMadeOnIt()
        {
            var client = DataLoaderFactory.Create(DataLoader.ServerVersion.v5, "127.0.0.1", 2230, "admin", "pw", false);
            var made = client.AddUser(new[]
            {
                new ResponseUser { Login = "dave@admin", Rights = UserRights.Partner, Serials = new[] { 17 | int.MinValue } },
                new ResponseUser { Login = "erin@admin", Serials = new[] { 17, 18 } },
            });
            Assert.True(made.Values.All(v => v));
            Assert.False(client.AddUser(new[] { new ResponseUser { Login = "" } }).Values.Single()); // an empty login is refused
            var logins = new[] { "dave@admin", "erin@admin" };

            using (var matrix = new DeviceUserMatrix())
            {
                Set(matrix, "Users", client.GetUser(logins).ToDictionary(u => u.Login));
                Set(matrix, "ElementInfos", new Dictionary<int, AGInterfaces.GroupOrElementInfo> { { 17, new AGInterfaces.GroupOrElementInfo { Name = "Truck 1" } } });
                matrix.Show();

                var rows = (MatrixItem[])((DevExpress.XtraGrid.GridControl)typeof(DeviceUserMatrix).GetField("gridControl1", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(matrix)).DataSource;
                Assert.Equal(new[] { "17 Truck 1 dave@admin", "17 Truck 1 erin@admin", "18  erin@admin" }, rows.Select(r => r.Serial + " " + r.DeviceName + " " + r.User));
            }
        }

        static void Set(object owner, string field, object value) =>
            owner.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(owner, value);
    }
}
