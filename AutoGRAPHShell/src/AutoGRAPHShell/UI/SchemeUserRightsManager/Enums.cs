/*
 * Rights-state enums in which several names alias the same value.
 */
using System;

namespace AutoGRAPHShell.UI.SchemeUserRightsManager
{
    /// <summary>
    /// With Flags, AssignedChild (1) and Assigned (2) combine to 3, and None is the same zero as
    /// NotAssigned.
    /// </summary>
    [Flags]
    public enum RightAssignedState
    {
        NotAssigned = 0,
        None = NotAssigned,
        AssignedChild = 1,
        Assigned = 2
    }

    internal enum RightSourceType
    {
        Global,
        /// <summary>
        /// Organization equals Global (0), so Scheme continues at 1 and Section at 2.
        /// ShowingRightsState below aliases the same way, with Forbidden at 1 and All at 2.
        /// </summary>
        Organization = Global,
        Scheme,
        Section
    }

    public enum ShowingRightsState
    {
        Allowed,
        NonInherited = Allowed,
        Forbidden,
        All
    }
}
