/*
 * Reads the CCP_GRAPH route, area, stop, vehicle and route-sheet tables through Dapper, and writes
 * vehicle positions and geofence visits back. Every method uses one Oracle connection that the
 * constructor opens. Saving a position first looks up the vehicle's POSITION_AGG row to choose
 * between insert and update, with times stored as seconds since the epoch. Geofence processing
 * groups visits by area, closes the open AREA_INTERSECT row that a visit continues, and merges the
 * rest in PL/SQL batches of gbpstep statements. GFItem carries one visit in, and MEvent with
 * MStopPoint carries stops and their ordered points out.
 */
using Dapper;
using Oracle.ManagedDataAccess.Client;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace DBHandler.UI
{
    public class DBRepository: IDisposable
    {
        /// <summary>
        /// Opened once in the constructor and used by every query; it stays open until Dispose
        /// closes it.
        /// </summary>
        private readonly OracleConnection conn;

        /// <summary>
        /// Number of MERGE statements put into one PL/SQL block by ProcessGeofenceItems; 300
        /// pending visits run as blocks of 140, 140 and 20.
        /// </summary>
        private readonly int gbpstep = 140;

        /// <summary>
        /// The three arguments are pasted into the connection string as given, so the first one
        /// must be something Oracle accepts as a Data Source.
        /// </summary>
        public DBRepository(string connectionString, string login, string password){

            conn = new OracleConnection(
            $"Data Source={connectionString};" +
            $"User Id={login};" +
            $"Password={password}");

            // Opening here means a bad address or login throws from the constructor rather than
            // from the first query.
            conn.Open();
        }

        /// <summary>
        /// Implemented explicitly, so it runs only through an IDisposable reference or a using
        /// block; any error from Close is swallowed, so disposal does not throw.
        /// </summary>
        void IDisposable.Dispose()
        {
            if (conn == null)
            {
                return;
            }

            try
            {
                conn.Close();
            }
            catch
            { }
        }

        /// <summary>
        /// Takes the largest server_version for one vehicle and returns the text before its first
        /// dot, so '12.3.1' gives '12'. The aggregate always yields exactly one row, which is null
        /// when nothing matches.
        /// </summary>
        public string[] GetVersion()
        {
            var str = @"select substr(max(server_version),1,instr(max(server_version),'.')-1) version
                        from gps_mon where vehicle_id=1616940240";
            return conn.Query<string>(str).ToArray();
        }

        private Dictionary<int, DBRoute> GetRoutes(int? routeID)
        {
            var routes = @"select * from CCP_GRAPH.ROUTE route
                            where route.ID = nvl(:id, route.ID)";

            // A null routeID is sent as null, so nvl falls back to route.ID and every route
            // matches. ToDictionary throws on a duplicate ID.
            return conn.Query<DBRoute>(routes, new { id=routeID }).ToDictionary(i => i.ID);
        }

        /// <summary>
        /// Keyed by area ID; ToDictionary throws if two rows share an ID.
        /// </summary>
        internal Dictionary<int, DBArea> GetAreasDictionary()
        {
            var areas = @"select * from CCP_GRAPH.ROUTE_AREA area";

            return conn.Query<DBArea>(areas).ToDictionary(i => i.ID);
        }

        public DBMapEventStop[] GetMapEventStops()
        {
            var eventStops = @"select stop.* from CCP_GRAPH.ROUTE_STOP stop";

            return conn.Query<DBMapEventStop>(eventStops).ToArray();
        }

        /// <summary>
        /// The left join yields one row per stop point, so rows are grouped by stop ID. Name, area
        /// and owner come from the group's first row, with the name falling back to AreaName when
        /// it is null, and the points are ordered by POrder.
        /// </summary>
        internal MEvent[] GetMapEvents()
        {
            var eventStops = @"select stop.* from CCP_GRAPH.ROUTE_STOP stop
                                left join ccp_graph.route_stop_point point on point.eventid = stop.ID";

            return conn.Query<DBMapEventStop>(eventStops).GroupBy(i => i.ID).Select(i => new MEvent()
            {
                ID = i.Key,
                Name = i.First().Name ?? i.First().AreaName,
                AreaID = i.First().AreaID,
                AreaName = i.First().AreaName,
                IDGroupOwner = i.First().IDGroupOwner,
                Points = i.OrderBy(j => j.POrder).Select(j => new MStopPoint()
                {
                    X = j.X,
                    Y = j.Y
                }).ToArray()
            }).ToArray();
        }

        public DBRoute[] GetRoutesList()
        {
            var routes = @"select * from CCP_GRAPH.ROUTE";

            return conn.Query<DBRoute>(routes).ToArray();
        }

        /// <summary>
        /// One row per region vertex; rows are grouped by EventID and each group's vertices are
        /// ordered by OrderID, giving one outline per stop event.
        /// </summary>
        internal Dictionary<int, DBMapEventRegion[]> GetMapEventRegions()
        {
            var routes = @"select region.* from CCP_GRAPH.ROUTE_STOP savh
                            left join CCP_GRAPH.ROUTE_STOP_REGION region on savh.ID = region.eventid";

            return conn.Query<DBMapEventRegion>(routes).GroupBy(i => i.EventID).ToDictionary(i => i.Key, i => i.OrderBy(j => j.OrderID).ToArray());
        }

        public DBVehicle[] GetVehicles()
        {
            var vehcls = @"select * from CCP_GRAPH.vehicles";

            return conn.Query<DBVehicle>(vehcls).ToArray();
        }

        /// <summary>
        /// The vehicles' route sheets: per vehicle, the routes assigned to it with their work schedule, shift and period.
        /// </summary>
        public DBRouteTableItem[] GetRoutesTable()
        {
            var routesTable = @"select * from CCP_GRAPH.ROUTE_TABLE";

            return conn.Query<DBRouteTableItem>(routesTable).ToArray();
        }

        internal Dictionary<AGInterfaces.GroupOrElementInfo, int> GetGroupCounts(int? id)
        {
            return null;
        }

        /// <summary>
        /// Besides every column, the query returns commiting_period converted to text in one extra
        /// column.
        /// </summary>
        public DBRoutePoint[] GetRoutePoints()
        {
            var psoints = @"select points.*, to_char(points.commiting_period) from CCP_GRAPH.ROUTE_POINTS points";
            return conn.Query<DBRoutePoint>(psoints).ToArray();
        }

        /// <summary>
        /// Reads the first column of the vehicle's POSITION_AGG row as seconds since 1970 UTC. No
        /// row or zero seconds gives null, and SaveLocation then inserts instead of updating.
        /// </summary>
        internal DateTime? GetTimestamp(int vehicleID)
        {
            var str = @"select * from CCP_GRAPH.POSITION_AGG positions
                        where positions.vehicle_id = :vehicleID";

            var secs = (int)conn.Query<decimal>(str, new { vehicleID=vehicleID }).FirstOrDefault();

            return secs == default ? default(DateTime?) : epoch.AddSeconds(secs);
        }

        /// <summary>
        /// Finds this bort's open visit (null end_date) in this area. row_number keeps one row per
        /// begin_date, vehicle and geofence, the lowest AREA_ID first, so a row outranked by a
        /// lower area ID in the same partition is not returned.
        /// </summary>
        internal DBAreaIntersect GetAreaIntersect(string bortID, int areaID)
        {
            var str = @"select ids.*
                        from (select tmp1.*
                                    ,row_number() over (partition by tmp1.begin_date, VEHICLE_ID, gfence_id order by tmp1.AREA_ID, tmp1.BEGIN_DATE) rn 
                                        from CCP_GRAPH.AREA_INTERSECT tmp1 where tmp1.BORT_ID = :BortID ) ids
                        where ids.AREA_ID = :AreaID
                        and ids.end_date is null and rn =1";

            var item = conn.Query<DBAreaIntersect>(str, new { BortID = bortID, AreaID = areaID }).FirstOrDefault();

            // A row whose Begin_Date maps to the default value is treated as no row at all.
            return item == null || item.Begin_Date == default ? null : item;
        }

        /// <summary>
        /// Insert or update is chosen by an extra read of POSITION_AGG before the write.
        /// </summary>
        internal void SaveLocation(int vehicleID, AGInterfaces.Coordinates coordinates, DateTime date, double altitude, double speed)
        {
            var str = GetTimestamp(vehicleID) == null
                ? @"insert into  CCP_GRAPH.POSITION_AGG(VEHICLE_ID, LAST_DATE, LATITUDE, LONGITUDE, ALTITUDE, SPEED_KPH) 
                                                values (:VEHICLE_ID, :LAST_DATE, :LATITUDE, :LONGITUDE, :ALTITUDE, :SPEED_KPH)"
                : @"update CCP_GRAPH.POSITION_AGG
                        set LAST_DATE = :LAST_DATE, LATITUDE = :LATITUDE, LONGITUDE = :LONGITUDE, ALTITUDE = :ALTITUDE, SPEED_KPH = :SPEED_KPH
                          where VEHICLE_ID = :VEHICLE_ID";

            // The date goes in as whole seconds since the epoch, and each coordinate as degrees
            // times 600000 truncated to int, so latitude 55.75 gives 33450000. Altitude is
            // truncated too, while speed is passed unchanged.
            conn.Execute(str, new { VEHICLE_ID = vehicleID
                                    ,LAST_DATE = (int)date.Subtract(epoch).TotalSeconds
                                    ,LATITUDE = (int)(coordinates.latitude * 100000 * 6)
                                    ,LONGITUDE = (int)(coordinates.longitude * 100000 * 6)
                                    ,ALTITUDE = (int)altitude
                                    ,SPEED_KPH = speed
                                    ,TEMPLD = date.ToString("yyyy-MM-dd HH:mm:ss") });
        }

        /// <summary>
        /// Reconciles a vehicle's geofence visits with AREA_INTERSECT. A visit that continues an
        /// open row closes it by update. Visits in an area with no open row, and visits later than
        /// the continuing one, are merged as new rows. Visits starting before the open row's
        /// Begin_Date are dropped. If the newest merged visit belongs to geofence gfid, it is
        /// merged without an end date.
        /// </summary>
        internal void ProcessGeofenceItems(int vehicleID, string driverName, string bortID, GFItem[] entry, Guid gfid, NLog.ILogger logger)
        {
            if (!entry.Any())
            {
                return;
            }

            var badItem = new List<GFItem>();
            // Pairs a visit with the open row it continues. Keys are GFItem references, at most
            // one per area group, so Add never meets a duplicate.
            var badItemDurty = new Dictionary<GFItem, DBAreaIntersect>();

            foreach(var i in entry.GroupBy(i => i.AreaID))
            {
                // One query runs per distinct area ID in the input.
                var outItems = GetAreaIntersect(bortID, i.Key);

                if (outItems == null)
                {
                    badItem.AddRange(i);
                    continue;
                }

                // Example: the open row began at 10:00:00 and visits start at 09:50, 10:00:02 and
                // 10:30. The 09:50 visit is dropped, 10:00:02 is within 3 s and continues the row,
                // and 10:30 is left for the merge.
                var localEntries = i.Where(j => j.StartDate >= outItems.Begin_Date).OrderBy(j => j.StartDate).ToList();

                if (localEntries.Any())
                {
                    var localItem = localEntries[0];

                    // Only the earliest remaining visit can continue the open row, and only if it
                    // starts less than 3 seconds from Begin_Date; a difference of exactly 3 s does
                    // not count.
                    if (Math.Abs((int)localItem.StartDate.Subtract(outItems.Begin_Date).TotalSeconds) < 3)
                    {
                        // GetAreaIntersect returns only rows with a null End_Date, so this test
                        // always holds and every continuing visit is queued for the update.
                        if (outItems.End_Date == null || Math.Abs((int)localItem.EndDate.Subtract(outItems.End_Date.Value).TotalSeconds) > 3)
                        {
                            badItemDurty.Add(localItem, outItems);
                        }

                        // The continuing visit is removed in either case so it is not inserted
                        // again as a new row.
                        localEntries.RemoveAt(0);

                    }
                }

                badItem.AddRange(localEntries);
            }

            if (badItemDurty.Any())
            {
                logger.Debug("Bort {0}, driver {1}: retro entries count = {2}", vehicleID, driverName, badItemDurty.Count);

                foreach(var i in badItemDurty)
                {
                    logger.Warn($"{i.Key.StartDate:yyyy-MM-dd HH-mm-ss} * {i.Key.EndDate:yyyy-MM-dd HH-mm-ss}, retro: " +
                        $"{(i.Value.End_Date == null ? "not_not_not_not_not_" : i.Value.End_Date.Value.ToString("yyyy-MM-dd HH-mm-ss"))}," +
                        $"zone_name: {i.Key.AreaID}, gfenc: {i.Key.GFID}, first_loc: {i.Key.FirstLocation}, last_loc: {i.Key.LastLocation}," +
                        $"havebeenvisit_av: {vehicleID}, havebeenvisit_gf: {driverName}");

                    // Closes the open row with the visit's EndDate, matching on bort, area and the
                    // row's own Begin_Date; DRIVER_ID carries the row's Bort_ID.
                    conn.Execute(@"update CCP_GRAPH.AREA_INTERSECT ai SET ai.END_DATE = :END_DATE WHERE ai.BORT_ID=:DRIVER_ID AND ai.AREA_ID=:AREA_ID AND ai.BEGIN_DATE=:BEGIN_DATE", new {
                        BEGIN_DATE = i.Value.Begin_Date,
                        DRIVER_ID = i.Value.Bort_ID,
                        AREA_ID = i.Value.Area_ID,
                        END_DATE = i.Key.EndDate
                    });
                }
            }

            var badEntries = badItem.OrderBy(i => i.StartDate).ToArray();

            if (badEntries.Any())
            {
                logger.Info($"Bort {vehicleID}, driver {driverName}: Can't save bad gf in db:  count = {badEntries.Length}");

                foreach (var item in badEntries)
                {
                    logger.Debug($"* Не сохранен выход {item.StartDate:yyyy-MM-dd HH:mm:ss} * {item.EndDate:yyyy-MM-dd HH:mm:ss}, area_id {item.AreaID}, gfenc Id{item.GFID}, координаты {item.FirstLocation}, {item.LastLocation}, havebeenvisit_av: {vehicleID}, havebeenvisit_gf: {driverName}");
                }
            }
            else
            {
                logger.Debug($"Bort {vehicleID}, driver {driverName}: All entries succsess saved!");
            }


            // From here entry holds only the visits to merge, oldest first, and last is the newest
            // of them, or null if there are none.
            entry = badEntries.OrderBy(i=> i.StartDate).ToArray();

            var last = entry.LastOrDefault();

            while (entry.Any())
            {
                var s = entry.Take(gbpstep).ToArray();

                var sb = new StringBuilder();

                sb.AppendLine("BEGIN");

                for (var i = 0; i < s.Length; i++)
                {
                    var item = s[i];

                    // Reference comparison: only the newest visit overall, and only if it belongs
                    // to geofence gfid, is merged without an end date. An existing row for it gets
                    // only GMT_CORRECTIONAT set.
                    if (item == last && item.GFID == gfid)
                    {
                        sb.AppendLine(string.Format(
                            "merge into CCP_GRAPH.AREA_INTERSECT tmp " +
                            "using (select " +
                            "             :BORT_ID BORT_ID, " +
                            "             {0} AREA_ID, " +
                            "             to_date('{1}', 'dd.mm.yyyy hh24:mi:ss') BEGIN_DATE, " +
                            "             0 OLD_RECORD " +
                            "       from dual) ai " +
                            "on (ai.BEGIN_DATE=tmp.BEGIN_DATE and ai.BORT_ID=tmp.BORT_ID and ai.AREA_ID=tmp.AREA_ID and ai.OLD_RECORD=tmp.OLD_RECORD) " +
                            "when matched then " +
                            "      update set tmp.GMT_CORRECTIONAT = to_date('{2}', 'dd.mm.yyyy hh24:mi:ss') " +
                            "when not matched then " +
                            "      insert (tmp.BORT_ID, tmp.AREA_ID, tmp.BEGIN_DATE, tmp.OLD_RECORD) " +
                            "      values (ai.BORT_ID, ai.AREA_ID, ai.BEGIN_DATE, ai.OLD_RECORD); ",
                            item.AreaID,
                            item.StartDate.ToString("dd.MM.yyyy HH:mm:ss"),
                            DateTime.Now.ToString("dd.MM.yyyy HH:mm:ss")));

                        continue;
                    }

                    // Every other visit is merged on bort, area, begin date and OLD_RECORD 0. An
                    // existing row gets END_DATE and GMT_CORRECTIONAT updated; otherwise a row is
                    // inserted. Area and dates are written into the SQL text as dd.MM.yyyy
                    // HH:mm:ss, which matches the to_date mask.
                    sb.AppendLine(string.Format(
                            "merge into CCP_GRAPH.AREA_INTERSECT tmp " +
                            "using (select " +
                            "             :BORT_ID BORT_ID, " +
                            "             {0} AREA_ID, " +
                            "             to_date('{1}', 'dd.mm.yyyy hh24:mi:ss') BEGIN_DATE, " +
                            "             to_date('{2}', 'dd.mm.yyyy hh24:mi:ss') LAST_DATE, " +
                            "             0 OLD_RECORD " +
                            "       from dual) ai " +
                            "on (ai.BEGIN_DATE=tmp.BEGIN_DATE and ai.BORT_ID=tmp.BORT_ID and ai.AREA_ID=tmp.AREA_ID and ai.OLD_RECORD=tmp.OLD_RECORD) " +
                            "when matched then " +
                            "      update set tmp.GMT_CORRECTIONAT = to_date('{3}', 'dd.mm.yyyy hh24:mi:ss'), tmp.END_DATE = ai.LAST_DATE " +
                            "when not matched then " +
                            "      insert (tmp.BORT_ID, tmp.AREA_ID, tmp.BEGIN_DATE, tmp.END_DATE, tmp.OLD_RECORD) " +
                            "      values (ai.BORT_ID, ai.AREA_ID, ai.BEGIN_DATE, ai.LAST_DATE, ai.OLD_RECORD); ",
                            item.AreaID,
                            item.StartDate.ToString("dd.MM.yyyy HH:mm:ss"),
                            item.EndDate.ToString("dd.MM.yyyy HH:mm:ss"),
                            DateTime.Now.ToString("dd.MM.yyyy HH:mm:ss")));
                }

                // Each block commits its own batch. The handler rolls back a failing batch without
                // re-raising, so Execute returns normally and batches already committed stay.
                sb.AppendLine("COMMIT;");
                sb.AppendLine("EXCEPTION WHEN OTHERS THEN  ROLLBACK;");
                sb.AppendLine("END;");


                // The single :BORT_ID binding serves every MERGE in the block.
                conn.Execute(sb.ToString(), new { BORT_ID = bortID });

                entry = entry.Skip(gbpstep).ToArray();
            }

        }

        /// <summary>
        /// Unix epoch in UTC, used both to decode and to encode the second counts kept in
        /// POSITION_AGG.
        /// </summary>
        DateTime epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
    }

    /// <summary>
    /// One geofence visit passed to ProcessGeofenceItems. AreaID groups it, StartDate and EndDate
    /// are compared with and written to AREA_INTERSECT, and GFID is compared with the current
    /// geofence. Having no Equals override, it is matched by reference in the dictionary and in the
    /// check for the last visit.
    /// </summary>
    public class GFItem
    {
        [AGInterfaces.Extenders.CustomFilter(AGInterfaces.AddValueType.start, Name = "DateTime")]
        public DateTime StartDate;
        [AGInterfaces.Extenders.CustomFilter(AGInterfaces.AddValueType.end, Name = "DateTime")]
        public DateTime EndDate;
        public TimeSpan ParkDuration;
        public TimeSpan MoveDuration;
        public TimeSpan TotalDuration;
        public double TotalDistance;
        public double MaxSpeed;
        [AGInterfaces.Extenders.CustomFilter(AGInterfaces.AddValueType.image, Name = "AverageSpeed")]
        public double AvgSpeed;
        [AGInterfaces.Extenders.CustomFilter(AGInterfaces.AddValueType.image, Name = "FirstLocation")]
        public AGInterfaces.Location __FirstLocation;
        [AGInterfaces.Extenders.CustomFilter(AGInterfaces.AddValueType.image, Name = "LastLocation")]
        public AGInterfaces.Location __LastLocation;
        [AGInterfaces.Extenders.CustomFilter(AGInterfaces.AddValueType.image, Name = "__FirstLocation")]
        public string FirstLocation;
        [AGInterfaces.Extenders.CustomFilter(AGInterfaces.AddValueType.image, Name = "__LastLocation")]
        public string LastLocation;
        public Guid GFID;
        public int AreaID;
        public string AreaName;
    }

    public class MRouteStop
    {
        public int ID;
        public int RouteID;
        public int EventID;
        public string Name;
        public int Order;
        public MStopPoint[] Points;
    }

    /// <summary>
    /// A stop event built by GetMapEvents, with its Points ordered by POrder.
    /// </summary>
    public class MEvent
    {
        public int ID;
        public string Name;
        public int AreaID;
        public string AreaName;
        public int IDGroupOwner;
        public MStopPoint[] Points;
    }

    /// <summary>
    /// A single X, Y coordinate pair of a stop point.
    /// </summary>
    public class MStopPoint
    {
        public double X;
        public double Y;
    }
}
