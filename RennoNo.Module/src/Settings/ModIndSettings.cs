/*
 * Keeps the loader's tunable values: request attempts, loading period, age of old data, default
 * port, panel view mode, block size, thread count and display flags. Each numeric value has
 * inclusive Min and Max constants and a Default constant. The constructor fills every value from
 * its Default, so a new object passes IsCorrect. IsCorrect stops at the first invalid value and
 * returns false, while Correct clamps the same values into range instead of rejecting them. Both
 * rely on CheckNumFord, FixNum and the two enum predicates. Neither method looks at LogPath, the
 * booleans or the serialized period and server members.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AGInterfaces;
using Polenter.Serialization;
using MsgPack.Serialization;
using ServerProtocol.Structure;

namespace RennoNo.Module.Settings
{
    public class ModIndSettings : IAutoGRAPHSettings, ICorrectableSettings
    {
        /// <summary>
        /// Manual is 0, and each other member's value is the number in its name. All of them lie
        /// inside the 0..3600 range used to check LoadingPeriodLength. That property is a plain
        /// int, though, so any value in range passes, not only these members.
        /// </summary>
        public enum PeriodLength
        {
            Manual = 0,
            S5 = 5, S10 = 10, S15 = 15, S30 = 30, S60 = 60, S120 = 120, 
            S180 = 180, S300 = 300, S600 = 600, S1800 = 1800, S3600 = 3600,
        }
        /// <summary>
        /// OneWindow and TabPagePerServer reuse the values of LeftToRight (0) and Tabbed (1), so a
        /// stored 0 or 1 carries both names, and only 0 and 1 count as valid modes.
        /// </summary>
        public enum ViewMode
        {
            LeftToRight = 0,
            Tabbed = 1,
            /// <summary>The names the panel shows the modes under.</summary>
            OneWindow = LeftToRight,
            TabPagePerServer = Tabbed
        }
        public const SettingsType Type = SettingsType.InternalDevLoadSettings;

        /// <summary>
        /// Both bounds are inclusive in IsCorrect and Correct, so 0 and 10 attempts are both
        /// accepted.
        /// </summary>
        public const int MinRequestAttempts = 0;
        public const int DefaultRequestAttempts = 3;
        public const int MaxRequestAttempts = 10;

        public const int MinLoadingPeriodLength = 0;
        /// <summary>
        /// The constructor casts this to int, so a new object starts with a LoadingPeriodLength of
        /// 0.
        /// </summary>
        public const PeriodLength DefaultLoadingPeriodLength = PeriodLength.Manual;
        public const int MaxLoadingPeriodLength = 3600;

        public const int MinAgeOfOldData = 1;
        public const int DefaultAgeOfOldData = 4;
        public const int MaxAgeOfOldData = 199;

        public const int MinDefaultPort = 1;
        public const int DefaultDefaultPort = 2230;
        public const int MaxDefaultPort = 65535;

        /// <summary>
        /// Block size is checked only against this lower bound: both IsCorrect and Correct pass no
        /// maximum.
        /// </summary>
        public const int MinMinDeviceBlockSize = 1;

        public const int DefaultMinDeviceBlockSize = 30;

        public const int MinMaxLoadingThreadCount = 1;
        public const int DefaultMaxLoadingThreadCount = 4;
        public const int MaxMaxLoadingThreadCount = 8;

        public string[] Descriptions
        {
            get
            {
                return new string[]
                {
                    "disallow-request-time-btn.text",
                    "disallow-case-load-manual",
                    "sending-loading-msg-attempts-yo2"
                };
            }
        }

        public System.Drawing.Image Image => null;


        /// <summary>
        /// Starts as an empty string, so LogPath is not null on a new object. Neither IsCorrect nor
        /// Correct checks it.
        /// </summary>
        private string logPath = "";

        public string LogPath { get => logPath;
            set => logPath = value; }

        private int requestAttempts;
        public int RequestAttempts
        {
            get => requestAttempts;
            set => requestAttempts = value;
        }

        private int loadingPeriodLength;
        public int LoadingPeriodLength
        {
            get => loadingPeriodLength;
            set => loadingPeriodLength = value;
        }

        private bool disallowDownloadOldData;
        public bool DisallowDownloadOldData
        {
            get => disallowDownloadOldData;
            set => disallowDownloadOldData = value;
        }

        private int ageOfOldData;
        public int AgeOfOldData
        {
            get => ageOfOldData;
            set => ageOfOldData = value;
        }

        private int defaultPort;
        public int DefaultPort
        {
            get => defaultPort;
            set => defaultPort = value;
        }

        private ViewMode panelViewMode;
        public ViewMode PanelViewMode
        {
            get => panelViewMode;
            set => panelViewMode = value;
        }

        private bool displayRole;
        public bool DisplayRole
        {
            get => displayRole;
            set => displayRole = value;
        }

        private bool displayServerVersion;
        public bool DisplayServerVersion
        {
            get => displayServerVersion;
            set => displayServerVersion = value;
        }

        private int minDeviceBlockSize;
        public int MinDeviceBlockSize
        {
            get => minDeviceBlockSize;
            set => minDeviceBlockSize = value; 
        }

        private int maxLoadingThreadCount;
        public int MaxLoadingThreadCount
        {
            get => maxLoadingThreadCount;
            set => maxLoadingThreadCount = value;
        }

        private bool compressCompletedFiles;
        public bool CompressCompletedFiles
        {
            get => compressCompletedFiles;
            set => compressCompletedFiles = value;
        }

        /// <summary>
        /// MessagePackRuntimeType makes MsgPack store the concrete type, so an interface value such
        /// as WeeklyPeriodSetting or MonthlyPeriodSetting can be rebuilt on load. The constructor
        /// leaves it null.
        /// </summary>
        [MessagePackRuntimeType]
        public IPeriodSetting TachoLoadingSetting { get; set; }

        /// <summary>
        /// Both SharpSerializer and MsgPack skip this list, so it holds in-memory state only, and
        /// nothing in the constructor sets it.
        /// </summary>
        [ExcludeFromSerialization]
        [MessagePackIgnore]
        public List<Server> TempServers { get; set; }

        [MessagePackRuntimeType]
        public List<Server> ServersOnly { get; set; }

        /// <summary>
        /// Every range-checked value starts at its Default constant, so a fresh instance satisfies
        /// IsCorrect. DisallowDownloadOldData, DisplayRole and DisplayServerVersion start true.
        /// </summary>
        public ModIndSettings()
        {
            RequestAttempts = DefaultRequestAttempts;
            LoadingPeriodLength = (int)DefaultLoadingPeriodLength;
            AgeOfOldData = DefaultAgeOfOldData;
            DefaultPort = DefaultDefaultPort;
            MinDeviceBlockSize = DefaultMinDeviceBlockSize;
            MaxLoadingThreadCount = DefaultMaxLoadingThreadCount;
            DisallowDownloadOldData = true;
            PanelViewMode = ViewMode.LeftToRight;
            DisplayRole = true;
            DisplayServerVersion = true;
            CompressCompletedFiles = false;
        }

        /// <summary>
        /// The checks run in declaration order, and the first failure returns false without looking
        /// further. For example, RequestAttempts of 11 fails at once even when every other value is
        /// valid.
        /// </summary>
        public bool IsCorrect()
        {
            if (!CheckNumFord(RequestAttempts, MinRequestAttempts, MaxRequestAttempts))
            {
                return false;
            }
            if (!CheckNumFord(LoadingPeriodLength, MinLoadingPeriodLength, MaxLoadingPeriodLength))
            {
                return false;
            }
            if (!CheckNumFord(AgeOfOldData, MinAgeOfOldData, MaxAgeOfOldData))
            {
                return false;
            }
            if (!CheckNumFord(DefaultPort, MinDefaultPort, MaxDefaultPort))
            {
                return false;
            }
            // This passes only when PanelViewMode equals one of the values Enum.GetValues lists. A
            // stored (ViewMode)2 matches none of them and fails.
            if (!Enum.GetValues(typeof(ViewMode)).Cast<ViewMode>().Any(CheckEnumFord))
            {
                return false;
            }
            if (!CheckNumFord(MinDeviceBlockSize, MinMinDeviceBlockSize))
            {
                return false;
            }
            if (!CheckNumFord(MaxLoadingThreadCount, MinMaxLoadingThreadCount, MaxMaxLoadingThreadCount))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Brings each value outside its inclusive Min..Max range back into it; a view mode that is none of ViewMode's
        /// values becomes LeftToRight.
        /// </summary>
        public void Correct()
        {
            // FixNum clamps each value, so 12 attempts becomes 10 and -1 becomes 0, while 5 is
            // kept. A port of 70000 likewise becomes 65535.
            RequestAttempts = FixNum(RequestAttempts, MinRequestAttempts, MaxRequestAttempts);
            LoadingPeriodLength = FixNum(LoadingPeriodLength, MinLoadingPeriodLength, MaxLoadingPeriodLength);
            AgeOfOldData = FixNum(AgeOfOldData, MinAgeOfOldData, MaxAgeOfOldData);
            DefaultPort = FixNum(DefaultPort, MinDefaultPort, MaxDefaultPort);
            if (!Enum.GetValues(typeof(ViewMode)).Cast<ViewMode>().Any(CheckEnumFix))
            {
                PanelViewMode = ViewMode.LeftToRight;
            }
            // A size below 1 is raised to 1, but with no maximum given, large sizes are left as
            // they are.
            MinDeviceBlockSize = FixNum(MinDeviceBlockSize, MinMinDeviceBlockSize);
            MaxLoadingThreadCount = FixNum(MaxLoadingThreadCount, MinMaxLoadingThreadCount, MaxMaxLoadingThreadCount);
        }

        #region Helper
        /// <summary>
        /// Returns true when num is at least min and, if max is given, num is at most max. With min
        /// 1 and max 199, the value 199 passes and 200 fails.
        /// </summary>
        private bool CheckNumFord(int num, int min, int? max = null)
        {
            if (num < min)
            {
                return false;
            }
            if (max is null || num <= max.Value)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Works like CheckNumFord: a value below min yields min, a value above a given max yields
        /// max, and otherwise num is returned unchanged. A value that CheckNumFord accepts is
        /// therefore never altered.
        /// </summary>
        private int FixNum(int num, int min, int? max = null)
        {
            if (num < min)
            {
                return min;
            }
            if (!(max is null) && num > max.Value)
            {
                return max.Value; 
            }
            return num;
        }

        /// <summary>
        /// Serves as the Any predicate in IsCorrect. It is true only for the value PanelViewMode
        /// equals, so Any is true exactly when the current mode is a declared value.
        /// </summary>
        private bool CheckEnumFord(ViewMode mode)
        {
            if (PanelViewMode != mode)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Makes the same comparison as CheckEnumFord and serves Correct's decision on whether to
        /// reset PanelViewMode to LeftToRight.
        /// </summary>
        private bool CheckEnumFix(ViewMode mode)
        {
            if (PanelViewMode != mode)
            {
                return false;
            }
            return true;
        }
        #endregion
    }
}
