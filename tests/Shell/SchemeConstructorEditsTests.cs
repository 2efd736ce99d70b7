using System;
using System.Collections.Generic;
using AGInterfaces;
using AutoGRAPHShell;
using AutoGRAPHShell.Classes;
using AutoGRAPHShell.Modules.ProcessedAreaCalculation;
using KML;
using Xunit;

namespace Tests.Shell
{
    public class SchemeConstructorEditsTests
    {
        private static AutoGRAPHShell.InstalledModule Install(GlobalSettingsConstructor constructor, GlobalSettings settings, Type type)
        {
            var info = Assert.Single(GlobalSettingsConstructor.availableModules, m => m.Type == type);
            return constructor.installModuleAsync(settings, info, new Dictionary<AutoGRAPHShell.InstalledModule, string>(),
                null, null, null, null, null, null, null).GetAwaiter().GetResult();
        }

        [Fact]
        public void DeletedModuleLeavesSchemeItsSlotAndTheLinksToIt()
        {
            var constructor = GlobalSettingsConstructor.GetInstance<GlobalSettingsConstructor>();
            var settings = new GlobalSettings();
            var image = Install(constructor, settings, typeof(AutoGRAPHShell.UI.Modules.MainImageSelector.MainImageSelector));
            var zone = Install(constructor, settings, typeof(AutoGRAPHShell.UI.Modules.TimeZoneSelector.TimeZoneSelector));
            zone.LinkedModules = new[] { image, zone };

            new ModuleConstructor(settings, constructor).DeleteModule(image);

            Assert.Equal(new[] { zone }, settings.installedModules);
            Assert.Null(settings.mainImageSelectorModule);
            Assert.Equal(new[] { null, zone }, zone.LinkedModules);
        }

        [Fact]
        public void PreviousSettingsAreTheReplacedOnesAndOtherwiseTheCurrent()
        {
            var constructor = GlobalSettingsConstructor.GetInstance<GlobalSettingsConstructor>();
            var settings = new GlobalSettings();
            var zone = Install(constructor, settings, typeof(AutoGRAPHShell.UI.Modules.TimeZoneSelector.TimeZoneSelector));
            var previous = new IAutoGRAPHSettings[0];
            var current = new IAutoGRAPHSettings[0];
            zone.IndividualSettings = current;

            var prev = new PrevSettingsDelegatesShell(zone, previous, null, settings);

            Assert.Same(previous, prev.getMyPrevSettings(SettingsType.Common, ElementType.CommonSetts));
            Assert.Same(current, prev.getMyPrevSettings(SettingsType.ModuleIndividual, ElementType.CommonSetts));
        }

        private static KMLSinglePoint P(double lat, double lon) => new KMLSinglePoint(lat, lon, 0);

        [Fact]
        public void GeofenceSquareAndPerimeterAreMeasuredOnTheGround()
        {
            // A square of 0.01 degree at the equator: about 1113 m a side.
            const double side = 6371008.8 * Math.PI / 180 * 0.01;
            var polygon = new KMLPolygon(Guid.NewGuid(), "field", null, new[] { P(0, 0), P(0, 0.01), P(0.01, 0.01), P(0.01, 0) });

            var measured = ProcessedAreaCalculationHybrid.CalculateSquarePerimeter(polygon);

            Assert.InRange(measured.Item1, side * side * 0.999, side * side * 1.001);
            Assert.InRange(measured.Item2, side * 4 * 0.999, side * 4 * 1.001);

            polygon.Holes.Add(new List<KMLSinglePoint> { P(0, 0), P(0, 0.005), P(0.005, 0.005), P(0.005, 0) });
            var withHole = ProcessedAreaCalculationHybrid.CalculateSquarePerimeter(polygon);
            Assert.InRange(withHole.Item1, side * side * 0.749, side * side * 0.751);
            Assert.Equal(measured.Item2, withHole.Item2, 6);

            var line = new KMLPolygon(Guid.NewGuid(), "line", null, new[] { P(0, 0), P(0, 0.01) });
            Assert.Equal(Tuple.Create(0.0, 0.0), ProcessedAreaCalculationHybrid.CalculateSquarePerimeter(line));
        }
    }
}
