/*
 * COM automation surface of the shell, exposed to outside clients as one interface with a fixed
 * IID. Most blocks pair a count property with a settable index property, such as GroupsNum with
 * GroupIndex or TripsNum with TripIndex, and follow each pair with read-only values that take no
 * index argument. The blocks run from groups and cars through trips, entries and coordinate
 * entries, with separate blocks for checkpoints, named properties and trash points. Long
 * computations are started and awaited through method pairs and polled through status properties.
 * The events interface declares OnEndComputing and OnEndFieldsComputing beside them.
 */
using System.Runtime.InteropServices;

namespace AutoGRAPHShell.UI.OleServer
{
    /// <summary>
    /// The Guid fixes the IID that early-bound clients compile against. With no InterfaceType
    /// attribute the interface is exposed as dual, so each member's declaration order sets its
    /// vtable slot and generated dispatch ID. New members go at the end, and existing ones keep
    /// their order.
    /// </summary>
    [Guid("F5EF148F-5059-43D0-9F70-71DBAE21EAB3")]
    [ComVisible(true)]
    public interface IAutoGRAPHAutomation
    {
        string CurrentVersion { get; }
        int GroupsNum { get; }
        /// <summary>
        /// The Group* and Car* getters below take no index argument, so any choice among groups or
        /// cars has to come from state such as these settable indexes. SetGroupIndexByFileName and
        /// SetCarIndexByDevice further down take a file name or a device number instead.
        /// </summary>
        int GroupIndex { get; set; }
        int GroupCarsNum { get; }
        int CarIndex { get; set; }
        string GroupName { get; }
        string GroupAddress { get; }
        string GroupContacts { get; }
        int CarDevice { get; }
        string CarModel { get; }
        string CarNumber { get; }
        string CarAlias { get; }
        string CarTelNum { get; }
        double CarLatitude { get; }
        double CarLongitude { get; }
        double CarCourse { get; }
        double CarSpeed { get; }
        /// <summary>
        /// Times cross this interface as strings, including FirstTime and LastTime in the computing
        /// methods. Their text format is therefore set by the implementation, not by COM date
        /// marshalling.
        /// </summary>
        string CarParkTime { get; }
        string CarLastTime { get; }
        string CarLastATime { get; }
        int CarFlags { get; }
        string CarCheckPointsFile { get; }

        void ShowApplication();
        void HideApplication();
        /// <summary>
        /// These methods name a car by group file name plus device number rather than through
        /// CarIndex.
        /// </summary>
        void GoToCarLastPosition(string GroupFileName, int CarDevice);
        void GoToCarLastTrack(string GroupFileName, int CarDevice);

        /// <summary>
        /// Unlike the car and trip blocks, the checkpoint value properties below are settable as
        /// well as readable.
        /// </summary>
        int CheckPointsNum { get; }
        int CheckPointIndex { get; set; }
        string CheckPointName { get; set; }
        string CheckPointAddress { get; set; }
        string CheckPointID { get; set; }
        double CheckPointLatitude { get; set; }
        double CheckPointLongitude { get; set; }
        int CheckPointRadius { get; set; }
        int CheckPointFixTime { get; set; }
        int CheckPointWeekDays { get; set; }

        void LoadChPFromFile(string FileName);
        void SaveChPToFile(string FileName);
        void ClearCheckPoints();
        /// <summary>
        /// Latitude comes before longitude. AddCheckPointEx repeats this argument list and appends
        /// FixTime and WeekDays, which match the CheckPointFixTime and CheckPointWeekDays
        /// properties.
        /// </summary>
        void AddCheckPoint(string Name, string Address, string ID, double Latitude, double Longitude, int Radius);
        void AddCheckPointEx(string Name, string Address, string ID, double Latitude, double Longitude, int Radius, int FixTime, int WeekDays);

        string WorkDirectory { get; }

        void DeleteCheckPoint();

        string GroupFileName { get; }

        void SetCarChPParameters(string GroupFileName, int CarDevice, int CarDefault, string CarCheckPointsFile, int CarCallPointsByPark, int CarCallPointsByParkTime, int CarCallPointsBySens, int CarCallPointsBySensIndex, int CarCallPointsBySensTime, string CarGeoZonesFile);
        void SetGroupIndexByFileName(string GroupFileName);
        /// <summary>
        /// StartComputing and WaitForComputing take identical six-argument lists, and the
        /// fields-computing pair and its Ex pair do the same, so a signature change to one member
        /// of a pair means changing its partner. The Busy, Percents and Check getters and the
        /// settable Timeout next to each pair form the polling side.
        /// </summary>
        void StartComputing(string GroupFileName, int CarDevice, string FirstTime, string LastTime, string DataSource, int TakeTripsSetup);

