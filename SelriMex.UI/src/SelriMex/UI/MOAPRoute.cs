/*
 * Builds a route's forward and backward sequences of segments and stops, either from database
 * route points or from two named subgroups of a tree node, and compares routes by name, ID and
 * both sequences. On the database path the points are split by direction and sorted, then turned
 * into elements. When SyncSegments is set, CheckSequence flips element coordinates in place so
 * neighbours join end to start, and it reports the joins that still do not meet. On the tree path
 * each element child becomes a segment if it loads as a polyline, or a stop if it loads as a
 * point. MOAPElement is the shared base that exposes endpoints and reversal, and a stop is a
 * single coordinate.
 */
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Linq;
using System.Text;
using System.Data;

using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using NLog;
using DevExpress.XtraEditors.Repository;

namespace SelriMex.UI
{
    using DBHandler.UI;
    using AGInterfaces;

    public sealed partial class MOAPRoute
    {
        public string Name;
        public int ID;
        public GroupOrElementInfo node;
        public bool equals;

        /// <summary>
        /// Both arrays start empty rather than null. The tree overload replaces an array only when
        /// its subgroup exists, so a missing subgroup leaves the previous contents in place.
        /// </summary>
        public MOAPElement[] fwdSegAndStops = new MOAPElement[0];
        public MOAPElement[] bwdSegAndStops = new MOAPElement[0];

        public MOAPRoute(string Name, int ID)
        { this.Name = Name; this.ID = ID; }

        /// <summary>
        /// Checks reference identity first, then name and ID, then the forward and backward
        /// elements pairwise in order.
        /// </summary>
        public bool Equals(MOAPRoute s)
        {
            if (this == s)
                return true;

            if (string.Compare(Name, s.Name) != 0 || ID != s.ID)
                return false;

            if (!MOAPElement.ArrayEquals(fwdSegAndStops, s.fwdSegAndStops))
                return false;

            return MOAPElement.ArrayEquals(bwdSegAndStops, s.bwdSegAndStops);
        }

        public void CreateSegmentsAndStops(ModComSettings s, IEnumerable<DBRoutePoint> points,
                       Func<int, string, string, int, string> segmentNamer,
                       Func<int, string, string> stopNamer,
                       string str_IncorrectForwardSequence, string str_IncorrectBackwardSequence,
                       List<string> errs)
        {
            // Direction 0 is forward and 1 is backward. Points with any other direction value are
            // ignored. Points are ordered by RPS_Index, and ties are broken by RSP_Index.
            DBRoutePoint[] fwdPts = points.Where(i => i.Direction == 0).OrderBy(i => i.RPS_Index).ThenBy(i => i.RSP_Index).ToArray();

            fwdSegAndStops = BuildElements(s, fwdPts, segmentNamer, stopNamer);

            if (s.SyncSegments)
            {
                // CheckSequence can reverse element coordinates, so the stored array itself is
                // adjusted, not a copy. The returned text is appended after the formatted
                // route-name message.
                string err = CheckSequence(fwdSegAndStops);

                if (!string.IsNullOrEmpty(err))
                    errs.Add(string.Format(str_IncorrectForwardSequence, Name) + err);
            }

            DBRoutePoint[] bwdPts = points.Where(i => i.Direction == 1).OrderBy(i => i.RPS_Index).ThenBy(i => i.RSP_Index).ToArray();

            bwdSegAndStops = BuildElements(s, bwdPts, segmentNamer, stopNamer);

            if (s.SyncSegments)
            {
                string err = CheckSequence(bwdSegAndStops);

                if (!string.IsNullOrEmpty(err))
                    errs.Add(string.Format(str_IncorrectBackwardSequence, Name) + err);
            }
        }

