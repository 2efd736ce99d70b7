/*
 * Describes one event raised for an item container, optionally tied to a rule, and stamps it with
 * the UTC time at construction. The hash mixes the item serial, bit 24 set for final-only, and the
 * rule's hash.
 */
using AGInterfaces;
using System;

namespace AutoGRAPHMonitor
{
    public sealed class EventSource
    {
        public readonly ItemContainer ItemContainer;
        public readonly RuleContainer Rule;
        public DateTime EventOccured = DateTime.UtcNow;
        public readonly bool IsFinalOnly;
        public EventSource(ItemContainer itemContainer, RuleContainer rule = null, bool isFinalOnly = false)
        {
            ItemContainer = itemContainer;
            IsFinalOnly = isFinalOnly;
            Rule = rule;
        }

        public override int GetHashCode()
        {
            return
                (ItemContainer.Serial |
                (IsFinalOnly ? (1 << 24) : 0)) ^
                (Rule != null ? Rule.GetHashCode() : 0);
        }

        public override bool Equals(object obj)
        {
            // Equality holds only when both sides are final-only, share a serial, and either both
            // lack a rule or both rules carry the same Rule.ID, so non-final sources never compare
            // equal.
            if (!(obj is EventSource src)) return false;
            return
                IsFinalOnly && src.IsFinalOnly &&
                ItemContainer.Serial == src.ItemContainer.Serial &&
                (Rule == null && src.Rule == null
                ||
                (Rule != null && src.Rule != null
                ? Rule.Rule.ID == src.Rule.Rule.ID
                : false));
        }
    }
}
