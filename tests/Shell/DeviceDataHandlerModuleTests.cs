using System.Linq;
using AGInterfaces;
using AutoGRAPHShell.Modules.DeviceDataHandler;
using Xunit;

namespace Tests.Shell
{
    public class DeviceDataHandlerModuleTests
    {
        [Fact]
        public void SchemeGetsTheHandlerWithItsCommonAndDeviceSettings()
        {
            var module = BuiltInModulesTests.AddToScheme(typeof(AutoGRAPHShell.UI.Modules.DeviceDataHandler.DeviceDataHandler));
            Assert.IsType<ModComSettings>(Assert.Single(module.GetSettingsObject(null, SettingsType.ModComSettings, ElementType.Module)));
            Assert.IsType<CalcPrmsSettings>(module.GetSettingsObject(null, SettingsType.GroupOrElementSettings, ElementType.Device)[0]);
            Assert.Null(module.GetSettingsObject(null, SettingsType.ModComSettings, ElementType.GeoFence));
        }

        [Fact]
        public void TechControlCountsByCalendarHoursAndFinalNumericParametersOnly()
        {
            var calcPrms = new CalcPrmsSettings
            {
                parameters = new DeviceParametersGroup[]
                {
                    new DeviceParametersGroup { name = "Counters", caption = "Counters" },
                    new DeviceParameter { name = "Mileage", caption = "Mileage", list = DevPrmsType.Final, returnType = ReturnType.Double },
                    new DeviceParameter { name = "Driver", caption = "Driver", list = DevPrmsType.Final, returnType = ReturnType.String },
                    new DeviceParameter { name = "Speed", caption = "Speed", list = DevPrmsType.Tabular, returnType = ReturnType.Double },
                }
            };

            var prms = AutoGRAPHShell.Modules.DeviceDataHandler.DeviceDataHandler.getTechControlPrms(calcPrms, "months", "hours");

            Assert.Equal(new[] { "Months", "Hours", "Mileage" }, prms.Select(p => p.name));
            Assert.Equal(new[] { "months", "hours", "Mileage" }, prms.Select(p => p.caption));
        }
    }
}