        int ComputingBusy { get; }
        int ComputingPercents { get; }
        int ComputingCheck { get; }
        /// <summary>
        /// Entries, through TripEntriesNum with EntryIndex, and coordinate entries, through
        /// TripCrdEntriesNum with CrdEntryIndex, repeat this count-and-index layout further down.
        /// </summary>
        int TripsNum { get; }
        int TripIndex { get; set; }
        int TripCase { get; }
        string TripStartName { get; }
        string TripStartAddress { get; }
        string TripStartIDP { get; }
        double TripStartLongitude { get; }
        double TripStartLatitude { get; }
        string TripStartRealTime { get; }
        string TripStartRegTime { get; }
        string TripEndName { get; }
        string TripEndAddress { get; }
        string TripEndIDP { get; }
        double TripEndLongitude { get; }
        double TripEndLatitude { get; }
        string TripEndRealTime { get; }
        string TripEndRegTime { get; }
        double TripDistance { get; }
        string TripRealCont { get; }
        string TripRegCont { get; }
        string TripMoveCont { get; }
        string TripParkCont { get; }
        double TripMaxSpeed { get; }
        double TripAverSpeed { get; }
        double TripMotor1Hours { get; }
        double TripMotor1MoveHours { get; }
        double TripMotor1ParkHours { get; }
        double TripMotor1Fuel { get; }
        double TripMotor2Hours { get; }
        double TripMotor2MoveHours { get; }
        double TripMotor2ParkHours { get; }
        double TripMotor2Fuel { get; }
        int TripEntriesNum { get; }
        int EntryIndex { get; set; }
        int EntryID { get; }
        string EntryStartName { get; }
        string EntryStartAddress { get; }
        string EntryStartIDP { get; }
        double EntryStartLongitude { get; }
        double EntryStartLatitude { get; }
        string EntryStartRealTime { get; }
        string EntryEndName { get; }
        string EntryEndAddress { get; }
        string EntryEndIDP { get; }
        double EntryEndLongitude { get; }
        double EntryEndLatitude { get; }
        string EntryEndRealTime { get; }
        double EntryDistance { get; }
        int EntryParkCntr { get; }
        string EntryRealCont { get; }
        string EntryMoveCont { get; }
        string EntryParkCont { get; }
        double EntryMaxSpeed { get; }
        double EntryAverSpeed { get; }
        double EntryMotor1Hours { get; }
        double EntryMotor1MoveHours { get; }
        double EntryMotor1ParkHours { get; }
        double EntryMotor1Fuel { get; }
        double EntryMotor2Hours { get; }
        double EntryMotor2MoveHours { get; }
        double EntryMotor2ParkHours { get; }
        double EntryMotor2Fuel { get; }

        void WaitForComputing(string GroupFileName, int CarDevice, string FirstTime, string LastTime, string DataSource, int TakeTripsSetup);

        int ComputingTimeout { get; set; }

        void EnterPassword(string Password);
        /// <summary>
        /// CreateAlways, WaitForCompleted and similar options here and in the other export methods
        /// are declared as int, not bool. Scripts therefore pass numbers, and the implementation
        /// decides which numbers it accepts.
        /// </summary>
        void ExportTrackToFile(string FileName, int PropDefault, string Placemark, int TrackThick, int TrackColorIndex, int IconTypes, int TimeOffset, int CreateAlways, int WaitForCompleted);

        int TripCrdEntriesNum { get; }
        int CrdEntryIndex { get; set; }
        string CrdEntryTime { get; }
        double CrdEntryLatitude { get; }
        double CrdEntryLongitude { get; }
        double CrdEntryDistance { get; }
        double CrdEntrySpeed { get; }
        int CrdEntrySensor1 { get; }
        int CrdEntrySensor2 { get; }
        int CrdEntrySensor3 { get; }
        int CrdEntrySensor4 { get; }
        int CrdEntrySensor5 { get; }
        int CrdEntrySensor6 { get; }

