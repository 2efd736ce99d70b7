using System;
using System.Linq;
using AutoGRAPHShell;
using AutoGRAPHShell.UI;
using AutoGRAPHShell.UI.PartialExportScheme;
using Xunit;

namespace Tests.Shell
{
    /// <summary>The partial export writes a scheme that holds only the chosen elements and the groups they stand in.</summary>
    public class PartialExportTests
    {
        [Fact]
        public void ExportKeepsTheChosenElementsWithTheirGroupsOnly()
        {
            var root = new GroupStore { GUID = Guid.NewGuid() };
            var fleet = new GroupStore { GUID = Guid.NewGuid(), ParentGUID = root.GUID };
            var spare = new GroupStore { GUID = Guid.NewGuid(), ParentGUID = root.GUID };
            var van = new ElementStore { GUID = Guid.NewGuid(), ParentGUID = fleet.GUID };
            var truck = new ElementStore { GUID = Guid.NewGuid(), ParentGUID = spare.GUID };
            var scheme = new SchemeOpeningResult
            {
                SchemeStore = new SchemeStore(),
                DevicesStore = new ElementsStore { Groups = new[] { root, fleet, spare }, Elements = new[] { van, truck } },
                DriversStore = new ElementsStore { Groups = new[] { root }, Elements = new[] { new ElementStore { GUID = Guid.NewGuid(), ParentGUID = root.GUID } } }
            };
            var chosen = new PartialExportEventArgs(new[] { van.GUID }, new Guid[0], new Guid[0], new Guid[0], new Guid[0]);

            SchemeOpeningResult exported = MainForm.TakeChosenElements(scheme, chosen);

            Assert.Same(scheme.SchemeStore, exported.SchemeStore);
            Assert.Equal(new[] { van }, exported.DevicesStore.Elements);
            Assert.Equal(new[] { root.GUID, fleet.GUID }, exported.DevicesStore.Groups.Select(g => g.GUID).OrderBy(g => g == root.GUID ? 0 : 1));
            Assert.Empty(exported.DriversStore.Elements);
            Assert.Empty(exported.DriversStore.Groups);
            Assert.Null(exported.TasksStore);
            Assert.Equal(2, scheme.DevicesStore.Elements.Length);
        }
    }
}