        /// <summary>
        /// Takes two passes. The first reorients elements so each one's last coordinate matches the
        /// next one's first. The second lists every adjacent pair that still does not join.
        /// </summary>
        string CheckSequence(MOAPElement[] elements)
        {
            int idxStart = 0, idxDependent = 0;

            for (int prev = idxStart, next = prev + 1; next < elements.Length; prev++, next++)
            {
                if (elements[prev].LastCrds != elements[next].FirstCrds)
                {
                    // Tries the three mismatched orientations in turn: equal ends reverse next,
                    // equal starts reverse prev, and prev's start meeting next's end reverses
                    // both. Stops cannot be reversed, so only a neighbouring segment can align
                    // with them.
                    if ((elements[prev].LastCrds == elements[next].LastCrds))
                        elements[next].ReverseCrds();
                    else if ((elements[prev].FirstCrds == elements[next].FirstCrds))
                        elements[prev].ReverseCrds();
                    else if ((elements[prev].FirstCrds == elements[next].LastCrds))
                    {
                        elements[prev].ReverseCrds();
                        elements[next].ReverseCrds();
                    }
                }
            }

            var sb = new StringBuilder();
            // idxStart advances together with idxDependent, so each iteration compares positions i
            // and i+1. Numbers are 1-based: a break between the third and fourth elements adds
            // "\n\t3 >> 4".
            for (idxDependent = idxStart + 1; idxDependent < elements.Length; ++idxDependent)
            {
                if (elements[idxStart].LastCrds != elements[idxDependent].FirstCrds)
                    sb.AppendFormat("\n\t{0} >> {1}", idxStart + 1, idxDependent + 1);
                idxStart++;
            }

            return sb.ToString();
        }

        /// <summary>
        /// Copies points first through last inclusive, so first=2, last=5 gives 4 coordinates. The
        /// segment's speed limit comes from its first point only.
        /// </summary>
        void AddSegment(List<MOAPElement> elements, DBRoutePoint[] points, int first, int last, int exterior, Func<int, string, string, int, string> segmentNamer)
        {
            Coordinates[] crds = new Coordinates[last - first + 1];

            for (int j = 0; j < crds.Length; j++)
            {
                int k = first + j;
                crds[j].longitude = points[k].Longitude;
                crds[j].latitude = points[k].Latitude;
            }

            // The ordinal passed to the namer is the 1-based position the new element will take in
            // the combined list of segments and stops.
            elements.Add(new MOAPRouteSegment(segmentNamer(elements.Count + 1, points[first].Name, points[last].Name, points[first].Max_Speed),
                 crds, exterior, points[first].Max_Speed));
        }

        void AddStop(List<MOAPElement> elements, DBRoutePoint[] points, int index, int radius,
                     Func<int, string, string> stopNamer)
        {
            DBRoutePoint a = points[index];
            // The stop's ordinal is counted in the same sequence as segments, so segments and
            // stops share one numbering.
            elements.Add(new MOAPRouteStop(stopNamer(elements.Count + 1, a.Name), a.Longitude, a.Latitude, radius));
        }

        /// <summary>
        /// The node parameter is used here instead of the node field, and the field is left
        /// unchanged.
        /// </summary>
        public void CreateSegmentsAndStops(ModComSettings s, IAutoGRAPHShell shellProvider, GroupOrElementInfo node)
        {
            if (node.Children != null)
            {
                // Only a child of Group type whose name matches exactly is used. If several
                // children match, the first one wins.
                GroupOrElementInfo a = node.Children.FirstOrDefault(i => i.Type == GroupNodeType.Group && i.Name == s.FwdSubgroupName);

                if (a != null)
                    fwdSegAndStops = LoadSubgroup(shellProvider, a);

                GroupOrElementInfo b = node.Children.FirstOrDefault(i => i.Type == GroupNodeType.Group && i.Name == s.BwdSubgroupName);

                if (b != null)
                    bwdSegAndStops = LoadSubgroup(shellProvider, b);
            }
        }

