using System;
using System.Collections.Generic;
using AGInterfaces;
using AutoGRAPHShell.Modules.OnlineDeviceProvider;
using Xunit;

namespace Tests.Shell
{
    public class OnlineDeviceProviderModuleTests
    {
        [Fact]
        public void ProviderOffersItsOptionsSheetAndKeepsRequestSettingsInRange()
        {
            var module = BuiltInModulesTests.AddToScheme(typeof(AutoGRAPHShell.UI.Modules.OnlineDeviceProvider.OnlineDeviceProvider));
            var sheet = Assert.Single(module.GetModuleControls(null, SettingsType.MEOST, ElementType.Options,
                global::AGInterfaces.UI.ModuleControlsFlags.None, null, null, null, null));
            Assert.IsType<AutoGRAPHShell.UI.Modules.OnlineDeviceProvider.OnlineDeviceProviderModIndOptSheet>(sheet);

            var settings = new IAutoGRAPHSettings[]
            {
                new ModIndSettings { requestPeriod = 99999, batchSize = 5, parallelThreads = 64, initialPort = 0, requestAttempts = 50, dontDownloadOldFilesTime = 0 }
            };
            var result = module.SettingsObjectValidate(null, settings, new List<string>(), Guid.Empty);
            var validated = Assert.IsType<ModIndSettings>(((IAutoGRAPHSettings[])result.settingsArray)[0]);
            Assert.Equal(3600, validated.requestPeriod);
            Assert.Equal(20, validated.batchSize);
            Assert.Equal(16, validated.parallelThreads);
            Assert.Equal(1, validated.initialPort);
            Assert.Equal(10, validated.requestAttempts);
            Assert.Equal(1, validated.dontDownloadOldFilesTime);
            Assert.False(result.needRecompile);
        }

        [Fact]
        public void OldSourceSettingsAreSplitIntoTheSettingsUsedNow()
        {
            var module = (global::AGInterfaces.IAutoGRAPHModule)BuiltInModulesTests.AddToScheme(typeof(AutoGRAPHShell.UI.Modules.OnlineDeviceProvider.OnlineDeviceProvider));
            var old = new GrpDevIndSettings { sortData = true, dataSource = DataSource.FileSystem, dataFolder = "data" };
            var result = module.SettingsObjectValidate(null, new IAutoGRAPHSettings[] { old }, new List<string>(), Guid.Empty);
            Assert.True(result.needRecompile);
            var converted = (IAutoGRAPHSettings[])result.settingsArray;
            Assert.True(Assert.IsType<DataSortSettings>(converted[0]).sortData);
            Assert.Equal("data", Assert.IsType<DataSourceSettings>(converted[1]).dataFolder);
        }

        /// <summary>A device imported from the old program's settings with a remote host keeps its own sort setting; the host joins its source settings.</summary>
        [Fact]
        public void ImportedRemoteHostKeepsTheDevicesSortSetting()
        {
            var module = (global::AGInterfaces.IAutoGRAPHModule)BuiltInModulesTests.AddToScheme(typeof(AutoGRAPHShell.UI.Modules.OnlineDeviceProvider.OnlineDeviceProvider));
            object groupCommon = null, elementCommon = null, elementIndividual = null;
            object source = new IAutoGRAPHSettings[] { new DataSortSettings { sortData = true }, new DataSourceSettings() };
            module.ImportSettings(ElementType.Device, "AutoGRAPHImporter", new Dictionary<string, string> { { "remoteHost", "example.org" } }, null,
                new IAutoGRAPHSettings[] { new ModIndSettings { initialPort = 2225 } }, ref groupCommon, ref source, ref elementCommon, ref elementIndividual, 0);
            var imported = (IAutoGRAPHSettings[])source;
            Assert.True(Assert.IsType<DataSortSettings>(imported[0]).sortData);
            Assert.Equal("example.org", Assert.Single(Assert.IsType<DataSourceSettings>(imported[1]).remotePoints).hostName);
        }
    }
}
