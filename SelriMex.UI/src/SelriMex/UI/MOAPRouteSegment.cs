/*
 * Represents one route segment as an ordered polyline with an allowed deviation and a speed limit.
 * FirstCrds and LastCrds return the segment's end points. ReverseCrds flips the order of the
 * points, so the two end points swap. Equals treats segments as equal only when the name, limits
 * and every point match.
 */
using System;
using System.Linq;
using NLog;
using KML;

namespace SelriMex.UI
{
    public sealed class MOAPRouteSegment : MOAPElement
    {
        public AGInterfaces.Coordinates[] Crds = new AGInterfaces.Coordinates[0];
        public int Deviation;
        public int SpeedMax;

        public MOAPRouteSegment(string Name, AGInterfaces.Coordinates[] Crds, int Deviation, int SpeedMax)
        {
            this.Name = Name;
            // The caller's array is kept by reference, not copied. ReverseCrds therefore also
            // reverses the caller's array, and changes made by the caller show up here.
            this.Crds = Crds;
            this.Deviation = Deviation;
            this.SpeedMax = SpeedMax;
        }
        public override AGInterfaces.Coordinates FirstCrds
        {
            get
            {
                // On an empty array this returns the default Coordinates value instead of
                // throwing; LastCrds behaves the same way.
                return Crds.FirstOrDefault<AGInterfaces.Coordinates>();
            }
        }
        public override AGInterfaces.Coordinates LastCrds
        {
            get
            {
                return Crds.LastOrDefault<AGInterfaces.Coordinates>();
            }
        }
        public override void ReverseCrds()
        {
            // Reverses the points in place: the points A, B, C become C, B, A, so FirstCrds now
            // returns C.
            Array.Reverse(Crds);
        }
        public override bool Equals(MOAPElement s)
        {
            if ((object)this == s)
            {
                return true;
            }
            // Any MOAPElement that is not a MOAPRouteSegment is never equal, which makes the casts
            // below valid.
            if (s as MOAPRouteSegment == null)
            {
                return false;
            } 
            if (String.Compare(this.Name, s.Name) == 0)
            {
                if (this.SpeedMax == ((MOAPRouteSegment)s).SpeedMax)
                {
                    if (this.Deviation == ((MOAPRouteSegment)s).Deviation)
                    {
                        return AGInterfaces.Coordinates.ArrayEquals(this.Crds, ((MOAPRouteSegment)s).Crds);
                    }
                }
            }
            return false;
        }
    }
}