        /// <summary>
        /// Children that are not Element type are skipped, and so are elements that load as neither
        /// a polyline nor a point. This means the result can be shorter than the child list.
        /// </summary>
        MOAPElement[] LoadSubgroup(IAutoGRAPHShell shell, GroupOrElementInfo group)
        {
            var elements = new List<MOAPElement>();

            if (group.Children != null)
            {
                // One property object is reused for every child. Each GetProps call fills its type
                // and value for the current child.
                RegistryProperty speedProp = new RegistryProperty("Max. speed");
                var props = new RegistryProperty[] { speedProp };
                elements.Capacity = group.Children.Length;

                foreach (var child in group.Children.Where(i => i.Type == GroupNodeType.Element))
                {
                    var polyline = ((AGInterfaces.UI.IAutoGRAPHShell)shell).GetKMLObjectWithStyle(child, ElementType.GEOFENCE) as KML.KMLPolyline;
                    if (polyline != null)
                    {
                        Coordinates[] crds = new Coordinates[polyline.Points.Count];
                        for (int idx = 0; idx < polyline.Points.Count; idx++)
                        {
                            crds[idx].longitude = polyline.Points[idx].Lng;
                            crds[idx].latitude = polyline.Points[idx].Lat;
                        }

                        int maxSpeed = 0;
                        shell.PropertiesRegistry.GetProps(ElementType.REGISTRY, child.GUID, false, props, DateTime.MinValue);
                        // The speed is used only when the registry reports an Int type and the
                        // value is a decimal, int or double. Otherwise it stays 0.
                        if (speedProp.type == PropType.Int && (speedProp.value is decimal || speedProp.value is int || speedProp.value is double))
                            maxSpeed = Convert.ToInt32(speedProp.value);

                        elements.Add(new MOAPRouteSegment(child.Name, crds, polyline.Exterior, maxSpeed));
                    }
                    else
                    {
                        // The same object is requested a second time, this time cast as a point.
                        // This second request happens only when the polyline cast fails.
                        var point = ((AGInterfaces.UI.IAutoGRAPHShell)shell).GetKMLObjectWithStyle(child, ElementType.GEOFENCE) as KML.KMLPoint;
                        if (point != null)
                            elements.Add(new MOAPRouteStop(child.Name, point.Lng, point.Lat, point.Radius));
                    }
                }
            }

            return elements.ToArray();
        }
    }

    public abstract class MOAPElement
    {
        public string Name;

        public abstract bool Equals(MOAPElement s);

        /// <summary>
        /// Two null arrays, or the same array twice, count as equal. Otherwise the arrays must have
        /// the same length, and each element must equal its counterpart at the same index.
        /// </summary>
        public static bool ArrayEquals(MOAPElement[] arr1, MOAPElement[] arr2)
        {
            if (arr1 == arr2)
                return true;

            if (arr1 is null || arr2 is null)
                return false;

            if (arr1.Length != arr2.Length)
                return false;

            for (int i = 0, s = arr1.Length; i < s; i++)
            {
                if (!arr1[i].Equals(arr2[i]))
                    return false;
            }

            return true;
        }

        public abstract AGInterfaces.Coordinates FirstCrds { get; }

        public abstract AGInterfaces.Coordinates LastCrds { get; }

        public abstract void ReverseCrds();
    }

    /// <summary>
    /// A stop is a single coordinate with a radius. Its first and last coordinates are therefore
    /// the same point.
    /// </summary>
    public sealed class MOAPRouteStop : MOAPElement
    {
        public Coordinates Crds;
        public int Radius;

        public MOAPRouteStop(string Name, double Longitude, double Latitude, int Radius)
        {
            this.Name = Name; this.Radius = Radius;
            Crds.longitude = Longitude;
            Crds.latitude = Latitude;
        }

        public override bool Equals(MOAPElement s)
        {
            if (this == s)
                return true;

            // Two elements are equal only if both are stops. A stop never equals a segment, even
            // if they share a name.
            if (!(s is MOAPRouteStop))
                return false;

            if (string.Compare(Name, s.Name) != 0)
                return false;

            if (Radius != ((MOAPRouteStop)s).Radius)
                return false;

            return Crds.Equals(((MOAPRouteStop)s).Crds);
        }

        public override Coordinates FirstCrds { get { return Crds; } }

        public override Coordinates LastCrds { get { return Crds; } }

        /// <summary>
        /// There is nothing to reverse for a single point. This is why CheckSequence leaves stops
        /// in their original orientation.
        /// </summary>
        public override void ReverseCrds() { }
    }
}
