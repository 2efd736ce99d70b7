/*
 * Describes a vehicle by its identity fields and three tables of values keyed by date range: the
 * route, the schedule ("graphic") and the shift. The tables are filled in one of two ways. The
 * first is from database rows, where route IDs are looked up among the routes that are already
 * built. The second is from registry properties, whose tables are taken over directly. Equals
 * compares the identity fields and all three tables, so it can tell whether a vehicle changed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NLog;
using System.Data;
using DBHandler.UI;

namespace SelriMex.UI
{
    //это транспорт
    public sealed class MOAPVehicle
    {
        public String Name;
        public int ID;
        public int? SerialNo;
        public String Number;
        public String Alias;
        public String PhoneNo;
        public AGInterfaces.GroupOrElementInfo node;
        public bool equals;

        /// <summary>
        /// The route table stores the GUID of each route's map node for its date range, not the
        /// route ID.
        /// </summary>
        public AGInterfaces.PropertyTable routeTable = new AGInterfaces.PropertyTable(AGInterfaces.PropType.PT_Grps);
        public AGInterfaces.PropertyTable graphicTable = new AGInterfaces.PropertyTable(AGInterfaces.PropType.PT_String);
        public AGInterfaces.PropertyTable shiftTable = new AGInterfaces.PropertyTable(AGInterfaces.PropType.PT_String);

        public MOAPVehicle(String Name, int ID, int? SerialNo, String Number, String Alias, String PhoneNo)
        {
            this.Name = Name;
            this.ID = ID;
            this.SerialNo = SerialNo;
            this.Number = Number;
            this.Alias = Alias;
            this.PhoneNo = PhoneNo;
        }

        public Boolean Equals(MOAPVehicle s)
        {
            if ((object)this == s)
            {
                return true;
            }
            // Strings are compared by value with ==, SerialNo as a nullable int (two nulls match),
            // and the tables through their own Equals. Any single difference makes the result
            // false.
            if (String.Compare(this.Name, s.Name) == 0
                && this.ID == s.ID
                && this.SerialNo == s.SerialNo
                && (this.Number == s.Number ? 0 : 1) == 0
                && (this.Alias == s.Alias ? 0 : 1) == 0
                && (this.PhoneNo == s.PhoneNo ? 0 : 1) == 0
                && (this.routeTable.Equals(s.routeTable) ? 0 : 1) == 0
                && (this.graphicTable.Equals(s.graphicTable) ? 0 : 1) == 0
                && (this.shiftTable.Equals(s.shiftTable) ? 0 : 1) == 0)
            {
                return true;
            }
            return false;
        }

        public void CreateRoutes(IEnumerable<DBRouteTableItem> routes, Dictionary<int, MOAPRoute> routesMOAPByIDDict, String str_RouteIDDontExists, List<string> errs)
        {
            // Rows with a null or zero RouteListID are skipped without an error.
            foreach (var item in routes.Where(i => i.RouteListID.GetValueOrDefault() != 0))
            {
                MOAPRoute route;
                if (!routesMOAPByIDDict.TryGetValue(item.RouteListID.Value, out route))
                {
                    // An unknown ID, such as 7 when the dictionary lacks key 7, adds the message
                    // with 7 filled in. The whole row is then skipped, so its schedule and shift
                    // are not recorded either.
                    errs.Add(string.Format(str_RouteIDDontExists, item.RouteListID.Value));
                    continue;
                }
                // The route, schedule and shift entries of a row all share the same DTBegin to
                // DTEnd range.
                routeTable.addEntry(new AGInterfaces.PropertyTableItem(item.DTBegin, item.DTEnd, route.node.GUID));
                // A schedule or shift that is empty or only whitespace adds no entry, even though
                // the route entry was added.
                if (!string.IsNullOrWhiteSpace(item.Grafik))
                {
                    graphicTable.addEntry(new AGInterfaces.PropertyTableItem(item.DTBegin, item.DTEnd, item.Grafik));
                }
                if (!string.IsNullOrWhiteSpace(item.Smena))
                {
                    shiftTable.addEntry(new AGInterfaces.PropertyTableItem(item.DTBegin, item.DTEnd, item.Smena));
                }
            }
        }

        public void CreateRoutes(AGInterfaces.RegistryProperty routeProp, AGInterfaces.RegistryProperty graphicProp, AGInterfaces.RegistryProperty shiftProp)
        {
            // Each table is replaced only when its property has the expected type and its value is
            // a PropertyTable. Otherwise the current table stays as it is.
            if (routeProp.type == AGInterfaces.PropType.PT_Grps)
            {
                var table = routeProp.value as AGInterfaces.PropertyTable;
                if (table != null)
                {
                    // The property's table instance is taken over, not copied, so later addEntry
                    // calls on this vehicle change that same table.
                    this.routeTable = (AGInterfaces.PropertyTable)routeProp.value;
                }
            }
            if (graphicProp.type == AGInterfaces.PropType.PT_String && graphicProp.value is AGInterfaces.PropertyTable)
            {
                graphicTable = (AGInterfaces.PropertyTable)graphicProp.value;
            }
            if (shiftProp.type == AGInterfaces.PropType.PT_String && shiftProp.value is AGInterfaces.PropertyTable)
            {
                shiftTable = (AGInterfaces.PropertyTable)shiftProp.value;
            }
        }
    }
}
