/*
 * Exposes the base viewer provider's trip, parameter, status, source and chart queries through
 * IViewerProvider. Each public method here builds a lambda that calls the base-class method of the
 * same name with its own arguments unchanged. It passes that lambda, with typeof(IViewer), to
 * Shell.InCrossWorking and returns what that call returns. These members keep no state and add no
 * logic beyond that wrapping.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using AGInterfaces;
using AGInterfaces.UI;
using AGInterfaces.UI.ModuleProviders;
using AutoGRAPHShell.Classes.ModuleProviders;

namespace AutoGRAPHShell.UI.Classes.ModuleProviders
{
    public partial class ViewerProvider : AutoGRAPHShell.Classes.ModuleProviders.ViewerProvider, IViewerProvider
    {
        /// <summary>
        /// The base. qualifier is required. C# overload resolution prefers this derived method with
        /// the same signature, so an unqualified call would bind back to it and recurse without
        /// end.
        /// </summary>
        public StageDataArrays GetCurrentTripStages(string name) => Shell.InCrossWorking(() => base.GetCurrentTripStages(name), typeof(IViewer));

        public DateTime GetDateTimeByDist(double dist, PositionType type) => Shell.InCrossWorking(() => base.GetDateTimeByDist(dist, type), typeof(IViewer));

        public double GetDistByDateTime(DateTime dt, PositionType type) => Shell.InCrossWorking(() => base.GetDistByDateTime(dt, type), typeof(IViewer));

        public GraphArrays GetCurrentTripGraph(string ordinateName, AbscissType abscissType) => Shell.InCrossWorking(() => base.GetCurrentTripGraph(ordinateName, abscissType), typeof(IViewer));

        /// <summary>
        /// This overload reads parameters at a single moment. The overload below takes a start and
        /// end time and returns a pair: the parameter dictionary and a DevSwitchPrmStatusInfo
        /// dictionary.
        /// </summary>
        public SortedDictionary<string, object> GetParams(DateTime dateTime, bool allAsInstant, IDisposable aga2Obj) => Shell.InCrossWorking(() => base.GetParams(dateTime, allAsInstant, aga2Obj), typeof(IViewer));

        public Tuple<SortedDictionary<string, object>, SortedDictionary<string, DevSwitchPrmStatusInfo>> GetParams(DateTime startDateTime, DateTime endDateTime, bool findUsingValues, IDisposable aga2Obj) => Shell.InCrossWorking(() => base.GetParams(startDateTime, endDateTime, findUsingValues, aga2Obj), typeof(IViewer));

        public bool TripsSelectorIsBusy() => Shell.InCrossWorking(() => base.TripsSelectorIsBusy(), typeof(IViewer));

        public SortedDictionary<string, object> GetMultitripParams(DateTime dateTime, TrackPoint[] points, bool allAsInstant) => Shell.InCrossWorking(() => base.GetMultitripParams(dateTime, points, allAsInstant), typeof(IViewer));

        /// <summary>
        /// The two overloads differ only by the explicit dateTime. Whatever moment the form without
        /// it uses is decided by the base class, not here.
        /// </summary>
        public SortedDictionary<string, DevSwitchPrmStatusInfo> GetStatuses(bool allAsInstant, IDisposable aga2Obj) => Shell.InCrossWorking(() => base.GetStatuses(allAsInstant, aga2Obj), typeof(IViewer));

        public SortedDictionary<string, DevSwitchPrmStatusInfo> GetStatuses(DateTime dateTime, bool allAsInstant, IDisposable aga2Obj) => Shell.InCrossWorking(() => base.GetStatuses(dateTime, allAsInstant, aga2Obj), typeof(IViewer));

        public SourceInfo GetSourceInfo() => Shell.InCrossWorking(() => base.GetSourceInfo(), typeof(IViewer));

        public SourceInfo GetSourceInfo(DateTime dateTime) => Shell.InCrossWorking(() => base.GetSourceInfo(dateTime), typeof(IViewer));

        public Tuple<SourceInfo[], SourceInfo[]> GetSourceInfoArray() => Shell.InCrossWorking(() => base.GetSourceInfoArray(), typeof(IViewer));

        public OnlineInfo GetDataArrays(DataArrays arrays) => Shell.InCrossWorking(() => base.GetDataArrays(arrays), typeof(IViewer));

        public DevPrmsGroupChartInfo[] GetCharts() => Shell.InCrossWorking(() => base.GetCharts(), typeof(IViewer));

        /// <summary>
        /// Like every other member, this passes typeof(IViewer), not the provider's own type, to
        /// InCrossWorking.
        /// </summary>
        public Dictionary<Guid, OnlineInfo[]> GetChildrenOnlineInfoArrays(Guid guid) => Shell.InCrossWorking(() => base.GetChildrenOnlineInfoArrays(guid), typeof(IViewer));
    }
}
