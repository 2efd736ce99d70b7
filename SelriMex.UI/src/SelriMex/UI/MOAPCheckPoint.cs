/*
 * Holds a named, numbered checkpoint and its outline as a coordinate array. The outline is filled
 * in one of two ways: from database stop rows, or from the polygon of a map node that the shell
 * provides. Equals then compares checkpoints by name, ID and outline.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NLog;
using System.Data;
using KML;

namespace SelriMex.UI
{
    public sealed class MOAPCheckPoint
    {
        public String Name;
        public int ID;
        public AGInterfaces.GroupOrElementInfo node;
        public bool equals;
        public AGInterfaces.Coordinates[] Crds = new AGInterfaces.Coordinates[0];

        public MOAPCheckPoint(string Name, int ID)
        {
            this.Name = Name;
            this.ID = ID;
        }
        /// <summary>
        /// Two checkpoints are equal when they are the same instance, or when their names compare
        /// equal, their IDs match and AGInterfaces.Coordinates.ArrayEquals accepts both outlines.
        /// </summary>
        public Boolean Equals(MOAPCheckPoint s)
        {
            if ((object)this == s)
            {
                return true;
            } 
            if (String.Compare(this.Name, s.Name) == 0)
            {
                if (this.ID == s.ID)
                {
                    return AGInterfaces.Coordinates.ArrayEquals(this.Crds, s.Crds);
                }
            }
            return false;
        }

        public void CreateCrds(IEnumerable<DBHandler.UI.DBMapEventStop> points)
        {
            // Stops are placed in POrder order, so rows with POrder 3, 1, 2 become the points for
            // 1, 2 and 3. Each point takes the row's X and Y, with 0 as the third value.
            Crds = points.OrderBy(i => i.POrder).Select(i => new AGInterfaces.Coordinates(i.X, i.Y, 0d)).ToArray();
        }

        public void CreateCrds(AGInterfaces.GroupOrElementInfo node, AGInterfaces.IAutoGRAPHShell baseShellProvider)
        {
            var kml = ((AGInterfaces.UI.IAutoGRAPHShell)baseShellProvider).GetKMLObjectWithOutStyle(node, AGInterfaces.ElementType.eepPolygon) as KMLPolygon;
            // When the node gives no KMLPolygon, the method returns at once and Crds keeps its
            // previous points.
            if (kml == null)
            {
                return;
            }
            Crds = new AGInterfaces.Coordinates[kml.Points.Count];
            // KML point i fills index i, copying Lat into latitude and Lng into longitude.
            for (int i = 0; i < kml.Points.Count; i++)
            {
                Crds[i].latitude = kml.Points[i].Lat;
                Crds[i].longitude = kml.Points[i].Lng;
            }
        }
    }
}
