using System;

namespace DBHandler.UI
{
    /// <summary>
    /// Every property is a plain pass-through to its backing field, so a new instance holds 0 for
    /// numbers and null for strings until each property is assigned.
    /// </summary>
    public class DBRouteStop
    {
        /// <summary>
        /// Fields carry an F prefix and the public property uses the same name without it; keep
        /// that pairing when adding a column.
        /// </summary>
        int FRoute_ID;
        string FRoute_Name;
        string FRoute_Group;
        int FEvent_ID;
        int FStop_ID;
        int FStop_Order;
        string FStop_Name;
        int FPnt_Order;
        double FX;
        double FY;

        public int Route_ID
        {
            get => FRoute_ID;
            set => FRoute_ID = value;
        }

        public string Route_Name
        {
            get => FRoute_Name;
            set => FRoute_Name = value;
        }

        public string Route_Group
        {
            get => FRoute_Group;
            set => FRoute_Group = value;
        }

        public int Event_ID
        {
            get => FEvent_ID;
            set => FEvent_ID = value;
        }

        public int Stop_ID
        {
            get => FStop_ID;
            set => FStop_ID = value;
        }

        public int Stop_Order
        {
            get => FStop_Order;
            set => FStop_Order = value;
        }

        public string Stop_Name
        {
            get => FStop_Name;
            set => FStop_Name = value;
        }

        public int Pnt_Order
        {
            get => FPnt_Order;
            set => FPnt_Order = value;
        }

        public double X
        {
            get => FX;
            set => FX = value;
        }

        public double Y
        {
            get => FY;
            set => FY = value;
        }
    }

#if false // DBMapEventStop stands twice: DBLocalization.cs's copy is built (the fuller)
    public class DBMapEventStop
    {
        int Fid;
        string FName;
        string FAreaName;
        int FAreaID;
        int FIDGroupOwner;
        int FPOrder;
        double FX;
        double FY;

        public int ID { get => Fid; set => Fid = value; }
        public string Name { get => FName; set => FName = value; }
        public string AreaName { get => FAreaName; set => FAreaName = value; }
        public int AreaID { get => FAreaID; set => FAreaID = value; }
        public int IDGroupOwner { get => FIDGroupOwner; set => FIDGroupOwner = value; }
        public int POrder { get => FPOrder; set => FPOrder = value; }
        public double X { get => FX; set => FX = value; }
        public double Y { get => FY; set => FY = value; }
    }
#endif

    public class DBArea
    {
        int Fid;
        string FName;
        string FType;
        string FOutKey;
        string FOut_ID;
        string FOwner;
        int FGroup_Owner;
        int FVehicle_ID;
        int FWeekday;
        string FS_Token;
        int FIcon_ID;
        public int ID { get => Fid; set => Fid = value; }
        public string Name { get => FName; set => FName = value; }
        public string Type { get => FType; set => FType = value; }
        public string OutKey { get => FOutKey; set => FOutKey = value; }
        public string Out_ID { get => FOut_ID; set => FOut_ID = value; }
        public string Owner { get => FOwner; set => FOwner = value; }
        public int Group_Owner { get => FGroup_Owner; set => FGroup_Owner = value; }
        public int Vehicle_ID { get => FVehicle_ID; set => FVehicle_ID = value; }
        public int Weekday { get => FWeekday; set => FWeekday = value; }
        public string S_Token { get => FS_Token; set => FS_Token = value; }
        public int Icon_ID { get => FIcon_ID; set => FIcon_ID = value; }
    }


    /// <summary>
    /// One row per vehicle, optionally joined to its route-sheet with its Grafik and Smena values
    /// and the sheet's start and end times.
    /// </summary>
    public class DBRouteTableItem
    {
        int FVehicleID;
        string FVehicleOUTKEY;
        string FVehicleName;
        /// <summary>
        /// Nullable so a vehicle with no route-sheet assigned can still appear as a row; unlike
        /// VehicleID, this defaults to null rather than 0.
        /// </summary>
        int? FRouteListID;
        string FGrafik;
        string FSmena;
        string FRouteListName;
        /// <summary>
        /// Begin and end are nullable and never checked against each other here, so either may be
        /// missing and DTEnd is not guaranteed to follow DTBegin.
        /// </summary>
        DateTime? FDTBegin;
        DateTime? FDTEnd;

        public int VehicleID { get => FVehicleID; set => FVehicleID = value; }
        public string VehicleOUTKEY { get => FVehicleOUTKEY; set => FVehicleOUTKEY = value; }
        public string VehicleName { get => FVehicleName; set => FVehicleName = value; }
        public int? RouteListID { get => FRouteListID; set => FRouteListID = value; }
        public string Grafik { get => FGrafik; set => FGrafik = value; }
        public string Smena { get => FSmena; set => FSmena = value; }
        public string RouteListName { get => FRouteListName; set => FRouteListName = value; }
        public DateTime? DTBegin { get => FDTBegin; set => FDTBegin = value; }
        public DateTime? DTEnd { get => FDTEnd; set => FDTEnd = value; }
    }

    /// <summary>
    /// Latitude and Longitude are named here, whereas the other holders use X and Y, so check which
    /// axis is which when converting between types.
    /// </summary>
    public class DBRoutePoint
    {
        int FID;
        int FDirection;
        int FRPS_Index;
        int FRPS_ID;
        int FRoute_Segment_ID;
        int FMax_Speed;
        int FRSP_Index;
        string FName;
        double FLatitude;
        double FLongitude;
        int FType;
        public int ID { get => FID; set => FID = value; }
        public int Direction { get => FDirection; set => FDirection = value; }
        public int RPS_Index { get => FRPS_Index; set => FRPS_Index = value; }
        public int RPS_ID { get => FRPS_ID; set => FRPS_ID = value; }
        public int Route_Segment_ID { get => FRoute_Segment_ID; set => FRoute_Segment_ID = value; }
        /// <summary>
        /// Stored as an int, so any fractional limit is lost before it reaches this holder.
        /// </summary>
        public int Max_Speed { get => FMax_Speed; set => FMax_Speed = value; }
        public int RSP_Index { get => FRSP_Index; set => FRSP_Index = value; }
        public string Name { get => FName; set => FName = value; }
        public double Latitude { get => FLatitude; set => FLatitude = value; }
        public double Longitude { get => FLongitude; set => FLongitude = value; }
        public int Type { get => FType; set => FType = value; }
    }

    /// <summary>
    /// Exposes public fields rather than properties, so code that binds or reflects over properties
    /// will not see these members.
    /// </summary>
    public class DBPoint
    {
        public double Lat;
        public double Lng;
        /// <summary>
        /// DateTime is not nullable here, so a missing timestamp shows up as DateTime.MinValue
        /// rather than null.
        /// </summary>
        public DateTime DT;
        public double Speed;
        public int Course;
    }
}