        /// <summary>
        /// This string-keyed counterpart to writing CrdEntryIndex picks the coordinate entry by
        /// time text.
        /// </summary>
        void SetCrdEntryIndexByTime(string Time);

        string CarHandle { get; }
        string TrackCrdsStr { get; }
        string CarRoute { get; }
        string CarDrivers { get; }

        void ExportListToFile(string FileName, string ListType, string ListKind, int Add, int CreateAlways);

        int CrdEntryFlags { get; }
        int CarSensor1 { get; }
        int CarSensor2 { get; }
        int CarSensor3 { get; }
        int CarSensor4 { get; }
        int CarSensor5 { get; }
        int CarSensor6 { get; }
        int TripSensor1Cntr { get; }
        double TripSensor1Distance { get; }
        string TripSensor1Cont { get; }
        int TripSensor2Cntr { get; }
        double TripSensor2Distance { get; }
        string TripSensor2Cont { get; }
        int TripSensor3Cntr { get; }
        double TripSensor3Distance { get; }
        string TripSensor3Cont { get; }
        int TripSensor4Cntr { get; }
        double TripSensor4Distance { get; }
        string TripSensor4Cont { get; }
        int TripSensor5Cntr { get; }
        double TripSensor5Distance { get; }
        string TripSensor5Cont { get; }
        int TripSensor6Cntr { get; }
        double TripSensor6Distance { get; }
        string TripSensor6Cont { get; }
        /// <summary>
        /// This is a settable name and value pair with PropertyCheck as its read-only companion.
        /// The later Ex variants instead pass the name through CmnExPropertySet, or through
        /// CarExPropertySet with a serial number, and read or write the value through
        /// CmnExPropertyValue and CarExPropertyValue.
        /// </summary>
        string PropertyName { get; set; }
        string PropertyValue { get; set; }

        void WaitForInitializing();
        void SetCarIndexByDevice(int CarDevice);
        void ExportDataToFile(string FileName, int DataTypes, int CreateAlways);

        string TripEntriesListTypeName { get; set; }
        string TripEntriesListKindName { get; set; }
        int PropertyCheck { get; }
        string CrdEntryDriverID { get; }
        /// <summary>
        /// This property and the Counters12Array to Counters78Array properties are typed object, so
        /// they reach COM as VARIANTs whose element layout this declaration does not fix.
        /// TrackCrdsStr is the string-typed alternative.
        /// </summary>
        object TrackCrdsArray { get; }
        string CurrentGroupFileName { get; }
        int CurrentCarDevice { get; }
        int CurrentTripIndex { get; }

        void Sleep(int Milliseconds);

        string EntryStartType { get; }
        string EntryStartChannel { get; }
        string EntryStartPlanTime { get; }
        string EntryEndType { get; }
        string EntryEndChannel { get; }
        string EntryEndPlanTime { get; }
        string EntryPlanCont { get; }
        double TripTank1StartLevel { get; }
        double TripTank1EndLevel { get; }
        double TripTank2StartLevel { get; }
        double TripTank2EndLevel { get; }
        double EntryTank1StartLevel { get; }
        double EntryTank1EndLevel { get; }
        double EntryTank2StartLevel { get; }
        double EntryTank2EndLevel { get; }
        int CrdEntryLLS1 { get; }
        int CrdEntryLLS2 { get; }
        int CrdEntryLLS3 { get; }
        int CrdEntryLLS4 { get; }
        int CrdEntryLLS5 { get; }
        int CrdEntryLLS6 { get; }
        int CrdEntryLLS7 { get; }
        int CrdEntryLLS8 { get; }
        int TripCntr12EntriesNum { get; }
        int TripCntr34EntriesNum { get; }
        object Counters12Array { get; }
        object Counters34Array { get; }
        string TripRouteName { get; }

        void ExportCarsToFile(string FileName, string CarDevices, int PropDefault, string Comment, string Placemark, int TimeOffset, int CreateAlways, int WaitForCompleted);

        /// <summary>
        /// Numbered channels are separate members split across the interface. Sensors 1 to 6 and
        /// tanks 1 and 2 sit earlier, while sensors 7 and 8, tanks 3 and 4 and counters 56 and 78
        /// sit here and below. A client that reads all channels therefore uses both places, and
        /// another channel would need new members appended at the end.
        /// </summary>
        int CrdEntrySensor7 { get; }
        int CrdEntrySensor8 { get; }
        string CrdEntryChPName { get; }
        string CrdEntryChPAddress { get; }
        string CrdEntryChPID { get; }

