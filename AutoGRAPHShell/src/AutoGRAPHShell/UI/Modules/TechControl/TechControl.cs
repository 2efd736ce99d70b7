/*
 * Calculates, caches and sums per-file mileage parameters for a device. Its input is the device's
 * file sources taken in order. CalculateMileages reuses a cached per-file result when the
 * calculation-settings hash and the file fingerprints of the file and its neighbours still match.
 * Otherwise it recalculates that file through the shell's TechControlProvider. The growing Mileage
 * is saved through IMileageIO in the directory of the first file source, and the summed totals go
 * into _devicePrmMileages. GetFullPrmMileages reads those totals first and falls back to the disk
 * cache. GetPrmMileagesOnDate sums stored file totals up to a date, recomputing only the file
 * whose span holds that date.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Threading;
using TKCommon;
using AGInterfaces;
using AutoGRAPHShell.Classes;
using AutoGRAPHShell.Extenders;
using AutoGRAPHShell.Modules.PropertiesRegistry;
using AutoGRAPHShell.Modules.TechControl;
using AutoGRAPHShell.UI.Classes.ModuleProviders;
using System.IO;

namespace AutoGRAPHShell.UI.Modules.TechControl
{
    /// <summary>
    /// Модуль «Техконтроль».
    /// </summary>
    public sealed class TechControl : AutoGRAPHShell.Modules.TechControl.TechControl
    {
        /// <summary>
        /// Cache store; every read and write here passes the directory of the device's first file
        /// source as the path.
        /// </summary>
        private readonly IMileageIO _mileageIO;
        public TechControl(AGInterfaces.IAutoGRAPHShell shell) : base(shell)
        {
            _mileageIO = new LocalDiskMileageIO();
        }
        /// <summary>
        /// Returns the read-only child properties of the read-only directory whose name is the
        /// localized "tc.prm.motors" text, taken from the first grouped settings of the device. It
        /// returns null when the properties-registry module, the settings or that directory is
        /// absent.
        /// </summary>
        public override RegistryProperty[] GetAllPropertyTechControl(Guid device)
        {
            InstalledModule examplePRModule = AppState.AppSettings.propertiesRegistryModule;
            bool isSplitChecked;
            if (examplePRModule == null)
                return null;
            ElementSources trees = AppState.AppSettings.CreateElementSources(ElementType.Device, (GlobalSettings)AppState.AppSettings);

            IAutoGRAPHSettings[] rootSettings = examplePRModule.getGroupableCommonSettings(device, InheritType.OneLevel,
                trees.ElementGuids, trees.ElementTreeViewNodes, false, out isSplitChecked);
            if (rootSettings == null || rootSettings.Length == 0 ||
              !(rootSettings[0] is GrpComSettings rootsett) || rootsett.properties == null)
                return null;

            // A same-named property that is not both a directory and read-only is not matched.
            RegistryProperty lagMotorPRop = rootsett.properties.FirstOrDefault(t => t.name == Locale.Translate(
                    "tc.prm.motors", "Двигатели") && t.IsDirectory && t.IsReadOnly);
            if (lagMotorPRop != null)
                return rootsett.properties.Where(p => p.ParentID == lagMotorPRop.ID && p.IsReadOnly).ToArray();

            return null;
        }
        /// <summary>
        /// Returns true only when at least one file was recalculated instead of reused. It returns
        /// false when there are no sources, no file sources or no cache path, clearing parameter
        /// values in those cases, and also on cancellation.
        /// </summary>
        public bool CalculateMileages(Guid device, CancellationToken ct, Action<int, Guid> reportProgress, Action<bool, Guid> setIsBusy)
        {
            SourceInfo[] sources = _shell.GetSourcesInfo(device);
            if (sources == null)
            {
                RemovePrmValues(device);
                return false;
            }
            SourceInfo[] files = sources.Where(s => s.sourceType == SourceType.File).ToArray();
            if (files.Length == 0)
            {
                RemovePrmValues(device);
                return false;
            }
            SourceInfo firstFile = files.FirstOrDefault();
            string cachePath = GetCachePath(firstFile);
            if (cachePath == null)
            {
                RemovePrmValues(device);
                return false;
            }

            // The loaded cache is reused only when this hash equals the stored one byte for byte.
            byte[] paramsHash = ((AGInterfaces.UI.IAutoGRAPHShell)_shell).GetAffectCalculationSettingsHash(device);
            Mileage newMileage = new Mileage(device, paramsHash);
            Mileage loadMileage = _mileageIO.Load(cachePath);
            bool isSameHash = loadMileage != null && paramsHash.SequenceEqual(loadMileage.SettingsHash);
            // This check runs before setIsBusy, so an early cancel leaves the busy state and
            // progress untouched.
            if (ct.IsCancellationRequested)
                return false;

            bool isAddedMileage = false;
            setIsBusy(true, device);
            reportProgress(0, device);
            Dictionary<string, FileMileage> loadFileMileages = GetFileMileage(loadMileage);
            SourceInfo prevFile = null;
            SourceInfo currFile = firstFile;
            // Each file is validated together with its neighbours. With files A, B, C, B is
            // checked against the stored fingerprints of A and C. If D is appended later, C's
            // entry (whose next was null) no longer matches and C is recalculated.
            for (int i = 0; i < files.Length; ++i)
            {
                if (ct.IsCancellationRequested)
                {
                    setIsBusy(false, device);
                    reportProgress(-1, device);
                    return false;
                }
                int nextInd = i + 1;
                SourceInfo nextFile = nextInd >= files.Length ? null : files[nextInd];
                FileMileage fileMileage;
                // fileMileage is assigned inside the condition, only after the key is known to
                // exist.
                if (isSameHash && loadFileMileages.ContainsKey(currFile.fileName) &&
                    IsValidMileage(prevFile, currFile, nextFile, fileMileage = loadFileMileages[currFile.fileName]))
                    newMileage.AddMileage(fileMileage);
                else
                {
                    newMileage.AddMileage(CreateMileage(device, prevFile, currFile, nextFile));
                    isAddedMileage = true;
                }
                // Progress is rounded to the nearest percent. For 3 files: 33.33+0.5 gives 33,
                // 66.67+0.5 gives 67, 100+0.5 gives 100; -1 marks the end.
                reportProgress((int)(100.0 * (i + 1) / files.Length + 0.5), device);
                prevFile = currFile;
                currFile = nextFile;
                // Once any file has been recalculated, the whole Mileage built so far is saved
                // after every later file, including reused ones.
                if (isAddedMileage)
                    _mileageIO.Save(newMileage, cachePath);
                Thread.Sleep(300);
            }
            // These totals are what GetFullPrmMileages returns without touching the disk.
            _devicePrmMileages[device] = CalculateFullMileage(newMileage.FileMileages, ct);
            reportProgress(-1, device);
            setIsBusy(false, device);
            return isAddedMileage;
        }
        /// <summary>
        /// Indexes cached entries by current file name, dropping entries without current-file info;
        /// a null cache gives an empty map, so nothing is reused.
        /// </summary>
        private static Dictionary<string, FileMileage> GetFileMileage(Mileage loadMileage) =>
            loadMileage == null ? new Dictionary<string, FileMileage>(0) :
                loadMileage.FileMileages.Where(m => m != null && m.CurrDeviceFileInfo != null).ToDictionary(m => m.CurrDeviceFileInfo.FileName, m => m);
        private static bool IsValidMileage(SourceInfo prevFile, SourceInfo currFile, SourceInfo nextFile, FileMileage fileMileage)
        {
            return IsValidSourceInfoAndDeviceFileInfo(prevFile, fileMileage.PrevDeviceFileInfo) &&
                IsValidSourceInfoAndDeviceFileInfo(currFile, fileMileage.CurrDeviceFileInfo) &&
                IsValidSourceInfoAndDeviceFileInfo(nextFile, fileMileage.NextDeviceFileInfo);
        }
        /// <summary>
        /// Matches a source against a stored fingerprint. Two absent values match, and a single
        /// absent one does not. Otherwise the whole seconds of the time of day of the write time
        /// and the length must be equal. The date part is ignored: 10:15:30.7 and 10:15:30.2 both
        /// give 36930 and match even on different days.
        /// </summary>
        private static bool IsValidSourceInfoAndDeviceFileInfo(SourceInfo fi, DeviceFileInfo di)
        {
            if (fi == null && di == null)
                return true;
            if (fi == null || di == null)
                return false;
            if ((int)fi.fileWriteDateTime.TimeOfDay.TotalSeconds != (int)di.FileLastModifiedTime.TimeOfDay.TotalSeconds)
                return false;
            return fi.fileLength == di.FileSize;
        }
        /// <summary>
        /// Stores the three neighbour fingerprints with the result so IsValidMileage can detect
        /// later changes. Start and end come from the provider's report span, and each parameter is
        /// stamped with the current UTC time.
        /// </summary>
        private FileMileage CreateMileage(Guid device, SourceInfo prevFile, SourceInfo currFile, SourceInfo nextFile)
        {
            DeviceFileInfo prevDFI = CreateDeviceFileInfo(prevFile);
            DeviceFileInfo currDFI = CreateDeviceFileInfo(currFile);
            DeviceFileInfo nextDFI = CreateDeviceFileInfo(nextFile);
            AGInterfaces.UI.TechControlPrmsInfo mileages = ((TechControlProvider)_shell.TechControl).GetParameterValues(device, prevFile, currFile, nextFile,
                null, null, CancellationToken.None, null);
            return new FileMileage(prevDFI, currDFI, nextDFI, mileages.reportTimeSpan.startDateTime, mileages.reportTimeSpan.endDateTime,
                mileages.prmsValues.Select(p => new PrmMileage(p.Key, DateTime.UtcNow, p.Value)).ToArray());
        }
        /// <summary>
        /// Uses the same source selection as CalculateMileages, so readers find the cache written
        /// there.
        /// </summary>
        private string GetCachePath(Guid device)
        {
            SourceInfo[] sources = _shell.GetSourcesInfo(device);
            if (sources == null)
                return null;
            SourceInfo[] files = sources.Where(s => s.sourceType == SourceType.File).ToArray();
            if (files.Length == 0)
                return null;
            SourceInfo firstFile = files.FirstOrDefault();
            return GetCachePath(firstFile);
        }
        private static string GetCachePath(SourceInfo fi)
        {
            // Returns the containing directory, not the file path.
            return fi == null ? null : Path.GetDirectoryName(fi.fullFileName);
        }
        /// <summary>
        /// Returns an empty array when there is no cache path, no cache or no file entries.
        /// </summary>
        public override PrmMileage[] GetPrmMileagesOnDate(Guid device, DateTime date, CancellationToken ct)
        {
            string cachePath = GetCachePath(device);
            if (cachePath == null)
                return new PrmMileage[0];
            Mileage mileage = _mileageIO.Load(cachePath);
            if (mileage == null || !mileage.FileMileages.Any())
                return new PrmMileage[0];
            return GetPrmMileagesOnDate(device, mileage.FileMileages, date, ct);
        }
        /// <summary>
        /// Every parameter name seen in any file starts with a null value at date. The result
        /// always holds every name, and the values stay null when date lies before the first file
        /// or after the last. The loop expects files in time order and stops at the first file
        /// starting after date.
        /// </summary>
        private PrmMileage[] GetPrmMileagesOnDate(Guid device, FileMileage[] fileMileages, DateTime date, CancellationToken ct)
        {
            Dictionary<string, PrmMileage> totalMileage = fileMileages.SelectMany(fm => fm.Parameters).Select(pm => pm.Name)
                .Distinct().ToDictionary(n => n, n => new PrmMileage(n, date, null));
            FileMileage firstMileage = fileMileages.FirstOrDefault();
            if (firstMileage == null || date < firstMileage.StartDate)
                return totalMileage.Values.ToArray();
            FileMileage lastMileage = fileMileages.LastOrDefault();
            if (lastMileage == null || date > lastMileage.EndDate)
                return totalMileage.Values.ToArray();
            foreach (FileMileage fileMileage in fileMileages)
            {
                if (ct.IsCancellationRequested || date < fileMileage.StartDate)
                    break;
                PrmMileage[] fileMileageArray;
                // The file covering date, with start inclusive and end exclusive, is recomputed up
                // to date from its own source with no neighbours. Earlier files use their stored
                // totals. A file no longer among the sources is skipped.
                if (fileMileage.StartDate <= date && date < fileMileage.EndDate)
                {
                    SourceInfo fi = _shell.GetSourcesInfo(device).FirstOrDefault(s => s.fileName == fileMileage.CurrDeviceFileInfo.FileName);
                    if (fi == null)
                        continue;
                    fileMileageArray = ((TechControlProvider)_shell.TechControl).GetParameterValues(device, null, fi, null, null, date,
                            CancellationToken.None, null).prmsValues
                        .Select(p => new PrmMileage(p.Key, date, p.Value)).ToArray();
                }
                else
                    fileMileageArray = fileMileage.Parameters;
                for (int i = 0; i < fileMileageArray.Length; ++i)
                {
                    PrmMileage pm = fileMileageArray[i];
                    if (ct.IsCancellationRequested)
                        break;
                    // Summing keeps null until the first non-null value arrives, and later nulls
                    // count as 0. The values null, 5, null, 3 give null, 5, 5, 8.
                    if (totalMileage[pm.Name].Value != null)
                    {
                        totalMileage[pm.Name].Value += pm.Value.GetValueOrDefault();
                        continue;
                    }
                    totalMileage[pm.Name].Value = pm.Value;
                }
            }
            return totalMileage.Values.ToArray();
        }
        /// <summary>Просто возвращает значение из кэша, если оно есть</summary>
        /// <param name="device">Прибор, от которого необходимо получить показатели</param>
        /// <returns>Последние рассчитанные значения показателей пробега, если они есть</returns>
        public override PrmMileagesOnPeriod GetFullPrmMileages(Guid device, CancellationToken ct)
        {
            // Checks memory first, then computes from the disk cache and memoizes the result. A
            // null result is not stored, so the next call tries again.
            if (_devicePrmMileages.ContainsKey(device))
                return _devicePrmMileages[device];
            string cachePath = GetCachePath(device);
            if (cachePath == null)
                return null;
            Mileage loadMileage = _mileageIO.Load(cachePath);
            if (loadMileage == null)
                return null;
            PrmMileagesOnPeriod newValue = CalculateFullMileage(loadMileage.FileMileages, ct);
            if (newValue == null)
                return null;
            _devicePrmMileages[device] = newValue;
            return newValue;
        }
    }
}
