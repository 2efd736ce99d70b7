/*
 * Exposes vehicle groups, cars, computed trips, trip entries, track points, checkpoints and trash
 * points from the shell to COM automation clients through one stateful cursor-style object. The
 * constructor snapshots the shell's vehicle groups into a one-level tree. Clients then select a
 * group and a car, which loads that car's registry properties and latest online data.
 * StartComputing or WaitForComputing runs a background trip query for the selected device and
 * caches its lists. TripIndex, the entries-list type and kind, EntryIndex and CrdEntryIndex then
 * walk those cached results, each setter reading state left by the one before, so calls must
 * follow that order. Shell events are forwarded to COM clients as the events declared here, and
 * geofence edits go through the shell's InvokeMethod.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;
using AGInterfaces;
using AGInterfaces.ModuleProviders;
using AGInterfaces.UI;
using AutoGRAPHShell.Classes;
using AutoGRAPHShell.Classes.Exporters;
using DevExpress.XtraRichEdit;

namespace AutoGRAPHShell.UI.OleServer
{
    [ProgId("AutoGRAPH.AutoGRAPHAutomation")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    [Guid(AutoGRAPHAutomation.ClassId)]
    [ComSourceInterfaces(typeof(IAutoGRAPHAutomationEvents))]
    public class AutoGRAPHAutomation : ReferenceCountedObject, IAutoGRAPHAutomation
    {
        /// <summary>
        /// ClassId feeds the Guid attribute on the class, so it is the CLSID that the ProgId above
        /// resolves to.
        /// </summary>
        internal const string ClassId = "D8625B15-227D-4927-B466-E80DCACEEBC2";
        internal const string InterfaceId = "F5EF148F-5059-43D0-9F70-71DBAE21EAB3";
        internal const string EventsId = "590E3923-C635-4464-B7A5-70A1C3CA652F";
        internal const string TypeLibId = "12BAD3AB-261B-4C71-81EA-3CEA13EFE1B5";

        /// <summary>
        /// Each event starts out holding a shared no-op delegate, so the handlers wired in the
        /// constructor can invoke it directly without a null check, even before any COM client
        /// subscribes.
        /// </summary>
        public delegate void OnChangeCarsListsEventHandler();
        private static readonly OnChangeCarsListsEventHandler onChangeCarsLists = () => { };
        public event OnChangeCarsListsEventHandler OnChangeCarsLists = onChangeCarsLists;

        public delegate void OnReceiveOnlineDataEventHandler();
        private static readonly OnReceiveOnlineDataEventHandler onReceiveOnlineData = () => { };
        public event OnReceiveOnlineDataEventHandler OnReceiveOnlineData = onReceiveOnlineData;

        public delegate void OnCloseServerEventHandler();
        private static readonly OnCloseServerEventHandler onCloseServer = () => { };
        public event OnCloseServerEventHandler OnCloseServer = onCloseServer;

        public delegate void OnChangeParametersEventHandler();
        private static readonly OnChangeParametersEventHandler onChangeParameters = () => { };
        public event OnChangeParametersEventHandler OnChangeParameters = onChangeParameters;

        public delegate void OnEndComputingEventHandler();
        private static readonly OnEndComputingEventHandler onEndComputing = () => { };
        public event OnEndComputingEventHandler OnEndComputing = onEndComputing;

        public delegate void OnEndFieldsComputingEventHandler();
        private static readonly OnEndFieldsComputingEventHandler onEndFieldsComputing = () => { };
        public event OnEndFieldsComputingEventHandler OnEndFieldsComputing = onEndFieldsComputing;

        /// <summary>
        /// Resolves the OLE server module from the application settings on every read and yields
        /// null when none is configured; the constructor takes the shell provider from it.
        /// </summary>
        private static IOLEServer Module =>
            AppState.AppSettings.oleServerModule == null ? null : (IOLEServer) AppState.AppSettings.oleServerModule.Module;

        /// <summary>
        /// These texts become exception message prefixes, with the rejected value appended in
        /// parentheses, e.g. a group index of 0 gives "Invalid group index (0)".
        /// </summary>
        [Translatable] public string StrInvalidGroupIndex = "Invalid group index";
        [Translatable] public string StrInvalidCarNumber = "Invalid car number";
        [Translatable] public string StrInvalidVehicleIndex = "Invalid vehicle index";
        [Translatable] public string StrInvalidTripIndex = "Invalid trip index";
        [Translatable] public string StrInvalidCrdEntryIndex = "Invalid crd entry index";
        [Translatable] public string StrInvalidGroupFileName = "Invalid group file name";

        private readonly AGInterfaces.UI.IAutoGRAPHShell _shellProvider;
        /// <summary>
        /// Snapshot of the vehicle groups; GroupIndex, CarIndex and the lookups by group name or
        /// device all index into this array, and every GroupsNum read replaces it.
        /// </summary>
        private OneLevelGroupOrElement[] _deviceNodes = new OneLevelGroupOrElement[0];
        private Guid _deviceGuid;
        private int _groupsNum;
        /// <summary>
        /// Group and car selections are kept zero-based with -1 meaning none; the public properties
        /// add one.
        /// </summary>
        private int _groupIndex = -1;
        private int _carIndex = -1;
        /// <summary>
        /// Zero-based position in _geoFences, set through CheckPointIndex and used by
        /// DeleteCheckPoint.
        /// </summary>
        private int _checkPointIndex;
        private string _tripEntriesListTypeName;
        private string _tripEntriesListKindName;
        private string _propertyName;
        /// <summary>
        /// Zero-based position among the selected trip's track points; TripIndex resets it to 0.
        /// </summary>
        private int _crdEntryIndex = 0;
        private object _counters12Array;
        private object _counters34Array;
        private object _counters56Array;
        private object _counters78Array;
        /// <summary>
        /// Unlike the other indexes, this one is kept exactly as the client set it, 1-based.
        /// </summary>
        private int _entryIndex;
        /// <summary>
        /// Filled by SetEntriesList for the selected trip and list kind; EntryIndex and
        /// TripEntriesNum read it.
        /// </summary>
        private readonly List<AGListFields> _entriesList = new List<AGListFields>();
        /// <summary>
        /// Geofence snapshot refreshed by each CheckPointsNum read; CheckPointIndex and
        /// DeleteCheckPoint index into it.
        /// </summary>
        private ElementNode[] _geoFences = new ElementNode[0];

        /// <summary>
        /// Names the only data set requested from the viewer in Computing.
        /// </summary>
        private readonly string[] _dataSetNames = { "DS_trip" };

        /// <summary>
        /// These property holders are reused: each GetProps call writes into their value fields, so
        /// the values must be read straight after the GetProps call that filled them.
        /// </summary>
        private readonly RegistryProperty _addressProp = new RegistryProperty("GroupAddress");
        private readonly RegistryProperty _contactsProp = new RegistryProperty("GroupContacts");
        private readonly RegistryProperty _fileNameProp = new RegistryProperty("GroupFileName");
        private readonly RegistryProperty _numberProp = new RegistryProperty("@Number");
        private readonly RegistryProperty _aliasProp = new RegistryProperty("@Alias");
        private readonly RegistryProperty _phoneNoProp = new RegistryProperty("@PhoneNo");
        /// <summary>
        /// Continuation that stores a computation's results; RunComputing waits on it before
        /// starting another computation.
        /// </summary>
        private Task _getComputingResultTask;

        /// <summary>
        /// Both timeouts are in seconds; RunComputing multiplies ComputingTimeout by 1000 for its
        /// wait.
        /// </summary>
        private int _computingTimeout = 15;
        private int _fieldsComputingTimeout = 15;
        private DataArrays _dataArrays;
        /// <summary>
        /// First element of the last computation's result; TripsNum and TripIndex expect that
        /// element to be the trip list.
        /// </summary>
        private object[] _tripInfoList;
        /// <summary>
        /// Per-trip range data from the first DataArrays, indexed in parallel with the trip list by
        /// TripIndex - 1.
        /// </summary>
        private SharedTripInfo[] _tripsInfo;
        private CancellationTokenSource _computingCts;

        /// <summary>
        /// -777 marks "no valid coordinates" and -1 marks "no course or speed"; CarIndex writes
        /// these when the online data has no real fix.
        /// </summary>
        public double CarLatitude { get; private set; } = -777;
        public double CarLongitude { get; private set; } = -777;
        public double CarCourse { get; private set; } = -1;
        public double CarSpeed { get; private set; } = -1;

        /// <summary>
        /// Getter-only and fixed at -1, so every bit is set and each CarSensor property computed
        /// from it reads 1.
        /// </summary>
        public int CarFlags { get; } = -1;

        /// <summary>
        /// When no OLE server module is configured, the shell provider stays null and the group
        /// snapshot is empty.
        /// </summary>
        public AutoGRAPHAutomation()
        {
            _shellProvider = Module == null ? null : Module.ShellProvider;

            _deviceNodes = _shellProvider == null ? new OneLevelGroupOrElement[0] : CreateDeviceNodes();

            // Forwards shell notifications to COM events: layout changes raise OnChangeCarsLists
            // and OnReceiveOnlineData, application exit raises OnCloseServer, and
            // ElementsChangedEvent, which RunComputing raises itself when a computation finishes,
            // raises OnEndComputing.
            AppState.LayoutChangedEvent.Add(new EventHandler((sender, e) => { OnChangeCarsLists(); }));
            AppState.LayoutChanged.Add(new EventHandler((sender, e) => { OnReceiveOnlineData(); }));
            AppState.ExitEvent.Add(new EventHandler((sender, e) => { OnCloseServer(); }));
            AppState.ElementsChangedEvent.Add(new EventHandler((sender, e) => { OnEndComputing(); }));
        }

        /// <summary>
        /// Worker body of RunComputing. It returns null for any missing or unparsable input: the
        /// dates go through DateTime.TryParse with the current culture, and the data source must
        /// name a SourceType member, ignoring case. On valid input it selects the group and car so
        /// that _deviceGuid names the device, then asks the viewer for the trip data set over the
        /// given range. Exceptions thrown by the selection fault the task, and the continuation
        /// treats a faulted task as an empty result.
        /// </summary>
        private Tuple<object[], DataArrays[]> Computing(string GroupFileName, int CarDevice, string FirstTime, string LastTime, string DataSource, int TakeTripsSetup,
            CancellationToken cancellationToken)
        {
            if (string.IsNullOrEmpty(FirstTime) || string.IsNullOrEmpty(LastTime) ||
                string.IsNullOrEmpty(DataSource))
                return null;

            if (!DateTime.TryParse(FirstTime, out var dateTime1))
                return null;

            if (!DateTime.TryParse(LastTime, out var dateTime2))
                return null;

            if (!Enum.TryParse(DataSource, true, out SourceType sourceType))
                return null;

            // An empty group name or "*" means the group is looked up from the device. If that
            // finds nothing, SetGroupIndexByFileName matches no group and leaves the previous
            // selection in place, so SetCarIndexByDevice then throws unless the device is also in
            // that group.
            if (string.IsNullOrEmpty(GroupFileName) || GroupFileName == "*")
                GroupFileName = FindGroupByDevice(CarDevice);

            SetGroupIndexByFileName(GroupFileName);
            SetCarIndexByDevice(CarDevice);

            // The client flag is inverted into the viewer's form: 0 becomes -1 and any other value
            // becomes 0, e.g. 1 is passed as 0.
            var takeTripsSetup = TakeTripsSetup == 0 ? -1 : 0;
            var reportTimeSpan = new ReportTimeSpan(dateTime1, dateTime2);

            // The progress callback writes ComputingPercents from the worker thread so clients can
            // poll it while ComputingBusy is 1; the token lets RunComputing cancel this request.
            return _shellProvider.Viewer.GetClassicDataLists(_dataSetNames,
                new[] { _deviceGuid },
                sourceType, reportTimeSpan, null, takeTripsSetup, null, null, null, null, 
                null, null, cancellationToken, (progress, state) => { ComputingPercents = progress; },
                true, true, false, null);
        }

        /// <summary>
        /// Reading GroupsNum refreshes the snapshot first. The method returns the display name of
        /// the first group holding an element whose serial number equals the device. A missing
        /// serial number counts as 0, so device 0 matches the first element that has none.
        /// </summary>
        private string FindGroupByDevice(int device)
        {
            if (GroupsNum <= 0)
                return null;

            foreach (var group in _deviceNodes)
            {
                if (@group.Elements == null)
                    continue;

                foreach (var element in @group.Elements)
                {
                    if (_shellProvider.GetSerialNumber(element.GUID).GetValueOrDefault() == device)
                        return group.Name;
                }
            }

            return null;
        }

        /// <summary>
        /// Takes the group nodes the shell lists for the module's element type. Each is named "path
        /// / name" when it has a group path, e.g. path "Fleet" and name "North" give "Fleet /
        /// North". Only the group's direct element children are kept, through
        /// OneLevelGroupOrElement.
        /// </summary>
        private OneLevelGroupOrElement[] CreateDeviceNodes()
        {
            return _shellProvider
                .GetElementNodes(Module.Element, Guid.Empty)
                .Where(n => n.Type == GroupNodeType.Group)
                .Select(p =>
                {
                    var gPath = p.GroupPath;
                    return new OneLevelGroupOrElement(p.GUID,
                        string.IsNullOrEmpty(gPath) ? p.Name : gPath + " / " + p.Name, p.Children);
                })
                .ToArray();
        }

        /// <summary>
        /// Reports the executing assembly's version in its four-part major.minor.build.revision
        /// text form.
        /// </summary>
        public string CurrentVersion => Assembly.GetExecutingAssembly().GetName().Version.ToString();

        /// <summary>
        /// This getter has a side effect: each read rebuilds the group snapshot. The stored group
        /// index is not remapped, so it then refers to whatever group now sits at that position.
        /// </summary>
        public int GroupsNum
        {
            get
            {
                _deviceNodes = CreateDeviceNodes();
                _groupsNum = _deviceNodes.Length;
                return _groupsNum;
            }
        }

        /// <summary>
        /// The setter validates the value against the current snapshot and clears the car
        /// selection, though not _deviceGuid. It then loads the group's name, address, contacts and
        /// file-name registry values, and counts the group's vehicles.
        /// </summary>
        public int GroupIndex // 1-based index
        {
            get => _groupIndex + 1;
            set
            {
                if (value <= 0 || value > _deviceNodes.Length)
                    throw new Exception(StrInvalidGroupIndex + " (" + value + ")");

                _groupIndex = value - 1;
                _carIndex = -1;

                var node = _deviceNodes[_groupIndex];

                GroupName = node.Name;

                // The group is queried with the vehicle element type, and the results land in the
                // shared property holders read just below.
                _shellProvider.PropertiesRegistry.GetProps(ElementType.Vehicle, node.GUID, false,
                    new[] { _addressProp, _contactsProp, _fileNameProp });
                GroupAddress = _addressProp.value as string;
                GroupContacts = _contactsProp.value as string;
                CurrentGroupFileName = _fileNameProp.value as string;

                // A group built without a children list reports 0 cars, and CarIndex then rejects
                // every value.
                GroupCarsNum = node.Elements == null ? 0 : node.Elements.Length;
            }
        }

        public int GroupCarsNum { get; private set; }

        /// <summary>
        /// A group must be selected first. The setter checks the value against that group's vehicle
        /// count, then sets _deviceGuid, which Computing uses for its request. It also loads the
        /// device's serial number, registry properties and latest online fields.
        /// </summary>
        public int CarIndex // 1-based index
        {
            get => _carIndex + 1;
            set
            {
                if (_groupIndex < 0 || _groupIndex >= _deviceNodes.Length)
                    throw new Exception(StrInvalidGroupIndex + " (" + value + ")");

                var node = _deviceNodes[_groupIndex];

                if (node.Elements == null || value <= 0 || value > node.Elements.Length)
                    throw new Exception(StrInvalidVehicleIndex + " (" + value + ")");

                _carIndex = value - 1;

                // change of the device 
                var element = node.Elements[_carIndex];
                _deviceGuid = element.GUID;

                OnlineInfo deviceInfo = null;
                var deviceInfoArray = _shellProvider.OleServer.GetOnlineInfoArray(element.GUID);
                if (deviceInfoArray != null)
                {
                    // Sorted ascending by LastUDT and then taking the last item selects the newest
                    // record. Among equal times, the reversed tie-break orders leave the lowest
                    // sourceType, highest binFormatType and lowest dataBaseGuid as the winner.
                    deviceInfo = deviceInfoArray
                        .OrderBy(p => p.finalFields.LastUDT).ThenByDescending(s => s.sourceType).ThenBy(s => s.binFormatType)
                        .ThenByDescending(s => s.dataBaseGuid).LastOrDefault();
                }

                // A device without a serial number is reported as 0.
                CurrentCarDevice = _shellProvider.GetSerialNumber(element.GUID) ?? default(int);

                CarModel = element.Name;

                _shellProvider.PropertiesRegistry.GetProps(ElementType.Vehicle, element.GUID, false,
                    new[] { _numberProp, _aliasProp, _phoneNoProp });

                CarNumber = _numberProp.value as string;
                CarAlias = _aliasProp.value as string;
                CarTelNum = _phoneNoProp.value as string;

                if (deviceInfo != null)
                {
                    var fields = deviceInfo.finalFields;
                    // Without a true coordinate fix, the sentinel values replace any position and
                    // motion from an earlier car.
                    if (fields.IsTrueCoords)
                    {
                        CarLatitude = fields.Coords.latitude;
                        CarLongitude = fields.Coords.longitude;
                        CarCourse = fields.Course;
                        CarSpeed = fields.Speed;
                    }
                    else
                    {
                        CarLatitude = CarLongitude = -777;
                        CarCourse = CarSpeed = -1;
                    }

                    // When the park time exceeds what is tracked, it is reported as one day minus
                    // a second, "23:59:59"; otherwise the TimeSpan text is used, e.g. "02:15:00".
                    CarParkTime = (fields.ParkTimeGreater
                        ? TimeSpan.FromDays(1).Subtract(TimeSpan.FromSeconds(1))
                        : fields.ParkTime).ToString();
                    // The invariant culture gives the fixed MM/dd/yyyy HH:mm:ss pattern regardless
                    // of the machine's locale.
                    CarLastTime = fields.LastDT.ToString(CultureInfo.InvariantCulture);
                    CarLastATime = fields.LastCrdDT.ToString(CultureInfo.InvariantCulture);
                }
                else
                {
                    // With no online record, every live value is reset so nothing is carried over
                    // from the previously selected car.
                    CarLatitude = CarLongitude = -777;
                    CarCourse = CarSpeed = -1;
                    CarParkTime = null;
                    CarLastTime = null;
                    CarLastATime = null;
                }
            }
        }

        public string GroupName { get; private set; }
        public string GroupAddress { get; private set; }
        public string GroupContacts { get; private set; }
        /// <summary>
        /// Same value as CurrentCarDevice: the serial number loaded by the last CarIndex set.
        /// </summary>
        public int CarDevice => CurrentCarDevice;

        public string CarModel { get; private set; }
        public string CarNumber { get; private set; }
        public string CarAlias { get; private set; }
        public string CarTelNum { get; private set; }
        public string CarParkTime { get; private set; }
        public string CarLastTime { get; private set; }
        public string CarLastATime { get; private set; }
        public string CarCheckPointsFile { get; private set; }

        /// <summary>
        /// The window call is marshalled through the main window's Invoke, so Show runs on the
        /// thread that owns the window.
        /// </summary>
        public void ShowApplication()
        {
            AppState.MainWindow.Invoke(new Action(() => { AppState.MainWindow.Show(); }));
        }

        public void HideApplication()
        {
            AppState.MainWindow.Invoke(new Action(() => { AppState.MainWindow.Hide(); }));
        }

        public void GoToCarLastPosition(string GroupFileName, int CarDevice)
        {
            throw new NotSupportedException();
        }

        public void GoToCarLastTrack(string GroupFileName, int CarDevice)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// This query has a side effect: it replaces the geofence snapshot with the shell's
        /// geofence elements. Read it before CheckPointIndex, which indexes that snapshot.
        /// </summary>
        public int CheckPointsNum // Attention! For queries
        {
            get
            {
                _geoFences = _shellProvider.GetElementNodes(ElementType.GeoFences)
                    .Where(n => n.Type == GroupNodeType.Element).Select(g => g as ElementNode).ToArray();

                if (_geoFences == null)
                    return 0;

                return _geoFences.Length;
            }
        }

        /// <summary>
        /// The index is stored even when it is past the snapshot's end; such a value loads nothing,
        /// so the CheckPoint* properties keep their earlier values.
        /// </summary>
        public int CheckPointIndex // 1-based index
        {
            get => _checkPointIndex + 1;
            set
            {
                _checkPointIndex = value - 1;
                if (_checkPointIndex >= _geoFences.Length)
                    return;

                var node = _geoFences[_checkPointIndex];

                CheckPointName = node.Name;

                // A fresh holder is used for the identifier, so a missing value comes back as null
                // rather than a previous checkpoint's ID.
                var property = new RegistryProperty("@Identifier");
                _shellProvider.PropertiesRegistry.GetProps(ElementType.GeoFences, node.GUID, false, property);

                CheckPointID = property.value as string;

                // Coordinates and radius are taken only when the first geo object is a circle; for
                // other shapes they keep earlier values.
                if (node.geoCache.GeoFence.GeoObjects[0] is AgGeoObjectCircle circle)
                {
                    CheckPointLatitude = circle.Centr.Latitude;
                    CheckPointLongitude = circle.Centr.Longitude;
                    CheckPointRadius = circle.Radius;
                }
            }
        }

        public string CheckPointName { get; set; }
        public string CheckPointAddress { get; set; }
        public string CheckPointID { get; set; }
        public double CheckPointLatitude { get; set; }
        public double CheckPointLongitude { get; set; }
        public int CheckPointRadius { get; set; }
        public int CheckPointFixTime { get; set; }
        public int CheckPointWeekDays { get; set; }

        public void LoadChPFromFile(string FileName)
        {
            throw new NotSupportedException();
        }

        public void SaveChPToFile(string FileName)
        {
            throw new NotSupportedException();
        }

        public void ClearCheckPoints()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Builds a KML point with the given center and radius and a red/green style, and places it
        /// under the first geofence root node. The tree insert runs through the shell's
        /// InvokeMethod. The address and ID arguments are not written anywhere.
        /// </summary>
        public void AddCheckPoint(string Name, string Address, string ID, double Latitude, double Longitude,
            int Radius)
        {
            var kmlPoint = new KML.KMLPoint {Lat = Latitude, Lng = Longitude, Radius = Radius};
            var style = new KML.KMLStyle(Color.Red, Color.Green, 1);

            // Add properties

            kmlPoint.StyleID = style.ID;
            kmlPoint.Name = Name;

            var node = new ElementNode(Name);
            // The first node the shell returns for geofences serves as the parent; an empty list
            // makes this indexer throw.
            node.Parent = _shellProvider.GetElementNodes(ElementType.GeoFences)[0];

            _shellProvider.SetKMLObject(node, kmlPoint, style, ElementType.None);

            _shellProvider.InvokeMethod(new Action(() =>
            {
                _shellProvider.SetElementNodes(ElementType.GeoFences, new[] {node});
            }));
        }

        public void AddCheckPointEx(string Name, string Address, string ID, double Latitude, double Longitude,
            int Radius, int FixTime, int WeekDays)
        {
            throw new NotSupportedException();
        }

        public string WorkDirectory => _shellProvider.ShellFolder;

        /// <summary>
        /// Uses the index set by CheckPointIndex against the snapshot from the last CheckPointsNum
        /// read; an index past its end deletes nothing.
        /// </summary>
        public void DeleteCheckPoint() // Delete current checkpoint
        {
            if (_checkPointIndex >= _geoFences.Length)
                return;

            var node = _geoFences[_checkPointIndex];

            _shellProvider.DeleteElementNodes(ElementType.GeoFences, new[] { node.GUID });
        }

        /// <summary>
        /// Returns the registry value loaded by GroupIndex, not the display name that
        /// SetGroupIndexByFileName matches against.
        /// </summary>
        public string GroupFileName => CurrentGroupFileName;

        public void SetCarChPParameters(string GroupFileName, int CarDevice, int CarDefault, string CarCheckPointsFile,
            int CarCallPointsByPark,
            int CarCallPointsByParkTime, int CarCallPointsBySens, int CarCallPointsBySensIndex,
            int CarCallPointsBySensTime, string CarGeoZonesFile)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Reading GroupsNum refreshes the snapshot. The method selects the first group whose
        /// display name equals the argument exactly, case included; null is treated as an empty
        /// name. Selection goes through the GroupIndex setter, so the group properties reload and
        /// the car selection clears. When nothing matches, the current selection is left unchanged.
        /// </summary>
        public void SetGroupIndexByFileName(string GroupFileName)
        {
            if (GroupsNum <= 0)
                return;

            if (GroupFileName == null)
                GroupFileName = string.Empty;

            for (var index = 1; index <= _groupsNum; index++)
            {
                var node = _deviceNodes[index - 1];
                if (node.Name != GroupFileName)
                    continue;

                GroupIndex = index;
                return;
            }
        }

        /// <summary>
        /// Returns without waiting; clients poll ComputingBusy and ComputingPercents or wait for
        /// OnEndComputing.
        /// </summary>
        public void StartComputing(string GroupFileName, int CarDevice, string FirstTime, string LastTime,
            string DataSource, int TakeTripsSetup)
        {
            RunComputing(GroupFileName, CarDevice, FirstTime, LastTime, DataSource, TakeTripsSetup);
        }

        /// <summary>
        /// Set to 1 when a computation is queued and back to 0 by its continuation, whether it
        /// succeeded, failed or was cancelled.
        /// </summary>
        public int ComputingBusy { get; private set; }

        public int ComputingPercents { get; private set; }

        public int ComputingCheck => 1;  // No testing: "...if all data request are valid"
        
        /// <summary>
        /// Counts the trip list in the first result element. That element must be a
        /// List&lt;AGListFields&gt;; the direct cast fails for any other type, and null or no
        /// result gives 0.
        /// </summary>
        public int TripsNum // Attention! This is a query
        {
            get
            {
                if (_tripInfoList == null || !_tripInfoList.Any())
                    return 0;

                var tripsList = (List<AGListFields>) _tripInfoList.FirstOrDefault();
                if (tripsList == null)
                    return 0;

                return tripsList.Count;
            }
        }

        /// <summary>
        /// The value must lie within TripsNum. The setter copies the trip's fields into the Trip*
        /// properties and resets the track-point cursor so CrdEntryIndex reads 1. It does not
        /// rebuild the entries list; setting TripEntriesListTypeName or TripEntriesListKindName
        /// again loads the new trip's entries.
        /// </summary>
        public int TripIndex // 1-based
        {
            get => CurrentTripIndex;
            set
            {
                if (value <= 0 || value > TripsNum)
                    throw new Exception(StrInvalidTripIndex + " (" + value + ")");

                CurrentTripIndex = value;

                _crdEntryIndex = 0;

                if (_tripInfoList == null || !_tripInfoList.Any())
                    return;

                var tripList = (List<AGListFields>) _tripInfoList.FirstOrDefault();
                if (tripList == null)
                    return;

                if (tripList.Count < value)
                    return;

                var trip = tripList[value - 1];

                TripCase = trip.SHIFT_ID;
                TripRouteName = trip.ROUTE_NAME;
                TripDriverName = trip.DRIVER_NAME;
                TripDriverID = trip.DRIVER_ID;
                TripImplementNames = trip.IMPL_NAMES;
                TripImplementIDs = trip.IMPL_IDS;

                TripStartName = trip.S_NAME;
                TripStartAddress = trip.S_ADDRESS;
                TripStartIDP = trip.S_ID;
                TripStartRealTime = trip.S_REAL_TIME;
                TripStartRegTime = trip.S_REG_TIME;

                TripEndName = trip.E_NAME;
                TripEndAddress = trip.E_ADDRESS;
                TripEndIDP = trip.E_ID;
                TripEndRealTime = trip.E_REAL_TIME;
                TripEndRegTime = trip.E_REG_TIME;

                TripDistance = trip.DISTANCE;
                TripRealCont = trip.REAL_CONT;
                TripRegCont = trip.REG_CONT;
                TripMoveCont = trip.MOVE_CONT;
                TripParkCont = trip.PARK_CONT;
                TripMaxSpeed = trip.MAX_SPEED;
                TripAverSpeed = trip.AVER_SPEED;

                TripTank1StartLevel = trip.T1_S_LEVEL;
                TripTank1EndLevel = trip.T1_E_LEVEL;
                TripTank2StartLevel = trip.T2_S_LEVEL;
                TripTank2EndLevel = trip.T2_E_LEVEL;
                TripTank3StartLevel = trip.T3_S_LEVEL;
                TripTank3EndLevel = trip.T3_E_LEVEL;
                TripTank4StartLevel = trip.T4_S_LEVEL;
                TripTank4EndLevel = trip.T4_E_LEVEL;

                TripMotor1Hours = trip.M1_HOURS;
                TripMotor1MoveHours = trip.M1_M_HOURS;
                TripMotor1ParkHours = trip.M1_P_HOURS;
                TripMotor1Fuel = trip.M1_FUEL;
                TripMotor2Hours = trip.M2_HOURS;
                TripMotor2MoveHours = trip.M2_M_HOURS;
                TripMotor2ParkHours = trip.M2_P_HOURS;
                TripMotor2Fuel = trip.M2_FUEL;

                TripSensor1Cntr = trip.I1_COUNTER;
                TripSensor1Distance = trip.I1_DISTANCE;
                TripSensor1Cont = trip.I1_CONT;

                TripSensor2Cntr = trip.I2_COUNTER;
                TripSensor2Distance = trip.I2_DISTANCE;
                TripSensor2Cont = trip.I2_CONT;

                TripSensor3Cntr = trip.I3_COUNTER;
                TripSensor3Distance = trip.I3_DISTANCE;
                TripSensor3Cont = trip.I3_CONT;

                TripSensor4Cntr = trip.I4_COUNTER;
                TripSensor4Distance = trip.I4_DISTANCE;
                TripSensor4Cont = trip.I4_CONT;

                TripSensor5Cntr = trip.I5_COUNTER;
                TripSensor5Distance = trip.I5_DISTANCE;
                TripSensor5Cont = trip.I5_CONT;

                TripSensor6Cntr = trip.I6_COUNTER;
                TripSensor6Distance = trip.I6_DISTANCE;
                TripSensor6Cont = trip.I6_CONT;

                TripSensor7Cntr = trip.I7_COUNTER;
                TripSensor7Distance = trip.I7_DISTANCE;
                TripSensor7Cont = trip.I7_CONT;

                TripSensor8Cntr = trip.I8_COUNTER;
                TripSensor8Distance = trip.I8_DISTANCE;
                TripSensor8Cont = trip.I8_CONT;

                TripTotalArea = trip.TOTL_SQUARE;
                TripComplArea = trip.CMPL_SQUARE;
                TripIncomplArea = trip.UNCM_SQUARE;
                TripOverArea = trip.OVER_SQUARE;
                TripOverCntrMax = trip.MAX_OVER;

            }
        }

        public int TripCase { get; private set; }

        public string TripStartName { get; private set; }
        public string TripStartAddress { get; private set; }
        public string TripStartIDP { get; private set; }
        public double TripStartLongitude { get; private set; }
        public double TripStartLatitude { get; private set; }
        public string TripStartRealTime { get; private set; }
        public string TripStartRegTime { get; private set; }

        public string TripEndName { get; private set; }
        public string TripEndAddress { get; private set; }
        public string TripEndIDP { get; private set; }
        public double TripEndLongitude { get; private set; }
        public double TripEndLatitude { get; private set; }
        public string TripEndRealTime { get; private set; }
        public string TripEndRegTime { get; private set; }

        public double TripDistance { get; private set; }
        public string TripRealCont { get; private set; }
        public string TripRegCont { get; private set; }
        public string TripMoveCont { get; private set; }
        public string TripParkCont { get; private set; }
        public double TripMaxSpeed { get; private set; }
        public double TripAverSpeed { get; private set; }

        public double TripMotor1Hours { get; private set; }
        public double TripMotor1MoveHours { get; private set; }
        public double TripMotor1ParkHours { get; private set; }
        public double TripMotor1Fuel { get; private set; }

        public double TripMotor2Hours { get; private set; }
        public double TripMotor2MoveHours { get; private set; }
        public double TripMotor2ParkHours { get; private set; }
        public double TripMotor2Fuel { get; private set; }

        /// <summary>
        /// Counts the entries built by the last SetEntriesList call, which may belong to an earlier
        /// trip if the list type or kind was not set again.
        /// </summary>
        public int TripEntriesNum => _entriesList.Count; // Attention! This is a query


        /// <summary>
        /// The value is stored as given. A value above the entry count loads nothing, leaving the
        /// Entry* properties from the previous entry.
        /// </summary>
        public int EntryIndex // 1-based index
        {
            get => _entryIndex;
            set
            {
                _entryIndex = value;
                if (value > _entriesList.Count)
                    return;

                var entry = _entriesList[value - 1];
                if (entry == null)
                    return;

                EntryID = entry.ID;

                EntryStartName = entry.S_NAME;
                EntryStartAddress = entry.S_ADDRESS;
                EntryStartIDP = entry.S_ID;
                EntryStartRealTime = entry.S_REAL_TIME;

                EntryEndName = entry.E_NAME;
                EntryEndAddress = entry.E_ADDRESS;
                EntryEndIDP = entry.E_ID;
                EntryEndRealTime = entry.E_REAL_TIME;

                EntryDistance = entry.DISTANCE;
                EntryParkCntr = entry.PARK_CNTR;
                EntryRealCont = entry.REAL_CONT;
                EntryMoveCont = entry.MOVE_CONT;
                EntryParkCont = entry.PARK_CONT;

                EntryMaxSpeed = entry.MAX_SPEED;
                EntryAverSpeed = entry.AVER_SPEED;

                EntryMotor1Hours = entry.M1_HOURS;
                EntryMotor1MoveHours = entry.M1_M_HOURS;
                EntryMotor1ParkHours = entry.M1_P_HOURS;
                EntryMotor1Fuel = entry.M1_FUEL;

                EntryMotor2Hours = entry.M2_HOURS;
                EntryMotor2MoveHours = entry.M2_M_HOURS;
                EntryMotor2ParkHours = entry.M2_P_HOURS;
                EntryMotor2Fuel = entry.M2_FUEL;

                // The start and end types are exposed as the text of their values.
                EntryStartType = entry.S_TYPE.ToString();
                EntryStartChannel = entry.S_CHANNEL;
                EntryStartPlanTime = entry.S_PLAN_TIME;

                EntryEndType = entry.E_TYPE.ToString();
                EntryEndChannel = entry.E_CHANNEL;
                EntryEndPlanTime = entry.E_PLAN_TIME;

                EntryPlanCont = entry.PLAN_CONT;

                EntryTank1StartLevel = entry.T1_S_LEVEL;
                EntryTank1EndLevel = entry.T1_E_LEVEL;
                EntryTank2StartLevel = entry.T2_S_LEVEL;
                EntryTank2EndLevel = entry.T2_E_LEVEL;
                EntryTank3StartLevel = entry.T3_S_LEVEL;
                EntryTank3EndLevel = entry.T3_E_LEVEL;
                EntryTank4StartLevel = entry.T4_S_LEVEL;
                EntryTank4EndLevel = entry.T4_E_LEVEL;
            }
        }

        public int EntryID { get; private set; }
        public string EntryStartName { get; private set; }
        public string EntryStartAddress { get; private set; }
        public string EntryStartIDP { get; private set; }
        public double EntryStartLongitude { get; private set; }
        public double EntryStartLatitude { get; private set; }
        public string EntryStartRealTime { get; private set; }

        public string EntryEndName { get; private set; }
        public string EntryEndAddress { get; private set; }
        public string EntryEndIDP { get; private set; }
        public double EntryEndLongitude { get; private set; }
        public double EntryEndLatitude { get; private set; }
        public string EntryEndRealTime { get; private set; }

        public double EntryDistance { get; private set; }
        public int EntryParkCntr { get; private set; }
        public string EntryRealCont { get; private set; }
        public string EntryMoveCont { get; private set; }
        public string EntryParkCont { get; private set; }

        public double EntryMaxSpeed { get; private set; }
        public double EntryAverSpeed { get; private set; }

        public double EntryMotor1Hours { get; private set; }
        public double EntryMotor1MoveHours { get; private set; }
        public double EntryMotor1ParkHours { get; private set; }
        public double EntryMotor1Fuel { get; private set; }

        public double EntryMotor2Hours { get; private set; }
        public double EntryMotor2MoveHours { get; private set; }
        public double EntryMotor2ParkHours { get; private set; }
        public double EntryMotor2Fuel { get; private set; }

        /// <summary>
        /// Blocks for at most ComputingTimeout seconds. On timeout it returns while the computation
        /// continues, ComputingBusy stays 1 and the previous results may still be in place.
        /// </summary>
        public void WaitForComputing(string GroupFileName, int CarDevice, string FirstTime, string LastTime,
            string DataSource, int TakeTripsSetup)
        {
            RunComputing(GroupFileName, CarDevice, FirstTime, LastTime, DataSource, TakeTripsSetup, true);
        }

        /// <summary>
        /// Cancels any running computation and waits for its continuation, so two continuations
        /// never write the shared result fields at once. It then starts a new worker and a
        /// continuation that stores the results, resets the trip selection and raises the end
        /// notification.
        /// </summary>
        private void RunComputing(string groupFileName, int carDevice, string firstTime, string lastTime, string dataSource, int takeTripsSetup, bool isWaitForComputing = false)
        {
            // stop old task with cancellationToken
            if (_computingCts != null && !_computingCts.IsCancellationRequested)
            {
                _computingCts.Cancel();
                if (_getComputingResultTask != null)
                    Task.WaitAll(new Task[] {_getComputingResultTask});
            }

            ComputingBusy = 1;

            _computingCts = new CancellationTokenSource();
            var task = Task.Factory.StartNew(() => Computing(
                    groupFileName, carDevice, firstTime, lastTime, dataSource, takeTripsSetup, _computingCts.Token),
                _computingCts.Token);

            // Any status other than RanToCompletion, whether a fault from an invalid group or car
            // or a cancellation, counts as no result and clears the trip list. _dataArrays and
            // _tripsInfo are replaced only when a result exists, so after a failure they still
            // hold the previous computation's data.
            _getComputingResultTask = task.ContinueWith(computing =>
            {
                var res = computing.Status == TaskStatus.RanToCompletion ? computing.Result : null;

                _tripInfoList = res?.Item1;

                var dataList = res?.Item2;
                if (dataList != null)
                {
                    _dataArrays = dataList.FirstOrDefault();
                    if (_dataArrays != null)
                        _tripsInfo = _dataArrays.tripsInfo;
                }

                // Trip selection resets to 0, so clients must set TripIndex again before reading
                // trip, entry or track-point data.
                CurrentTripIndex = 0;
                ComputingBusy = 0;

                // This raises the shared shell event, so every instance subscribed in its
                // constructor fires OnEndComputing, not just this one.
                AppState.ElementsChangedEvent.Raise(this, EventArgs.Empty);
            });

            // The timeout is in seconds, e.g. the default 15 waits up to 15000 ms for the
            // continuation.
            if (isWaitForComputing)
                Task.WaitAll(new Task[] {_getComputingResultTask}, ComputingTimeout * 1000);
        }

        public int ComputingTimeout
        {
            get => _computingTimeout;
            set => _computingTimeout = value;
        }

        public void EnterPassword(string Password)
        {
            throw new NotSupportedException();
        }

        public void ExportTrackToFile(string FileName, int PropDefault, string Placemark, int TrackThick,
            int TrackColorIndex,
            int IconTypes, int TimeOffset, int CreateAlways, int WaitForCompleted)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Needs a selected trip and throws when TripIndex is 0, as it is after every computation.
        /// It counts the track points in the matching entry of _tripsInfo and returns 0 when range
        /// data or points are missing.
        /// </summary>
        public int TripCrdEntriesNum
        {
            get // Attention! For queries
            {
                if (TripIndex <= 0 || TripIndex > TripsNum)
                    throw new Exception(StrInvalidTripIndex + " (" + TripIndex + ")");

                if (_tripsInfo == null || !_tripsInfo.Any())
                    return 0;

                var tripsInfo = _tripsInfo[TripIndex - 1];
                
                if (tripsInfo.rangeInfo == null)
                    return 0;

                if (tripsInfo.rangeInfo.trackPoints == null)
                    return 0;

                return tripsInfo.rangeInfo.trackPoints.Length;
            }
        }

        /// <summary>
        /// Validates both the trip and the value, the latter against TripCrdEntriesNum. It then
        /// loads that track point's time, in the current culture's "G" format, along with its
        /// coordinates, distance and speed.
        /// </summary>
        public int CrdEntryIndex // 1-based index
        {
            get => _crdEntryIndex + 1;
            set
            {
                if (TripIndex <= 0 || TripIndex > TripsNum)
                    throw new Exception(StrInvalidTripIndex + " (" + TripIndex + ")");

                if (value <= 0 || value > TripCrdEntriesNum)
                    throw new Exception(StrInvalidCrdEntryIndex + " (" + value + ")");

                _crdEntryIndex = value - 1;

                if (_tripsInfo == null || !_tripsInfo.Any())
                    return;
                var tripsInfo = _tripsInfo[TripIndex - 1];

                if (tripsInfo.rangeInfo == null || tripsInfo.rangeInfo.trackPoints == null)
                    return;
                var trackPoint = tripsInfo.rangeInfo.trackPoints[_crdEntryIndex];

                CrdEntryTime = trackPoint.udt.ToString("G");
                CrdEntryLongitude = trackPoint.coordinates.longitude;
                CrdEntryLatitude = trackPoint.coordinates.latitude;
                CrdEntryDistance = trackPoint.run;
                CrdEntrySpeed = trackPoint.speed;
            }
        }

        public string CrdEntryTime { get; private set; }
        public double CrdEntryLatitude { get; private set; }
        public double CrdEntryLongitude { get; private set; }
        public double CrdEntryDistance { get; private set; }
        public double CrdEntrySpeed { get; private set; }
        public int CrdEntrySensor1 { get; private set; }
        public int CrdEntrySensor2 { get; private set; }
        public int CrdEntrySensor3 { get; private set; }
        public int CrdEntrySensor4 { get; private set; }
        public int CrdEntrySensor5 { get; private set; }
        public int CrdEntrySensor6 { get; private set; }

        public void SetCrdEntryIndexByTime(string Time)
        {
            throw new NotSupportedException();
        }

        public string CarHandle
        {
            get { throw new NotSupportedException(); }
        }

        public string TrackCrdsStr { get; private set; }

        public string CarRoute { get; private set; }
        public string CarDrivers { get; private set; }

        /// <summary>
        /// Writes DBF records shaped by AGListFields. When no computation has produced a result,
        /// nothing is written.
        /// </summary>
        public void ExportListToFile(string FileName, string ListType, string ListKind, int Add, int CreateAlways)
        {
            if (_tripInfoList == null)
                return;

            // Only the elements of the result that are trip lists are exported, one record per trip.
            // Any other element types are skipped.
            _tripInfoList.OfType<List<AGListFields>>().SelectMany(trips => trips).ExportToDbf(typeof(AGListFields), FileName);
        }

        public int CrdEntryFlags { get; private set; }

        /// <summary>
        /// Each sensor reads one bit of CarFlags: sensor 1 is bit 1, sensor 2 bit 0, and sensors 3
        /// to 6 bits 4 to 7. For example, flags 2 give sensor 1 = 1 and sensor 2 = 0.
        /// </summary>
        public int CarSensor1 => ((CarFlags & (1 << 1)) == 0) ? 0 : 1;
        public int CarSensor2 => ((CarFlags & (1 << 0)) == 0) ? 0 : 1;
        public int CarSensor3 => ((CarFlags & (1 << 4)) == 0) ? 0 : 1;
        public int CarSensor4 => ((CarFlags & (1 << 5)) == 0) ? 0 : 1;
        public int CarSensor5 => ((CarFlags & (1 << 6)) == 0) ? 0 : 1;
        public int CarSensor6 => ((CarFlags & (1 << 7)) == 0) ? 0 : 1;

        public int TripSensor1Cntr { get; private set; }
        public double TripSensor1Distance { get; private set; }
        public string TripSensor1Cont { get; private set; }
        public int TripSensor2Cntr { get; private set; }
        public double TripSensor2Distance { get; private set; }
        public string TripSensor2Cont { get; private set; }
        public int TripSensor3Cntr { get; private set; }
        public double TripSensor3Distance { get; private set; }
        public string TripSensor3Cont { get; private set; }
        public int TripSensor4Cntr { get; private set; }
        public double TripSensor4Distance { get; private set; }
        public string TripSensor4Cont { get; private set; }
        public int TripSensor5Cntr { get; private set; }
        public double TripSensor5Distance { get; private set; }
        public string TripSensor5Cont { get; private set; }
        public int TripSensor6Cntr { get; private set; }
        public double TripSensor6Distance { get; private set; }
        public string TripSensor6Cont { get; private set; }

        /// <summary>
        /// Looks up a public property of this class by the given name after stripping underscores,
        /// so "Car_Latitude" reads CarLatitude; the match is case-sensitive. A match sets
        /// PropertyCheck to 1 and PropertyValue to the value's culture-dependent text, and no match
        /// sets 0 and null. A null name fails at Split, and a getter that throws makes this setter
        /// throw as well.
        /// </summary>
        public string PropertyName
        {
            get => _propertyName;
            set
            {
                _propertyName = value;
                var arr = _propertyName.Split('_');
                var name = string.Join("", arr);
                var propInfo = GetType().GetProperty(name);
                if (propInfo == null)
                {
                    PropertyCheck = 0;
                    PropertyValue = null;
                    return;
                }

                PropertyCheck = 1;

                var propValue = propInfo.GetValue(this, null);
                if (propValue == null)
                {
                    PropertyValue = null;
                    return;
                }

                PropertyValue = propValue.ToString();
            }
        }

        public string PropertyValue { get; set; }

        /// <summary>
        /// Polls every 100 ms and returns only once the application reports that it is closing,
        /// blocking the caller until then.
        /// </summary>
        public void WaitForInitializing()
        {
            while (!AppState.IsClosing)
            {
                Thread.Sleep(100);
            }
        }

        /// <summary>
        /// Needs a selected group. The method selects the first vehicle in it whose serial number
        /// equals the argument, through the CarIndex setter; a missing serial number counts as 0.
        /// It throws when the group has no vehicle list or nothing matches.
        /// </summary>
        public void SetCarIndexByDevice(int CarDevice)
        {
            if (_groupIndex < 0 || _groupIndex >= _deviceNodes.Length)
                throw new Exception(StrInvalidGroupIndex + " (" + _groupIndex + ")");

            var node = _deviceNodes[_groupIndex];

            if (node.Elements == null)
                throw new Exception(StrInvalidCarNumber + " (" + CarDevice + ")");

            for (var index = 1; index <= node.Elements.Length; index++)
            {
                var element = node.Elements[index - 1];
                if (_shellProvider.GetSerialNumber(element.GUID).GetValueOrDefault() != CarDevice)
                    continue;

                CarIndex = index;
                return;
            }

            throw new Exception(StrInvalidCarNumber + " (" + CarDevice + ")");
        }


        public void ExportDataToFile(string FileName, int DataTypes, int CreateAlways)
        {
        }

        /// <summary>
        /// Each set rebuilds the entries list immediately using the current kind, so setting the
        /// type and then the kind builds it twice, and only the second build uses both new names.
        /// </summary>
        public string TripEntriesListTypeName
        {
            get => _tripEntriesListTypeName;
            set
            {
                _tripEntriesListTypeName = value;
                SetEntriesList();
            }
        }

        public string TripEntriesListKindName
        {
            get => _tripEntriesListKindName;
            set
            {
                _tripEntriesListKindName = value;
                SetEntriesList();
            }
        }

        /// <summary>
        /// Throws when no trip is selected. That check runs after the caller's new type or kind is
        /// stored but before the list is cleared, so the old entries remain.
        /// </summary>
        private void SetEntriesList()
        {
            if (TripIndex <= 0 || TripIndex > TripsNum)
                throw new Exception(StrInvalidTripIndex + " (" + TripIndex + ")");

            // The parameter name and status filter come from the type and kind names. The matching
            // stage is looked up in the selected trip's range stages, and the list is cleared
            // whether or not a stage is found.
            var prmData = GetPrmData();
            StageArrays stage = null;
            if (!prmData.Equals(PrmData.Empty) && !string.IsNullOrWhiteSpace(prmData.Name) &&
                _tripsInfo != null && _tripsInfo.Any())
                _tripsInfo[TripIndex - 1].rangeStages.TryGetValue(prmData.Name, out stage);
          
            _entriesList.Clear();

            if (stage?.stage == null)
                return;

            var list = new List<AGListFields>();
            // Fills the list with the stage's report entries, filtered by the status value chosen
            // in GetPrmData.
            _shellProvider.OleServer.AddClassicDataEntries(list, DevPrmsType.RepStage, _dataArrays, stage,
                prmData.StatusFilter);

            // This filter applies only to the "points" and "zones" kinds, which map to geofence
            // aliases with filter -1.
            if (prmData.Name.StartsWith("GeoFence") && prmData.StatusFilter == -1) // any geo zones
            {
                _entriesList.AddRange(list.Where(e => e.SHIFT_ID != 0)); // stage with SHIFT_ID = 0 is bad
            }
            else
                _entriesList.AddRange(list);
        }

        /// <summary>
        /// Maps the client's list type and kind, matched case-sensitively, to a parameter name and
        /// status filter. Geofence, status, tank and sensor lists resolve aliases through the data
        /// arrays; parks, blinds, power-off and over-speed use fixed names. For example, type
        /// "tank" with kind "lls2" resolves alias "Tank2" with filter 1. Unknown combinations, such
        /// as "checkpoints" with any kind other than "points" or "stages", give Empty.
        /// </summary>
        private PrmData GetPrmData()
        {
            var tripEntriesListTypeName = TripEntriesListTypeName;
            var tripEntriesListKindName = TripEntriesListKindName;

            if (string.IsNullOrWhiteSpace(tripEntriesListTypeName) &&
                string.IsNullOrWhiteSpace(tripEntriesListKindName))
                return PrmData.Empty;

            switch (tripEntriesListTypeName)
            {
                case "statuses":
                    return new PrmData(_shellProvider.OleServer.GetParameterNameByAlias(_dataArrays, "Statuses"), -1);

                case "checkpoints" when tripEntriesListKindName == "points":
                    return new PrmData(_shellProvider.OleServer.GetParameterNameByAlias(_dataArrays, "GeoFence1"), -1);

                case "checkpoints" when tripEntriesListKindName == "stages":
                    return new PrmData(_shellProvider.OleServer.GetParameterNameByAlias(_dataArrays, "GeoFence1"), 0);

                case "geozones" when tripEntriesListKindName == "zones":
                    return new PrmData(_shellProvider.OleServer.GetParameterNameByAlias(_dataArrays, "GeoFence2"), -1);

                case "geozones" when tripEntriesListKindName == "stages":
                    return new PrmData(_shellProvider.OleServer.GetParameterNameByAlias(_dataArrays, "GeoFence2"), 0);

                case "parks":
                    return new PrmData("Motion", 1);

                case "blinds":
                    return new PrmData("Signal", 0);

                case "power_off":
                    return new PrmData("Power", 0);

                case "over_speed":
                    return new PrmData("Overspeed", 1);

                case "tank":
                {
                    var str = GetNum(tripEntriesListKindName);
                    return !string.IsNullOrWhiteSpace(str)
                        ? new PrmData(_shellProvider.OleServer.GetParameterNameByAlias(_dataArrays, "Tank" + str), 1)
                        : PrmData.Empty;
                }

                case "sensor_on":
                {
                    var str = GetNum(tripEntriesListKindName);
                    return !string.IsNullOrWhiteSpace(str)
                        ? new PrmData(_shellProvider.OleServer.GetParameterNameByAlias(_dataArrays, "Sensor" + str), 1)
                        : PrmData.Empty;
                }

                default:
                    return PrmData.Empty;
            }
        }

        /// <summary>
        /// Drops the first three characters and requires the rest to parse as an integer, but
        /// returns the text itself rather than the number. For example, "lls12" gives "12" and
        /// "lls07" gives "07", which then forms alias "Tank07". Kinds shorter than four characters
        /// give null.
        /// </summary>
        private static string GetNum(string kind)
        {
            if (string.IsNullOrWhiteSpace(kind))
                return null;

            if (kind.Length < 4)
                return null;

            var str = kind.Substring(3, kind.Length - 3);

            if (string.IsNullOrWhiteSpace(str))
                return null;

            if (!int.TryParse(str, out var num))
                return null;

            return str;
        }

        public int PropertyCheck { get; private set; }

        public string CrdEntryDriverID { get; private set; }

        public object TrackCrdsArray { get; private set; }

        /// <summary>
        /// Loaded from the group's GroupFileName registry value by the GroupIndex setter.
        /// </summary>
        public string CurrentGroupFileName { get; private set; }
        public int CurrentCarDevice { get; private set; }
        /// <summary>
        /// 1-based trip selection; 0 means no trip is selected, which every finished computation
        /// restores.
        /// </summary>
        public int CurrentTripIndex { get; private set; }

        /// <summary>
        /// The wait runs on a separate thread that the caller joins, so the calling thread blocks
        /// in Join for the given time.
        /// </summary>
        public void Sleep(int Milliseconds)
        {
            var thr = new Thread(() => { Thread.Sleep(Milliseconds); });
            thr.Start();
            thr.Join();
        }

        public string EntryStartType { get; private set; }
        public string EntryStartChannel { get; private set; }
        public string EntryStartPlanTime { get; private set; }
        public string EntryEndType { get; private set; }
        public string EntryEndChannel { get; private set; }
        public string EntryEndPlanTime { get; private set; }
        public string EntryPlanCont { get; private set; }
        public double TripTank1StartLevel { get; private set; }
        public double TripTank1EndLevel { get; private set; }
        public double TripTank2StartLevel { get; private set; }
        public double TripTank2EndLevel { get; private set; }
        public double EntryTank1StartLevel { get; private set; }
        public double EntryTank1EndLevel { get; private set; }
        public double EntryTank2StartLevel { get; private set; }
        public double EntryTank2EndLevel { get; private set; }
        public int CrdEntryLLS1 { get; private set; }
        public int CrdEntryLLS2 { get; private set; }
        public int CrdEntryLLS3 { get; private set; }
        public int CrdEntryLLS4 { get; private set; }
        public int CrdEntryLLS5 { get; private set; }
        public int CrdEntryLLS6 { get; private set; }
        public int CrdEntryLLS7 { get; private set; }
        public int CrdEntryLLS8 { get; private set; }

        public int TripCntr12EntriesNum { get; private set; }

        public int TripCntr34EntriesNum { get; private set; }

        public object Counters12Array => throw new NotSupportedException();

        public object Counters34Array => throw new NotSupportedException();

        public string TripRouteName { get; private set; }

        public void ExportCarsToFile(string FileName, string CarDevices, int PropDefault, string Comment,
            string Placemark, int TimeOffset, int CreateAlways, int WaitForCompleted)
        {
            throw new NotSupportedException();
        }

        public int CrdEntrySensor7 { get; private set; }
        public int CrdEntrySensor8 { get; private set; }
        public string CrdEntryChPName { get; private set; }
        public string CrdEntryChPAddress { get; private set; }
        public string CrdEntryChPID { get; private set; }

        public void SetCurrentCoords(double Latitude, double Longitude)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Reports the stored checkpoint position plus one, even when CheckPointIndex was set past
        /// the snapshot's end.
        /// </summary>
        public int CurrentCheckPointIndex => _checkPointIndex + 1;

        /// <summary>
        /// Sensor 7 reads bit 8 of CarFlags and sensor 8 reads bit 5.
        /// </summary>
        public int CarSensor7 => ((CarFlags & (1 << 8)) == 0) ? 0 : 1;
        public int CarSensor8 => ((CarFlags & (1 << 5)) == 0) ? 0 : 1;
        public double TripTank3StartLevel { get; private set; }
        public double TripTank3EndLevel { get; private set; }
        public double TripTank4StartLevel { get; private set; }
        public double TripTank4EndLevel { get; private set; }
        public int TripSensor7Cntr { get; private set; }
        public double TripSensor7Distance { get; private set; }
        public string TripSensor7Cont { get; private set; }
        public int TripSensor8Cntr { get; private set; }
        public double TripSensor8Distance { get; private set; }
        public string TripSensor8Cont { get; private set; }

        public int TripCntr56EntriesNum { get; private set; }

        public int TripCntr78EntriesNum { get; private set; }

        public double EntryTank3StartLevel { get; private set; }
        public double EntryTank3EndLevel { get; private set; }
        public double EntryTank4StartLevel { get; private set; }
        public double EntryTank4EndLevel { get; private set; }

        public object Counters56Array => throw new NotSupportedException();

        public object Counters78Array => throw new NotSupportedException();

        public string CarGeoZonesFile { get; private set; }
        public string CrdEntryGeoZName { get; private set; }
        public string CrdEntryGeoZAddress { get; private set; }
        public string CrdEntryGeoZID { get; private set; }
        public string CrdEntryDriverName { get; private set; }
        public string TripDriverName { get; private set; }
        public string TripDriverID { get; private set; }

        public void CmnExPropertySet(string PropertyName)
        {
            throw new NotSupportedException();
        }

        public void CarExPropertySet(string PropertyName, int SerNum)
        {
            throw new NotSupportedException();
        }

        public string CmnExPropertyValue
        {
            get => throw new NotSupportedException();
            set => throw new NotSupportedException();
        }

        public string CarExPropertyValue
        {
            get => throw new NotSupportedException();
            set => throw new NotSupportedException();
        }

        public void StartFieldsComputing(string GroupFileName, int CarDevice, string FirstTime, string LastTime,
            string DataSource, double WorkWidth, int WorkSensor)
        {
            throw new NotSupportedException();
        }

        public void WaitForFieldsComputing(string GroupFileName, int CarDevice, string FirstTime, string LastTime,
            string DataSource, double WorkWidth, int WorkSensor)
        {
            throw new NotSupportedException();
        }

        public int FieldsComputingTimeout
        {
            get => _fieldsComputingTimeout;
            set => _fieldsComputingTimeout = value;
        }

        public int FieldsComputingBusy => throw new NotSupportedException();

        public int FieldsComputingPercents => throw new NotSupportedException();

        public int FieldsComputingCheck => throw new NotSupportedException();

        public double CurrentLatitude => throw new NotSupportedException();

        public double CurrentLongitude => throw new NotSupportedException();

        public double CurrentAltitude => throw new NotSupportedException();

        public string CarPlacement { get; private set; }

        public void ShowAddress(string City, string Street, string House)
        {
            throw new NotSupportedException();
        }

        public void FindNearestAddress(string City, string Street, string House, double Latitude, double Longitude,
            int MaxDistance)
        {
            throw new NotSupportedException();
        }

        public string CurrentTime => throw new NotSupportedException();

        public void ReceiveOnlineData(int CarDevice)
        {
            throw new NotSupportedException();
        }

        public string TripImplementNames { get; private set; }
        public string TripImplementIDs { get; private set; }

        public string FieldsList
        {
            get => throw new NotSupportedException();
            set => throw new NotSupportedException();
        }

        public void StartFieldsComputingEx(int Type, string DevicesList, string FirstTime, string LastTime,
            string DataSource,
            string WorkWidths, string WorkOffsets, string WorkSensors)
        {
            throw new NotSupportedException();
        }

        public void WaitForFieldsComputingEx(int Type, string DevicesList, string FirstTime, string LastTime,
            string DataSource,
            string WorkWidths, string WorkOffsets, string WorkSensors)
        {
            throw new NotSupportedException();
        }

        public int FieldsComputingTotalPercents => throw new NotSupportedException();

        public double TripTotalArea { get; private set; }
        public double TripComplArea { get; private set; }
        public double TripIncomplArea { get; private set; }
        public double TripOverArea { get; private set; }
        public int TripOverCntrMax { get; private set; }

        public string AddTrashPointByAddress(string Name, string Id, int Radius, string Address)
        {
            var crds = Coordinates.Empty;

            var parentNode = _shellProvider.GetElementNodes(ElementType.GeoFences)[0];

            // crds and parentNode are read after this call, so the steps below depend on the
            // delegate having finished by the time InvokeMethod returns.
            _shellProvider.InvokeMethod(new Action(() =>
            {            
                crds = _shellProvider.GetGeoLocationFromAddress(Address);
                if (!(-180 <= crds.longitude && crds.longitude <= 180 && -90 <= crds.latitude &&
                      crds.latitude <= 90))
                    crds = _shellProvider.GetGeoLocationCenterScreen();

                var guid = _shellProvider.GetCurrentGSGroupOrGeoFence();
                if (guid != Guid.Empty)
                {
                    var node = _shellProvider.GetElementNodeInfo(ElementType.GeoFences, guid);
                    if (node != null)
                    {
                        // An element selection is replaced by its parent group, so the new point
                        // lands beside the selected geofence; a parent with an empty GUID keeps
                        // the default root.
                        if (node.Type == GroupNodeType.Element)
                            node = node.Parent;
                        if (node.GUID != Guid.Empty)
                            parentNode = node;
                    }
                }              
            }));
            
            var kmlPoint = new KML.KMLPoint { Lat = crds.latitude, Lng = crds.longitude, Radius = Radius };
            var style = new KML.KMLStyle(Color.FromArgb(64, Color.Green), Color.DarkGreen, 1);

            // Add properties

            kmlPoint.StyleID = style.ID;
            kmlPoint.Name = Name;

            var newNode = new ElementNode(Name);
            newNode.Parent = parentNode;

            _shellProvider.SetKMLObject(newNode, kmlPoint, style, ElementType.None);

            var newNodeGuid = Guid.Empty;

            _shellProvider.InvokeMethod(new Action(() =>
            {
                // The GUID is captured and the identifier written only when the shell accepts the
                // node; a blank ID writes no identifier.
                if (_shellProvider.SetElementNodes(ElementType.GeoFences, new[] { newNode }))
                {
                    newNodeGuid = newNode.GUID;

                    // Set Id
                    if (!string.IsNullOrWhiteSpace(Id))
                    {
                        var regProp = new RegistryProperty("@Identifier") { type = PropType.String, value = Id };
                        _shellProvider.PropertiesRegistry.SetProps(ElementType.GeoFences, newNode.GUID, regProp);
                    }
                }
            }));

            return newNodeGuid.ToString();
        }

        /// <summary>
        /// Same flow as AddTrashPointByAddress, but uses the given coordinates without any range
        /// check; note that longitude comes before latitude in the arguments.
        /// </summary>
        public string AddTrashPointByCoords(string Name, string Id, int Radius, double Lon, double Lat)
        {
            var parentNode = _shellProvider.GetElementNodes(ElementType.GeoFences)[0];

            _shellProvider.InvokeMethod(new Action(() =>
            {
                var guid = _shellProvider.GetCurrentGSGroupOrGeoFence();
                if (guid != Guid.Empty)
                {
                    var node = _shellProvider.GetElementNodeInfo(ElementType.GeoFences, guid);
                    if (node != null)
                    {
                        if (node.Type == GroupNodeType.Element)
                            node = node.Parent;
                        if (node.GUID != Guid.Empty)
                            parentNode = node;
                    }
                }
            }));


            var kmlPoint = new KML.KMLPoint {Lat = Lat, Lng = Lon, Radius = Radius};
            var style = new KML.KMLStyle(Color.FromArgb(64, Color.Green), Color.DarkGreen, 1);

            // Add properties

            kmlPoint.StyleID = style.ID;
            kmlPoint.Name = Name;

            var newNode = new ElementNode(Name);
            newNode.Parent = parentNode;

            _shellProvider.SetKMLObject(newNode, kmlPoint, style, ElementType.None);

            var newNodeGuid = Guid.Empty;

            _shellProvider.InvokeMethod(new Action(() =>
            {
                if (_shellProvider.SetElementNodes(ElementType.GeoFences, new[] {newNode}))
                {
                    newNodeGuid = newNode.GUID;

                    // Set Id
                    if (!string.IsNullOrWhiteSpace(Id))
                    {
                        var regProp = new RegistryProperty("@Identifier") {type = PropType.String, value = Id};
                        _shellProvider.PropertiesRegistry.SetProps(ElementType.GeoFences, newNode.GUID, regProp);
                    }
                }
            }));

            return newNodeGuid.ToString();
        }

        /// <summary>
        /// Returns false for an unparsable or empty GUID, or when the node is missing or is a group
        /// rather than an element. Otherwise it renames the node, when the name differs, by
        /// submitting a copy with the same GUID. It writes the identifier only when the stored
        /// value, null read as empty, differs. The result is true even if the shell declines the
        /// rename.
        /// </summary>
        public bool UpdateTrashPoint(string guidStr, string Name, string Id)
        {
            if (!Guid.TryParse(guidStr, out var guid))
                return false;
            if (guid == Guid.Empty)
                return false;

            GroupOrElementInfo node = null;

            _shellProvider.InvokeMethod(new Action(() =>
            {
                var trashPointNode = _shellProvider.GetElementNodeInfo(ElementType.GeoFences, guid);
                if (trashPointNode == null)
                    return;
                if (trashPointNode.Type != GroupNodeType.Element)
                    return;

                node = trashPointNode;
            }));
            if (node == null)
                return false;

            // Set Name
            if (node.Name != Name)
            {
                _shellProvider.InvokeMethod(new Action(() =>
                {
                    var newNode = new ElementNode(node, ElementType.GeoFences, AppState.AppSettings)
                    {
                        Name = Name,
                        GUID = node.GUID
                    };

                    _shellProvider.SetElementNodes(ElementType.GeoFences, new[] {newNode});
                }));
            }

            // Set Id
            var idProp = new RegistryProperty("@Identifier");
            _shellProvider.PropertiesRegistry.GetProps(ElementType.GeoFences, guid, false, idProp);

            var oldId = idProp.value?.ToString() ?? string.Empty;
            if (oldId != Id)
            {
                idProp.type = PropType.String;
                idProp.value = Id;
                _shellProvider.PropertiesRegistry.SetProps(ElementType.GeoFences, guid, idProp);
            }

            return true;
        }

        /// <summary>
        /// Retries selecting the geofence in the shell every 100 ms for up to 3000 ms and returns
        /// false on timeout. The elapsed time is a difference of Environment.TickCount values,
        /// which stays correct when the counter wraps.
        /// </summary>
        public bool GoToTrashPoint(string guidStr)
        {
            if (!Guid.TryParse(guidStr, out var guid))
                return false;
            if (guid == Guid.Empty)
                return false;

            const int timeout = 3000; // 3 sec
            var startTime = Environment.TickCount;

            while (!_shellProvider.SetCurrentGSGroupOrGeoFence(guid))
            {
                if (Environment.TickCount - startTime > timeout)
                    return false;

                Thread.Sleep(100);
            }

            return true;
        }

        /// <summary>
        /// Returns an empty string for an unparsable or empty GUID or an unknown node; group nodes
        /// are not excluded, so a group GUID returns the group's name.
        /// </summary>
        public string GetTrashPointName(string guidStr)
        {
            if (!Guid.TryParse(guidStr, out var guid))
                return string.Empty;
            if (guid == Guid.Empty)
                return string.Empty;

            var node = _shellProvider.GetElementNodeInfo(ElementType.GeoFences, guid);
            return node?.Name ?? string.Empty;
        }

        public string GetTrashPointId(string guidStr)
        {
            if (!Guid.TryParse(guidStr, out var guid))
                return string.Empty;
            if (guid == Guid.Empty)
                return string.Empty;

            var property = new RegistryProperty("@Identifier");
            _shellProvider.PropertiesRegistry.GetProps(ElementType.GeoFences, guid, false, property);

            return property.value?.ToString() ?? string.Empty;
        }

        /// <summary>
        /// Returns the parent node's GUID as text, or an empty string when the node or its parent
        /// is unknown.
        /// </summary>
        public string GetTrashPointParent(string guidStr)
        {
            if (!Guid.TryParse(guidStr, out var guid))
                return string.Empty;
            if (guid == Guid.Empty)
                return string.Empty;

            var node = _shellProvider.GetElementNodeInfo(ElementType.GeoFences, guid);
            return node?.Parent?.GUID.ToString() ?? string.Empty;
        }

        /// <summary>
        /// Returns -777, the same "no coordinates" value CarLatitude uses, unless the node carries
        /// a KML point under the "kml" key.
        /// </summary>
        public double GetTrashPointLatitude(string guidStr)
        {
            if (!Guid.TryParse(guidStr, out var guid))
                return -777;
            if (guid == Guid.Empty)
                return -777;

            var node = _shellProvider.GetElementNodeInfo(ElementType.GeoFences, guid) as ElementNode;
            if (node != null)
            {
                if (node.geoCache.GetKMLObject("kml") is KML.KMLPoint point)
                {
                    return point.Lat;
                }
            }

            return -777;
        }

        public double GetTrashPointLongitude(string guidStr)
        {
            if (!Guid.TryParse(guidStr, out var guid))
                return -777;
            if (guid == Guid.Empty)
                return -777;

            var node = _shellProvider.GetElementNodeInfo(ElementType.GeoFences, guid) as ElementNode;
            if (node != null)
            {
                if (node.geoCache?.GetKMLObject("kml") is KML.KMLPoint point)
                {
                    return point.Lng;
                }
            }

            return -777;
        }

        /// <summary>
        /// Returns 0 unless the node carries a KML point under the "kml" key.
        /// </summary>
        public int GetTrashPointRadius(string guidStr)
        {
            if (!Guid.TryParse(guidStr, out var guid))
                return 0;
            if (guid == Guid.Empty)
                return 0;

            var node = _shellProvider.GetElementNodeInfo(ElementType.GeoFences, guid) as ElementNode;
            if (node != null)
            {
                if (node.geoCache?.GetKMLObject("kml") is KML.KMLPoint point)
                {
                    return point.Radius;
                }
            }

            return 0;
        }

        /// <summary>
        /// Looks the node up on the shell's thread and requires an element. The point's radius is
        /// changed in place, the node's geo cache is rebuilt from it, and a same-GUID copy is
        /// submitted and given the source's geofence and style. Returns true whenever a KML point
        /// exists, including when the radius was already equal and nothing changed; otherwise
        /// false.
        /// </summary>
        public bool SetTrashPointRadius(string guidStr, int Radius)
        {
            if (!Guid.TryParse(guidStr, out var guid))
                return false;
            if (guid == Guid.Empty)
                return false;

            GroupOrElementInfo node = null;

            _shellProvider.InvokeMethod(new Action(() =>
            {
                var trashPointNode = _shellProvider.GetElementNodeInfo(ElementType.GeoFences, guid);
                if (trashPointNode == null)
                    return;
                if (trashPointNode.Type != GroupNodeType.Element)
                    return;

                node = trashPointNode;
            }));
            if (node == null)
                return false;


            if (node is ElementNode sourceNode)
            {
                if (sourceNode.geoCache?.GetKMLObject("kml") is KML.KMLPoint point)
                {
                    if (point.Radius != Radius)
                    {
                        point.Radius = Radius;
                        _shellProvider.InvokeMethod(new Action(() =>
                        {
                            sourceNode.geoCache = new GeoCache(point);
                            var newNode = new ElementNode(node, ElementType.GeoFences, AppState.AppSettings) {GUID = node.GUID};

                            _shellProvider.SetElementNodes(ElementType.GeoFences, new[] {newNode});
                            newNode.CopyAgGeoFenceWithStyle(sourceNode, AppState.AppSettings, ElementType.None);
                        }));
                    }

                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// One level of the vehicle tree. The constructor recurses through children but keeps only
        /// element-type nodes at each level, so a group's Elements are its direct vehicles; nested
        /// groups are left out. Elements stays null when the source had no children list, which
        /// callers check before indexing.
        /// </summary>
        private class OneLevelGroupOrElement
        {
            public readonly Guid GUID;
            public readonly string Name;
            public readonly OneLevelGroupOrElement[] Elements;

            public OneLevelGroupOrElement(Guid guid, string name, IEnumerable<GroupOrElementInfo> children)
            {
                GUID = guid;
                Name = name;

                if (children != null)
                {
                    Elements = children.Where(n => n.Type == GroupNodeType.Element).Select(p =>
                        new OneLevelGroupOrElement(p.GUID, p.Name, p.Children)
                    ).ToArray();
                }
            }
        }

        /// <summary>
        /// Pairs a parameter name with a status filter. Empty is the default value (null name,
        /// filter 0), and struct equality compares fields, so any PrmData built with null and 0
        /// also equals Empty.
        /// </summary>
        internal struct PrmData
        {
            internal static readonly PrmData Empty = new PrmData();

            internal string Name;
            internal int StatusFilter;

            internal PrmData(string name, int statusFilter)
            {
                Name = name;
                StatusFilter = statusFilter;
            }
        }
    }
}