        void SetCurrentCoords(double Latitude, double Longitude);

        int CurrentCheckPointIndex { get; }
        int CarSensor7 { get; }
        int CarSensor8 { get; }
        double TripTank3StartLevel { get; }
        double TripTank3EndLevel { get; }
        double TripTank4StartLevel { get; }
        double TripTank4EndLevel { get; }
        int TripSensor7Cntr { get; }
        double TripSensor7Distance { get; }
        string TripSensor7Cont { get; }
        int TripSensor8Cntr { get; }
        double TripSensor8Distance { get; }
        string TripSensor8Cont { get; }
        int TripCntr56EntriesNum { get; }
        int TripCntr78EntriesNum { get; }
        double EntryTank3StartLevel { get; }
        double EntryTank3EndLevel { get; }
        double EntryTank4StartLevel { get; }
        double EntryTank4EndLevel { get; }
        object Counters56Array { get; }
        object Counters78Array { get; }
        string CarGeoZonesFile { get; }
        string CrdEntryGeoZName { get; }
        string CrdEntryGeoZAddress { get; }
        string CrdEntryGeoZID { get; }
        string CrdEntryDriverName { get; }
        string TripDriverName { get; }
        string TripDriverID { get; }

        void CmnExPropertySet(string PropertyName);
        void CarExPropertySet(string PropertyName, int SerNum);

        string CmnExPropertyValue { get; set; }
        string CarExPropertyValue { get; set; }

        void StartFieldsComputing(string GroupFileName, int CarDevice, string FirstTime, string LastTime, string DataSource, double WorkWidth, int WorkSensor);
        void WaitForFieldsComputing(string GroupFileName, int CarDevice, string FirstTime, string LastTime, string DataSource, double WorkWidth, int WorkSensor);

        int FieldsComputingTimeout { get; set; }
        int FieldsComputingBusy { get; }
        int FieldsComputingPercents { get; }
        int FieldsComputingCheck { get; }
        double CurrentLatitude { get; }
        double CurrentLongitude { get; }
        double CurrentAltitude { get; }
        string CarPlacement { get; }

        void ShowAddress(string City, string Street, string House);
        void FindNearestAddress(string City, string Street, string House, double Latitude, double Longitude, int MaxDistance);

        string CurrentTime { get; }

        void ReceiveOnlineData(int CarDevice);

        string TripImplementNames { get; }
        string TripImplementIDs { get; }
        string FieldsList { get; set; }

        /// <summary>
        /// The Ex pair replaces the group file and single car with a DevicesList string and an int
        /// Type, and takes widths, offsets and sensors as strings whose list format the
        /// implementation defines.
        /// </summary>
        void StartFieldsComputingEx(int Type, string DevicesList, string FirstTime, string LastTime, string DataSource, string WorkWidths, string WorkOffsets, string WorkSensors);
        void WaitForFieldsComputingEx(int Type, string DevicesList, string FirstTime, string LastTime, string DataSource, string WorkWidths, string WorkOffsets, string WorkSensors);

        int FieldsComputingTotalPercents { get; }
        double TripTotalArea { get; }
        double TripComplArea { get; }
        double TripIncomplArea { get; }
        double TripOverArea { get; }
        int TripOverCntrMax { get; }

        /// <summary>
        /// Trash points are addressed by a guidStr string rather than through a cursor. The Add
        /// methods return a string, and the update, go-to and radius setters return bool.
        /// </summary>
        string AddTrashPointByAddress(string Name, string Id, int Radius, string Address);
        /// <summary>
        /// Longitude comes before latitude here, which is the reverse of AddCheckPoint and
        /// SetCurrentCoords.
        /// </summary>
        string AddTrashPointByCoords(string Name, string Id, int Radius, double Lon, double Lat);
        bool UpdateTrashPoint(string guidStr, string Name, string Id);
        bool GoToTrashPoint(string guidStr);
        string GetTrashPointName(string guidStr);
        string GetTrashPointId(string guidStr);
        string GetTrashPointParent(string guidStr);
        double GetTrashPointLatitude(string guidStr);
        double GetTrashPointLongitude(string guidStr);
        int GetTrashPointRadius(string guidStr);
        bool SetTrashPointRadius(string guidStr, int Radius);
    }
}
