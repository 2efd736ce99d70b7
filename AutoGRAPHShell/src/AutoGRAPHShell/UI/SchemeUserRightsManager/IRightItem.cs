using System.Collections.Generic;
using ServerProtocol.Universal;

namespace AutoGRAPHShell.UI.SchemeUserRightsManager
{
    /// <summary>
    /// A cell of the rights table: one right of one tree object, with the rights it is worked out from.
    /// </summary>
    internal interface IRightItem
    {
        TreeUgoObjectAdvBase TreeObject { get; }

        RightType RightType { get; }

        /// <summary>Where the right is set: on a whole scheme (SchemeTable) or on a section (SchemeFile).</summary>
        RightType SourceKind { get; }

        IEnumerable<RightTreeItem> GetRights();

        RightStateAdvanced GetRightState();

        /// <summary>Cycles the right to its next state; false when the object is read-only or the right is not set here.</summary>
        bool TryApply();
    }

    internal static class RightItemExtensions
    {
        /// <summary>The rights the cell's state is worked out from.</summary>
        public static IEnumerable<RightTreeItem> GetRightItems(this IRightItem item)
        {
            return item.GetRights();
        }
    }
}
