/*
 * Describes one implement's work in a geofence over a time span. The constructor converts the UTC
 * start and end to the given time zone. With a shell, it also loads the implement's name, its id
 * property and its units, and derives Width from the units' total lateral span. Units come from
 * the first module found that implements IProcessedAreaCalculation. The constructor leaves
 * TrackPoints unset, and SetEndTime moves only the end of the span.
 */
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using AGInterfaces;


namespace AutoGRAPHFieldsProcessing
{
    public class ImplementTrackPoints
    {

        public Guid ImplementId;

        public Guid GeoFence;

        public string Name;

        public string Id;

        public Unit[] Units;

        public double Width;

        public ReportTimeSpan Time;

        public TrackPoint[] TrackPoints;

        public ImplementTrackPoints(Guid implementId, DateTime startTime, DateTime endTime, TimeZoneInfo timeZoneInfo, Guid geoFenceGuid, IAutoGRAPHShell shell = null)
        {
            this.ImplementId = implementId;
            this.GeoFence = geoFenceGuid;
            // ConvertTimeFromUtc throws for a DateTime whose Kind is Local, so start and end must
            // be UTC or Unspecified.
            this.Time = new ReportTimeSpan(TimeZoneInfo.ConvertTimeFromUtc(startTime, timeZoneInfo), TimeZoneInfo.ConvertTimeFromUtc(endTime, timeZoneInfo));

            // Without a shell, Name, Id and Units stay null and Width stays 0.
            if (shell == null)
            {
                return;
            }

            GroupOrElementInfo groupOrElementInfo = shell.GetElementNodeInfo(ElementType.implement, implementId);
            if (groupOrElementInfo != null)
            {
                this.Name = groupOrElementInfo.Name;
            }

            RegistryProperty registryProperty = new RegistryProperty(StringResources.Lookup(28171));
            shell.PropertiesRegistry.GetProps(ElementType.implement, implementId, true, registryProperty, default(DateTime));
            this.Id = registryProperty.value as string;

            // The loop below reads Units.Length, so it needs an array here.
            this.Units = GetImplementUnits(shell, implementId);

            // Left and right are taken from the units alone, so the span covers only the units.
            // Example: one unit with offset 2 and width 2 covers 1 to 3, and Width comes out 2.
            double left = double.MaxValue;
            double right = double.MinValue;
            Unit[] units = this.Units;
            for (int i = 0; i < units.Length; i++)
            {
                Unit unit = units[i];
                // Gaps between units count toward the span. Two units of width 2 at offsets -3 and
                // 3 give left -4 and right 4, so Width is 8.
                double unitLeft = unit.Offset - unit.Width / 2.0;
                double unitRight = unit.Offset + unit.Width / 2.0;
                if (unitLeft < left)
                {
                    left = unitLeft;
                }
                if (unitRight > right)
                {
                    right = unitRight;
                }
            }

            // With no units the sentinels are never replaced, so Width is set to 0 directly
            // instead of MinValue minus MaxValue.
            this.Width = units.Length == 0 ? 0.0 : right - left;
        }

        private static Unit[] GetImplementUnits(IAutoGRAPHShell shell, Guid implementId)
        {
            // When no module matches, FirstOrDefault yields Guid.Empty and the result of
            // GetModuleInfo decides what follows; a null result gives no units.
            Guid[] moduleGuids = shell.GetModulesGuidArray((IAutoGRAPHModule m) => m is IProcessedAreaCalculation);
            Guid guid = moduleGuids.FirstOrDefault<Guid>();

            ModuleInfo moduleInfo = shell.GetModuleInfo(guid);
            if (moduleInfo == null)
            {
                return new Unit[0];
            }

            // A module that doesn't implement the interface also gives an empty array.
            IProcessedAreaCalculation processedAreaCalculation = (moduleInfo.module as IProcessedAreaCalculation);
            if (processedAreaCalculation == null)
            {
                return new Unit[0];
            }

            return processedAreaCalculation.GetUnits(implementId);
        }

        public void SetEndTime(DateTime dateTime, TimeZoneInfo timeZoneInfo)
        {
            // Only the end changes, and the start keeps its converted value.
            this.Time.endDateTime = TimeZoneInfo.ConvertTimeFromUtc(dateTime, timeZoneInfo);
        }
    }
}
