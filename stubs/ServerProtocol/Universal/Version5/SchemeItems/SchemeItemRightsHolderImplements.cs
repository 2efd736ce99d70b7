// Plain stand-in for the maker's ServerProtocol: reads and sets one right in a list of rights kept
// with a scheme item, a section or a user.
using System.Collections.Generic;
using System.Linq;

namespace ServerProtocol.Universal.Version5.SchemeItems
{
    public static class SchemeItemRightsHolderImplements
    {
        /// <summary>
        /// A right that is not in the list is inherited; if the list holds it both ways, Deny wins.
        /// </summary>
        public static RightStateAdvanced May(this IEnumerable<UserRight> rights, RightType rightType)
        {
            var result = RightStateAdvanced.Inherit;
            foreach (var right in rights)
            {
                if (right.RightType != rightType)
                    continue;
                if (right.RightState == RightState.Deny)
                    return RightStateAdvanced.Deny;
                result = RightStateAdvanced.Allow;
            }
            return result;
        }

        /// <summary>Allow when the rights held include the right, Deny otherwise.</summary>
        public static RightStateAdvanced May(RightType rights, RightType rightType)
        {
            return (rights & rightType) == rightType ? RightStateAdvanced.Allow : RightStateAdvanced.Deny;
        }

        /// <summary>
        /// Leaves one entry for the right when it is allowed or denied, none when it is inherited.
        /// </summary>
        public static void SetRight(IList<UserRight> rights, RightType rightType, RightStateAdvanced state)
        {
            foreach (var right in rights.Where(r => r.RightType == rightType).ToList())
                rights.Remove(right);

            if ((state & RightStateAdvanced.Deny) != 0)
                rights.Add(new UserRight { RightType = rightType, RightState = RightState.Deny });
            else if ((state & RightStateAdvanced.Allow) != 0)
                rights.Add(new UserRight { RightType = rightType, RightState = RightState.Allow });
        }
    }
}
