/*
 * Computes per-parameter values and time intervals for technical-control parameters of one device,
 * and lists those parameters, both through the device data handler module set in the shell
 * settings. GetParameterValues fetches the parameter list, seeds every alias with zero and an
 * empty interval, and loads data for the current source and its optional previous and next
 * neighbours through ReportInfo.GetReportInfo into one DataArrays. It then finds
 * maintenance-flagged samples in the loaded update flags and stores the difference of each
 * parameter's column between the chosen start and end samples. Both public methods run their work
 * as a delegate passed to Shell.InCrossWorking and return its result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

using AGInterfaces;
using AGInterfaces.UI;
using AutoGRAPHShell.Classes.ModuleProviders;
using AutoGRAPHShell.Extenders;
using IDeviceDataHandler = AGInterfaces.UI.IDeviceDataHandler;


namespace AutoGRAPHShell.UI.Classes.ModuleProviders
{
    public partial class TechControlProvider : AutoGRAPHShell.Classes.ModuleProviders.TechControlProvider, AGInterfaces.UI.ModuleProviders.ITechControlProvider
    {
        /// <summary>
        /// Casts the configured tech-control module instance to ITechControl on every access; the
        /// cast throws if the module is of another type.
        /// </summary>
        ITechControl TechControlModule => (ITechControl)Shell.settings.techControlModule.Module;
        internal TechControlProvider(ShellProvider provider, InstalledModule module) : base(provider, module) { }
        /// <summary>
        /// Returns null when no device data handler is configured or it gives no parameter list;
        /// otherwise returns an info object with one entry per alias, left at zero and an empty
        /// interval wherever data or maintenance marks are missing.
        /// </summary>
        public TechControlPrmsInfo GetParameterValues (Guid guid, SourceInfo prevSourceInfo, SourceInfo currSourceInfo, SourceInfo nextSourceInfo, DateTime? startDateTime, DateTime? endDateTime, CancellationToken cancel, ReportProgress reportProgress)
        {
            return Shell.InCrossWorking (() =>
            {
                InstalledModule m = (InstalledModule)Shell.settings.deviceDataHandlerModule;
                if (m != null)
                {
                    IAutoGRAPHShell p = m.CreateShellProvider(Shell);

                    IDeviceDataHandler h = (IDeviceDataHandler)m.Module;

                    DevPrmInfo[] prms = h.GetTechControlPrms(p, guid);

                    if (prms != null)
                    {
                        // ToDictionary throws if two parameters share an alias, so aliases must be
                        // unique.
                        TechControlPrmsInfo i = new TechControlPrmsInfo
                        {
                            prmsValues = prms.ToDictionary(e => e.alias, e => (double)0),

                            prmsIntervals = prms.ToDictionary (e => e.alias, e => ReportTimeSpan.Empty)
                        };

                        // Data is merged only when each given neighbour comes from the same
                        // database GUID and source type as the current source; otherwise the
                        // zero-filled defaults are returned.
                        if (currSourceInfo != null && (prevSourceInfo == null || (currSourceInfo.dataBaseGuid == prevSourceInfo.dataBaseGuid && currSourceInfo.sourceType == prevSourceInfo.sourceType)) && (nextSourceInfo == null || (currSourceInfo.dataBaseGuid == nextSourceInfo.dataBaseGuid && currSourceInfo.sourceType == nextSourceInfo.sourceType)))
                        {
                            DataArrays r = new DataArrays();

                            // Only the non-null check of GetInitComputeInfo's result is used here,
                            // and r is the same DataArrays later handed to GetReportInfo under
                            // this device guid.
                            if (h.GetInitComputeInfo(p, guid, r, null, null, ImagesSize.Small, ImagesSize.Small, null, null, null, null, default, null, false, null, null, null, false, null) != null && currSourceInfo.dataBaseGuid != Guid.Empty && currSourceInfo.sourceType != SourceType.None)
                            {
                                IEnumerable<InstalledModule> hms = m.GetLinkedModules(typeof(IDeviceDataHandler));

                                // The handler that reads the data is the linked module whose GUID
                                // equals the current source's database GUID; if none matches, the
                                // defaults are returned.
                                InstalledModule hm = hms.FirstOrDefault(e => e.GUID == currSourceInfo.dataBaseGuid);

                                if (hm != null)
                                {
                                    // Sources are collected as next, current, previous; the debug
                                    // line below reverses them, so with all three it logs e.g.
                                    // "prev.dat (curr.dat) next.dat", with the current file in
                                    // parentheses.
                                    List<SourceInfo> sourceInformations = new List<SourceInfo>();

                                    if (nextSourceInfo != null)
                                        sourceInformations.Add(nextSourceInfo);

                                    sourceInformations.Add(currSourceInfo);

                                    if (prevSourceInfo != null)
                                        sourceInformations.Add(prevSourceInfo);

                                    SourceInfo[] sis = sourceInformations.ToArray();

                                    Shell.Logger.LogDebug(string.Join(" ", sis.AsEnumerable().Reverse().Select(e => e != currSourceInfo ? e.fileName : "(" + e.fileName + ")")));

                                    Dictionary<Guid, DataArrays> rps = new Dictionary<Guid, DataArrays>();

                                    rps.Add (guid, r);

                                    Dictionary<Guid, SourceInfo[]> sds = new Dictionary<Guid, SourceInfo[]>();

                                    sds.Add (guid, sis);

                                    ReportInfo.GetReportInfo(Shell, (IAutoGRAPHShell)hm.CreateShellProvider(Shell), hm, p, m, null, null, null, null, null, rps, sds, currSourceInfo.dataBaseGuid, currSourceInfo.sourceType, ReportTimeSpan.Empty, -1, null, null, cancel, reportProgress, true, false, null, null, null);

                                    // Requires one loader entry per source, since loader lengths
                                    // are used below as segment boundaries inside the merged
                                    // arrays.
                                    if (r.tabular != null && r.loadersInfo.Length == sis.Length)
                                    {
                                        DateTime[] udts = r.udt;

                                        // Without explicit bounds the search covers all samples,
                                        // and the overall span starts as the full timestamp range
                                        // before being narrowed.
                                        int sIndex = 0, eIndex = udts.Length - 1;

                                        i.reportTimeSpan.startDateTime = udts[sIndex];

                                        i.reportTimeSpan.endDateTime = udts[eIndex];

                                        if (startDateTime != null)
                                            sIndex = udts.getIndexByDateTime(startDateTime.Value);

                                        // The end bound is resolved with PositionType.Right, while
                                        // the start bound uses the default position.
                                        if (endDateTime != null)
                                            eIndex = udts.getIndexByDateTime(endDateTime.Value, PositionType.Right);

                                        foreach (DevPrmInfo v in prms)
                                        {
                                            Array tab;

                                            ReturnType rt = v.returnType;

                                            double cf = 1;

                                            string vn = v.alias;

                                            // "Scheme Front Value" takes its difference over the
                                            // timestamp array itself, and "Pulse Run" over the run
                                            // array scaled down by 1000, so a raw difference of
                                            // 5000 yields 5.
                                            if (vn == "Scheme Front Value")
                                                tab = udts;

                                            else if (vn == "Pulse Run")
                                            {
                                                tab = r.run;

                                                cf = 1000;
                                            }

                                            else
                                            {
                                                int ci = v.creationIndex;

                                                // A station parameter with no return type is read
                                                // from the column three past its creation index and
                                                // treated as Type_11.
                                                if (rt == ReturnType.Null && v.type == DeviceParameterType.Station)
                                                {
                                                    rt = ReturnType.Type_11;

                                                    ci += 3;
                                                }

                                                tab = r.tabular[ci];
                                            }

                                            // The update-flag column is always creationIndex + 1,
                                            // even when the data column was shifted for a station
                                            // parameter.
                                            if (tab != null && r.tabular[v.creationIndex + 1] is ValueUpdateType[] vups)
                                            {
                                                if (prevSourceInfo == null)
                                                {
                                                    // Without a previous source, the first maintenance
                                                    // sample from sIndex marks the start.
                                                    int sbp = Array.FindIndex(vups, sIndex, e => e.HasFlag(ValueUpdateType.Maintenance));

                                                    if (sbp >= 0)
                                                    {
                                                        int efp;

                                                        // With two loaders, asl is the first segment's
                                                        // length: e.g. asl = 100 and sbp = 80 means the end
                                                        // is the first maintenance sample at index 100 or
                                                        // later, else the last one at or before 99; with one
                                                        // loader the end is the last maintenance sample at
                                                        // or before eIndex.
                                                        if (r.loadersInfo.Length == 2)
                                                        {
                                                            int asl = r.loadersInfo[0].length;

                                                            efp = sbp >= asl ? sbp : Array.FindIndex(vups, asl, e => e.HasFlag(ValueUpdateType.Maintenance));

                                                            if (efp < 0)
                                                                efp = Array.FindLastIndex(vups, asl - 1, e => e.HasFlag(ValueUpdateType.Maintenance));
                                                        }

                                                        else
                                                            efp = Array.FindLastIndex(vups, eIndex, e => e.HasFlag(ValueUpdateType.Maintenance));

                                                        // Values are written only for a non-inverted range,
                                                        // so an end found before the start leaves the
                                                        // defaults.
                                                        if (sbp <= efp)
                                                        {
                                                            // The difference function is picked by the return
                                                            // type's numeric value and applied between the two
                                                            // sample indexes inclusive of their positions.
                                                            i.prmsValues[v.alias] = ArrayOperations.getDiffAsDouble[(int)rt] (tab, sbp, efp) / cf;

                                                            i.prmsIntervals[v.alias] = new ReportTimeSpan (udts[sbp], udts[efp]);
                                                        }
                                                    }
                                                }

                                                else if (prevSourceInfo != null && nextSourceInfo != null)
                                                {
                                                    // With both neighbours, the current source's samples
                                                    // span [pl, ol): the start is the first maintenance
                                                    // sample at pl or later, and the end is that same
                                                    // sample if it already lies past ol, else the first
                                                    // one from ol, else the last one before ol.
                                                    int pl = r.loadersInfo[0].length;

                                                    int it = Array.FindIndex(vups, pl, e => e.HasFlag(ValueUpdateType.Maintenance));

                                                    if (it >= 0)
                                                    {
                                                        int ol = pl + r.loadersInfo[1].length;

                                                        int ei = it >= ol ? it : Array.FindIndex(vups, ol, e => e.HasFlag(ValueUpdateType.Maintenance));

                                                        if (ei < 0)
                                                            ei = Array.FindLastIndex(vups, ol - 1, e => e.HasFlag(ValueUpdateType.Maintenance));

                                                        if (it <= ei)
                                                        {
                                                            i.prmsValues[v.alias] = ArrayOperations.getDiffAsDouble[(int)rt] (tab, it, ei) / cf;

                                                            i.prmsIntervals[v.alias] = new ReportTimeSpan (udts[it], udts[ei]);
                                                        }
                                                    }
                                                }

                                                else if (prevSourceInfo != null && nextSourceInfo == null)
                                                {
                                                    // With only a previous source, the start is the
                                                    // first maintenance sample at or after the previous
                                                    // segment's length and the end the last one at or
                                                    // before eIndex; no ordering check is made here.
                                                    int pl = r.loadersInfo[0].length;

                                                    int sif = Array.FindIndex(vups, pl, e => e.HasFlag(ValueUpdateType.Maintenance));

                                                    if (sif >= 0)
                                                    {
                                                        int eif = Array.FindLastIndex(vups, eIndex, e => e.HasFlag(ValueUpdateType.Maintenance));

                                                        i.prmsValues[v.alias] = ArrayOperations.getDiffAsDouble[(int)rt] (tab, sif, eif) / cf;

                                                        i.prmsIntervals[v.alias] = new ReportTimeSpan (udts[sif], udts[eif]);
                                                    }
                                                }
                                            }
                                        }

                                        // The overall span is widened to cover every interval that
                                        // was actually found; if none was, it keeps the full
                                        // timestamp range set earlier.
                                        ReportTimeSpan[] tss = i.prmsIntervals.Values.Where(e => e != ReportTimeSpan.Empty).ToArray();

                                        if (tss.Any())
                                        {
                                            i.reportTimeSpan.startDateTime = tss.Min(e => e.startDateTime);

                                            i.reportTimeSpan.endDateTime = tss.Max(e => e.endDateTime);
                                        }
                                    }
                                }
                            }
                        }

                        // The info object is returned whenever a parameter list exists, even if no
                        // data was merged.
                        return i;
                    }
                }

                return null;
            }, null);
        }
        /// <summary>
        /// Returns the handler's technical-control parameter list for the device guid, using a
        /// shell provider created from the same device data handler module; unlike
        /// GetParameterValues, no null check is made on the module.
        /// </summary>
        public DevPrmInfo[] GetParameters (Guid guid) =>
                                                        Shell.InCrossWorking (() =>
                                                        {
                                                            InstalledModule winterMod = (InstalledModule)Shell.settings.deviceDataHandlerModule;

                                                            IAutoGRAPHShell winterProvider = winterMod.CreateShellProvider(Shell);

                                                            return ((IDeviceDataHandler)winterMod.Module).GetTechControlPrms(winterProvider, guid);
                                                        }, null);
    }
}
