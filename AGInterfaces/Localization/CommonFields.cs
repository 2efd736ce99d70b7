using System;
using System.Linq;

namespace AGInterfaces.Localization
{
    /// <summary>
    /// The texts the shell shares between its windows. The translator lists the public fields and the language file
    /// replaces their values (TranslatorForm, LocalizationStorage); until then each text is its own name.
    /// </summary>
    public class CommonFields
    {
        public string StrPropertyTableToolTip = "StrPropertyTableToolTip";
        /// <summary>The captions of the trip sharers' types (in the order of the trips selector's TripSharerType).</summary>
        public string[] arr_TripSharer = { "EngineSwitchOff", "EngineStart", "IgnitionOn", "IgnitionOff", "ExternalPowerOn", "ExternalPowerOff", "VoltageCheck",
            "LevelCheck", "SensorCheck", "GFStartStop", "DowFileChange", "DateTime", "DayOfYear", "DayOfMonth", "DayOfWeek", "TimeOfDay", "Sensor", "Counter",
            "Event", "Status", "GeoFence", "Areas" };
        public string UpdaterCantFind = "UpdaterCantFind";
        public string UpdaterFileNotAvailable = "UpdaterFileNotAvailable";
        public string UpdaterRestarting = "UpdaterRestarting";
        public string UpdaterSuccessfully = "UpdaterSuccessfully";
        public string str_All = "str_All";
        public string str_And = "str_And";
        public string str_ApplySettings = "str_ApplySettings";
        public string str_AreaCalculation = "str_AreaCalculation";
        public string str_Basic = "str_Basic";
        public string str_Common = "str_Common";
        public string str_CommonOptions = "str_CommonOptions";
        public string str_Consumptions = "str_Consumptions";
        public string str_Copy = "str_Copy";
        public string str_CreateOrOpenUserDataFolderError = "str_CreateOrOpenUserDataFolderError";
        public string str_Cut = "str_Cut";
        public string str_Days = "str_Days";
        public string str_Delete = "str_Delete";
        public string str_DeleteSchemeQuestion = "str_DeleteSchemeQuestion";
        public string str_Distances = "str_Distances";
        public string str_Driver = "str_Driver";
        public string str_Drivers = "str_Drivers";
        public string str_DrivingQuality = "str_DrivingQuality";
        public string str_Engines = "str_Engines";
        public string str_FieldName = "str_FieldName";
        public string str_File = "str_File";
        public string str_FileCreated = "str_FileCreated";
        public string str_FileIsntCreated = "str_FileIsntCreated";
        public string str_FileModified = "str_FileModified";
        public string str_Final = "str_Final";
        public string str_FinalParams = "str_FinalParams";
        public string str_FuelLevels = "str_FuelLevels";
        public string str_FullScreen = "str_FullScreen";
        public string str_GeoFence = "str_GeoFence";
        public string str_GeoFences = "str_GeoFences";
        public string str_Group = "str_Group";
        public string[] str_GroupsDesc = { "str_GroupsDesc" };
        public string str_Hours = "str_Hours";
        public string str_HoursShort = "str_HoursShort";
        public string str_IDs = "str_IDs";
        public string str_Implement = "str_Implement";
        public string str_Implements = "str_Implements";
        public string str_IndividualOptions = "str_IndividualOptions";
        public string str_Insert = "str_Insert";
        public string str_InsertDirectory = "str_InsertDirectory";
        public string str_Interval = "str_Interval";
        public string str_KBSec = "str_KBSec";
        public string str_Levels = "str_Levels";
        public string str_Loading = "str_Loading";
        public string str_MinutesShort = "str_MinutesShort";
        public string str_MonitoringObject = "str_MonitoringObject";
        public string str_MonitoringObjects = "str_MonitoringObjects";
        public string str_Months = "str_Months";
        public string str_NoOptions = "str_NoOptions";
        public string str_NotAllowed = "str_NotAllowed";
        public string str_NotAllowedAdminRequest = "str_NotAllowedAdminRequest";
        public string str_OLEClientCount = "str_OLEClientCount";
        public string str_OnlineData = "str_OnlineData";
        public string str_OpenNewerSchemeQuestion = "str_OpenNewerSchemeQuestion";
        public string str_Or = "str_Or";
        public string str_Paste = "str_Paste";
        public string str_Pressures = "str_Pressures";
        public string str_Ready = "str_Ready";
        public string str_RebootShellQuestion = "str_RebootShellQuestion";
        public string str_Remaining = "str_Remaining";
        public string str_ReopenSchemeInformation = "str_ReopenSchemeInformation";
        public string str_ReportData = "str_ReportData";
        public string str_RestoreCurrentSchemeQuestion = "str_RestoreCurrentSchemeQuestion";
        public string str_RestoreDesktopQuestion = "str_RestoreDesktopQuestion";
        public string str_RootGroup = "str_RootGroup";
        public string str_Rotations = "str_Rotations";
        public string str_SaveCurrentSchemeQuestion = "str_SaveCurrentSchemeQuestion";
        public string str_SaveDesktopFileError = "str_SaveDesktopFileError";
        public string str_SaveModifiedSchemeQuestion = "str_SaveModifiedSchemeQuestion";
        public string str_SaveNewerSchemeError = "str_SaveNewerSchemeError";
        public string str_Saving = "str_Saving";
        public string str_Scheme = "str_Scheme";
        public string str_SchemeIsModified = "str_SchemeIsModified";
        public string str_SecondsShort = "str_SecondsShort";
        public string str_Sensors = "str_Sensors";
        public string str_Speed = "str_Speed";
        public string str_TableParams = "str_TableParams";
        public string str_Tabular = "str_Tabular";
        public string str_Tachograph = "str_Tachograph";
        public string str_Tanks = "str_Tanks";
        public string str_Task = "str_Task";
        public string str_Tasks = "str_Tasks";
        public string str_TechControl = "str_TechControl";
        public string str_Temperatures = "str_Temperatures";
        public string str_ThereAreExceptions = "str_ThereAreExceptions";
        public string str_UserParam = "str_UserParam";
        public string str_Version = "str_Version";
        public string str_WaitingForLogin = "str_WaitingForLogin";
        public string str_WorkingTimeControl = "str_WorkingTimeControl";
        public string str_Years = "str_Years";
        public string str_false = "str_false";
        public string str_true = "str_true";

        /// <summary>Texts of the server's error codes (Value: the code); the language file fills them.</summary>
        public LookUpEditItem[] DataLoaderErrors = new LookUpEditItem[0];

        /// <summary>The kinds of a registry property as a list to choose from (Value: the PropType).</summary>
        public LookUpEditItem[] RepositoryTypeGridColumnItems = Enum.GetValues(typeof(PropType)).Cast<PropType>()
            .Select(type => new LookUpEditItem(type, type.ToString())).ToArray();

        /// <summary>Descriptions of the events the program logs (ID: the event's number); the language file fills them.</summary>
        public EventDescription[] EventDescriptions = new EventDescription[0];

        /// <summary>The event descriptions by event number, as RefillEventInfo last took them from EventDescriptions.</summary>
        public System.Collections.Generic.Dictionary<int, string> EventInfo { get; } = new System.Collections.Generic.Dictionary<int, string>();

        /// <summary>Takes the event descriptions again after the language file has replaced EventDescriptions.</summary>
        public void RefillEventInfo()
        {
            EventInfo.Clear();
            foreach (EventDescription description in EventDescriptions)
                if (description != null) EventInfo[description.ID] = description.Description;
        }
    }
}
