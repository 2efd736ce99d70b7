/*
 * Computes per-device parameter mileages from technical-control-only source files and keeps the
 * results on disk in the directory of the first such file. CalculateMileages walks the files in
 * order, reusing saved per-file results when the settings hash and the neighbouring files still
 * match, otherwise recalculating through the technical-control provider, and stores the combined
 * total in the inherited per-device dictionary. GetFullPrmMileages reads that dictionary first and
 * falls back to the saved data, while GetPrmMileagesOnDate sums saved per-file values up to a
 * date. GetAllPropertyTechControl lists parameter properties from the properties registry module.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using AGInterfaces;
using AutoGRAPHShell.Classes;
using AutoGRAPHShell.Extenders;
using AutoGRAPHShell.Modules.TechControl;
using AutoGRAPHShell.Modules.PropertiesRegistry;
using AutoGRAPHShell.UI.Classes.ModuleProviders;
using AutoGRAPHShell.UI.Controls;
using TKCommon.SystemConfiguration;
using IAutoGRAPHShellUI = AGInterfaces.UI.IAutoGRAPHShell;

namespace AutoGRAPHShell.UI.Modules.TechControl
{
    public sealed class TechControl : AutoGRAPHShell.Modules.TechControl.TechControl
    {
        /// <summary>
        /// Reads and writes the saved Mileage for a directory; the constructor always uses the
        /// local-disk implementation.
        /// </summary>
        private readonly IMileageIO _mileageIO;
        public TechControl(IAutoGRAPHShell shell) : base(shell)
        {
            _mileageIO = new LocalDiskMileageIO();
        }

        /// <summary>
        /// Returns null when the registry module is absent, when no grouped settings come back, or
        /// when no read-only directory property named "ПРМ" exists; otherwise returns the read-only
        /// children of that directory.
        /// </summary>
        public RegistryProperty[] GetAllPropertyTechControl(Guid device)
        {
            InstalledModule tempModule = AppStartup.AppSettings.propertiesRegistryModule;
            if (tempModule == null)
            {
                return null;
            }
            var elemType = AppStartup.AppSettings.CreateElementSources(ElementType.DeviceProfile, (GlobalSettings)AppStartup.AppSettings);
            IAutoGRAPHSettings[] getCommonSettings = tempModule.getGroupableCommonSettings(device,
                InheritType.NotInherit,
                elemType.ElementGuids,
                elemType.ElementTreeViewNodes,
                false,
                out var _);
            List<IAutoGRAPHSettings[]> settings = new List<IAutoGRAPHSettings[]> { getCommonSettings };
            if (settings == null || settings.Count == 0)
            {
                return null;
            }
            var tempSet = settings[0];
            // Only the first settings entry is inspected, and only if it is a GrpComSettings with
            // properties.
            if (tempSet != null && tempSet.Length != 0 && tempSet[0] is GrpComSettings grp && grp.properties != null)
            {
                var prm = grp.properties.FirstOrDefault(e => e.name == "ПРМ" && e.IsDirectory && e.IsReadOnly);
                if (prm != null)
                {
                    return grp.properties.Where(e => e.ParentID == prm.ID && e.IsReadOnly).ToArray();
                }
            }

            return null;
        }

        /// <summary>
        /// Returns true only if at least one file had to be recalculated; a false result can also
        /// mean cancellation or that the device has no usable source files.
        /// </summary>
        public bool CalculateMileages(Guid device, CancellationToken ct, Action<int, Guid> reportProgress, Action<bool, Guid> setIsBusy)
        {
            var sources = _shell.GetSourcesInfo(device);
            if (sources == null)
            {
                RemovePrmValues(device);
                return false;
            }

            var fileSources = sources.Where(e => e.sourceType == SourceType.TechControlOnly).ToArray();
            if (fileSources.Length == 0)
            {
                RemovePrmValues(device);
                return false;
            }

            // Serves as the moving cursor for the current file; prev and next are kept alongside
            // it so each file is judged together with its neighbours.
            var firstFileSource = fileSources.FirstOrDefault();
            var path = GetDefaultDirectory(firstFileSource);
            if (path == null)
            {
                RemovePrmValues(device);
                return false;
            }

            var settingsHash = ((IAutoGRAPHShellUI)_shell).GetAffectCalculationSettingsHash(device);
            var mileage = new Mileage(device, settingsHash);
            var savedMileage = _mileageIO.Load(path);
            // Saved results count only when the hash of the calculation-affecting settings is
            // byte-for-byte equal; a changed setting forces every file to be recalculated.
            bool sameSettings = savedMileage != null && settingsHash.SequenceEqual(savedMileage.SettingsHash);

            // Cancellation here returns before the busy flag is raised, so no matching reset is
            // needed.
            if (ct.IsCancellationRequested)
            {
                return false;
            }

            bool any = false;
            setIsBusy(true, device);
            reportProgress(0, device);
            var savedFiles = CreateMileageDictionary(savedMileage);
            SourceInfo prev = null;
            for (int i = 0; i < fileSources.Length; i++)
            {
                if (ct.IsCancellationRequested)
                {
                    setIsBusy(false, device);
                    // A progress value of -1 marks the end of the run, both on cancellation and on
                    // normal completion.
                    reportProgress(-1, device);
                    return false;
                }

                var next = i < fileSources.Length - 1 ? fileSources[i + 1] : null;

                FileMileage fileMileage;
                // Short-circuiting matters: the saved entry is read only after ContainsKey
                // succeeds, and fileMileage takes the saved value only when all three checks pass;
                // otherwise it is recalculated.
                if (!sameSettings || !savedFiles.ContainsKey(firstFileSource.fileName)
                    || !IsSameFile(prev, firstFileSource, next, fileMileage = savedFiles[firstFileSource.fileName]))
                {
                    fileMileage = CalculateFileMileage(device, prev, firstFileSource, next);
                    any = true;
                }

                mileage.AddMileage(fileMileage);
                prev = firstFileSource;
                firstFileSource = next;

                // Percent rounded to nearest: with 3 files, i = 0 gives 100 * 1 / 3 + 0.5 = 33.83,
                // so 33; i = 2 gives 100.5, so 100.
                reportProgress((int)(100.0 * (i + 1) / fileSources.Length + 0.5), device);
                if (any)
                {
                    // Once any file has been recalculated, the whole mileage is saved after each
                    // later file too, so progress survives a cancellation.
                    _mileageIO.Save(mileage, path);
                }
                Thread.Sleep(300);
            }

            // This cache is what GetFullPrmMileages returns first for the device.
            _devicePrmMileages[device] = AutoGRAPHShell.Modules.TechControl.TechControl.CalculateFullMileage(mileage.FileMileages, ct);
            setIsBusy(false, device);
            reportProgress(-1, device);
            return any;
        }

        private static Dictionary<string, FileMileage> CreateMileageDictionary(Mileage mileage)
        {
            // Keys saved entries by the current file name; entries without current file info are
            // dropped, and a null mileage gives an empty dictionary.
            return mileage?.FileMileages.Where(e => e != null && e.CurrDeviceFileInfo != null).ToDictionary(e => e.CurrDeviceFileInfo.FileName, e => e)
                ?? new Dictionary<string, FileMileage>(0);
        }

        /// <summary>
        /// A saved result is reusable only if the previous, current and next files all still match,
        /// because the stored value was computed with those neighbours.
        /// </summary>
        private static bool IsSameFile(SourceInfo prev, SourceInfo curr, SourceInfo next, FileMileage fileMileage)
        {
            return IsSameFile(prev, fileMileage.PrevDeviceFileInfo)
                && IsSameFile(curr, fileMileage.CurrDeviceFileInfo)
                && IsSameFile(next, fileMileage.NextDeviceFileInfo);
        }

        private static bool IsSameFile(SourceInfo source, DeviceFileInfo deviceFileInfo)
        {
            // Two missing neighbours (the first or last file) count as a match.
            if (source == null && deviceFileInfo == null)
            {
                return true;
            }

            if (source == null || deviceFileInfo == null)
            {
                return false;
            }

            // Compares only the time of day truncated to whole seconds plus the length, so
            // 10:15:30.9 and 10:15:30.2 with equal size match; the date part is not compared.
            return (int)source.fileWriteDateTime.TimeOfDay.TotalSeconds == (int)deviceFileInfo.FileLastModifiedTime.TimeOfDay.TotalSeconds
                && source.fileLength == deviceFileInfo.FileSize;
        }

        private FileMileage CalculateFileMileage(Guid device, SourceInfo prev, SourceInfo curr, SourceInfo next)
        {
            var prevDeviceFileInfo = CreateDeviceFileInfo(prev);
            var currDeviceFileInfo = CreateDeviceFileInfo(curr);
            var nextDeviceFileInfo = CreateDeviceFileInfo(next);
            // The neighbouring sources are passed along with the current one; each resulting
            // parameter value is stamped with the current UTC time.
            var cMileage = ((TechControlProvider)_shell.TechControl).GetParameterValues(device, prev, curr, next, null, null, CancellationToken.None, null);
            return new FileMileage(prevDeviceFileInfo, currDeviceFileInfo, nextDeviceFileInfo,
                cMileage.reportTimeSpan.startDateTime, cMileage.reportTimeSpan.endDateTime, cMileage.prmsValues.Select(e => new PrmMileage(e.Key, DateTime.UtcNow, e.Value)).ToArray());
        }

        private string GetDefaultDirectory(Guid device)
        {
            return GetDefaultDirectory(_shell.GetSourcesInfo(device)?.Where(e => e.sourceType == SourceType.TechControlOnly).FirstOrDefault());
        }

        private static string GetDefaultDirectory(SourceInfo source)
        {
            if (source != null)
            {
                return Path.GetDirectoryName(source.fullFileName);
            }
            return null;
        }

        /// <summary>
        /// Returns an empty array when the device has no technical-control source or nothing is
        /// saved.
        /// </summary>
        public PrmMileage[] GetPrmMileagesOnDate(Guid device, DateTime date, CancellationToken ct)
        {
            var directory = GetDefaultDirectory(device);
            if (directory == null)
            {
                return new PrmMileage[0];
            }
            var mileage = _mileageIO.Load(directory);
            if (mileage == null || mileage.FileMileages.Any() == false)
            {
                return new PrmMileage[0];
            }
            return GetPrmMileagesOnDate(device, mileage.FileMileages, date, ct);
        }

        private PrmMileage[] GetPrmMileagesOnDate(Guid device, FileMileage[] fileMileages, DateTime date, CancellationToken ct)
        {
            // Seeds every parameter name seen in any file with a null value at the requested date,
            // so names with no contribution still appear.
            Dictionary<string, PrmMileage> parameters = fileMileages.SelectMany(e => e.Parameters).Select(m => m.Name).Distinct().ToDictionary(e => e, e => new PrmMileage(e, date, null));

            var fileMileage = fileMileages.FirstOrDefault();
            // Dates before the first file's start or after the last file's end yield only the
            // null-valued seeds.
            if (fileMileage == null || date < fileMileage.StartDate)
            {
                return parameters.Values.ToArray();
            }

            var lastFileMileage = fileMileages.LastOrDefault();
            if (lastFileMileage == null || date > lastFileMileage.EndDate)
            {
                return parameters.Values.ToArray();
            }

            var tmpFileMileages = fileMileages;
            for (int i = 0; i < tmpFileMileages.Length; i++)
            {
                var file = tmpFileMileages[i];
                // Stops at the first file starting after the date, which relies on the files being
                // ordered by start date.
                if (ct.IsCancellationRequested || date < file.StartDate)
                {
                    break;
                }

                PrmMileage[] fileParameters = file.Parameters;
                // For the file whose span contains the date, the saved totals are replaced by a
                // fresh calculation with the date passed to the provider.
                if (date >= file.StartDate && date < file.EndDate)
                {
                    var deviceFileMileage = _shell.GetSourcesInfo(device).FirstOrDefault(e => e.fileName == file.CurrDeviceFileInfo.FileName);
                    if (deviceFileMileage == null)
                    {
                        // A file whose source is no longer listed is skipped entirely, its saved
                        // values included.
                        continue;
                    }
                    var cmp = ((TechControlProvider)_shell.TechControl).GetParameterValues(device, null, deviceFileMileage, null, null, date, CancellationToken.None, null);
                    fileParameters = cmp.prmsValues.Select(e => new PrmMileage(e.Key, date, e.Value)).ToArray();
                }

                for (int j = 0; j < fileParameters.Length; j++)
                {
                    if (ct.IsCancellationRequested)
                    {
                        break;
                    }
                    var parameter = fileParameters[j];
                    // A null total takes the first value as is; later nulls add zero, so 5, null,
                    // 3 sums to 8.
                    if (parameters[parameter.Name].Value.HasValue)
                    {
                        parameters[parameter.Name].Value += parameter.Value.GetValueOrDefault();
                    }
                    else
                    {
                        parameters[parameter.Name].Value = parameter.Value;
                    }
                }
            }

            return parameters.Values.ToArray();
        }

        /// <summary>
        /// Results loaded from disk are cached per device; null results are not cached, so the next
        /// call tries the disk again.
        /// </summary>
        public override PrmMileagesOnPeriod GetFullPrmMileages(Guid device, CancellationToken ct)
        {
            if (_devicePrmMileages.ContainsKey(device))
            {
                return _devicePrmMileages[device];
            }

            var directory = GetDefaultDirectory(device);
            if (directory == null)
            {
                return null;
            }

            var mileage = _mileageIO.Load(directory);
            if (mileage == null)
            {
                return null;
            }

            var calculatedMileage = AutoGRAPHShell.Modules.TechControl.TechControl.CalculateFullMileage(mileage.FileMileages, ct);
            if (calculatedMileage == null)
            {
                return null;
            }
            return _devicePrmMileages[device] = calculatedMileage;
        }
    }
}
