/*
 * Supplies typed functions that test a value against a rule threshold, with one table per RuleType
 * keyed by the exact runtime Type of the value. GetComparer picks the table for the condition and
 * returns the entry for the type, or null. Most numeric comparers convert both arguments with
 * Convert.ChangeType before comparing, while the DateTime and TimeSpan ones unbox directly. The
 * Int32 entries route the value through ValidatorParams when switch statuses are present. Negated
 * tables are built by wrapping the base functions in lambdas.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

namespace AutoGRAPHMonitor
{
    public static class ValidatorComparers
    {
        /// <summary>
        /// Arguments are the observed value, the rule threshold and the per-parameter context; for
        /// list rules the threshold is a set rather than a scalar.
        /// </summary>
        public delegate bool ComparerDelegate(object value, object thresholdValue, ValidatorParams parms);

        /// <summary>
        /// Default for types a condition can't apply to, such as byte arrays.
        /// </summary>
        static bool NeverMatches(object s, object t, ValidatorParams parms) => false;
        /// <summary>
        /// Convert.ChangeType throws when a value can't be converted or is out of range, so a
        /// threshold of 300 against Byte raises OverflowException instead of returning false.
        /// </summary>
        static bool ByteEquals(object s, object t, ValidatorParams parms) => (System.Byte)Convert.ChangeType(s, typeof(System.Byte)) == (System.Byte)Convert.ChangeType(t, typeof(System.Byte));
        static bool BoolEquals(object s, object t, ValidatorParams parms) => (System.Boolean)Convert.ChangeType(s, typeof(System.Boolean)) == (System.Boolean)Convert.ChangeType(t, typeof(System.Boolean));
        static bool ShortEquals(object s, object t, ValidatorParams parms) => (System.Int16)Convert.ChangeType(s, typeof(System.Int16)) == (System.Int16)Convert.ChangeType(t, typeof(System.Int16));
        /// <summary>
        /// Without switch statuses the raw value is compared as Int32. With them, the value is
        /// converted to double and passed to parms.hv, and that result is compared with the
        /// threshold.
        /// </summary>
        static bool IntEqualsWithSwitch(object s, object t, ValidatorParams parms)
        {
            var threshold = (System.Int32)Convert.ChangeType(t, typeof(System.Int32));
            if (parms.SwitchStatuses == null)
                return (System.Int32)Convert.ChangeType(s, typeof(System.Int32)) == threshold;
            return parms.hv((System.Double)Convert.ChangeType(s, typeof(System.Double))) == threshold;
        }
        static bool LongEquals(object s, object t, ValidatorParams parms) => (System.Int64)Convert.ChangeType(s, typeof(System.Int64)) == (System.Int64)Convert.ChangeType(t, typeof(System.Int64));
        /// <summary>
        /// Non-strings become null under the as cast, and Compare treats two nulls as equal, so two
        /// non-string arguments match. Case is ignored under the invariant culture.
        /// </summary>
        static bool StringEqualsIgnoreCase(object s, object t, ValidatorParams parms) => string.Compare(s as string, t as string, true, CultureInfo.InvariantCulture) == 0;
        /// <summary>
        /// Exact double comparison with no tolerance, so 0.1 + 0.2 does not equal 0.3.
        /// </summary>
        static bool DoubleEquals(object s, object t, ValidatorParams parms) => (System.Double)Convert.ChangeType(s, typeof(System.Double)) == (System.Double)Convert.ChangeType(t, typeof(System.Double));
        static bool DecimalEquals(object s, object t, ValidatorParams parms) => (System.Decimal)Convert.ChangeType(s, typeof(System.Decimal)) == (System.Decimal)Convert.ChangeType(t, typeof(System.Decimal));
        /// <summary>
        /// Direct unboxing needs a boxed DateTime on both sides; any other type throws
        /// InvalidCastException rather than being converted.
        /// </summary>
        static bool DateTimeEquals(object s, object t, ValidatorParams parms) => (System.DateTime)s == (System.DateTime)t;
        static bool TimeSpanEquals(object s, object t, ValidatorParams parms) => (System.TimeSpan)s == (System.TimeSpan)t;
        static bool NeverMatchesB(object s, object t, ValidatorParams parms) => false;

        static bool ByteLessOrEqual(object s, object t, ValidatorParams parms) => (System.Byte)Convert.ChangeType(s, typeof(System.Byte)) <= (System.Byte)Convert.ChangeType(t, typeof(System.Byte));
        /// <summary>
        /// Matches only when the value is false and the threshold is true.
        /// </summary>
        static bool BoolLessThan(object s, object t, ValidatorParams parms) => !(System.Boolean)Convert.ChangeType(s, typeof(System.Boolean)) && (System.Boolean)Convert.ChangeType(t, typeof(System.Boolean));
        static bool ShortLessOrEqual(object s, object t, ValidatorParams parms) => (System.Int16)Convert.ChangeType(s, typeof(System.Int16)) <= (System.Int16)Convert.ChangeType(t, typeof(System.Int16));
        static bool IntLessOrEqualWithSwitch(object s, object t, ValidatorParams parms)
        {
            var threshold = (System.Int32)Convert.ChangeType(t, typeof(System.Int32));
            if (parms.SwitchStatuses == null)
                return (System.Int32)Convert.ChangeType(s, typeof(System.Int32)) <= threshold;
            return parms.hv((System.Double)Convert.ChangeType(s, typeof(System.Double))) <= threshold;
        }
        static bool LongLessOrEqual(object s, object t, ValidatorParams parms) => (System.Int64)Convert.ChangeType(s, typeof(System.Int64)) <= (System.Int64)Convert.ChangeType(t, typeof(System.Int64));
        static bool DoubleLessOrEqual(object s, object t, ValidatorParams parms) => (System.Double)Convert.ChangeType(s, typeof(System.Double)) <= (System.Double)Convert.ChangeType(t, typeof(System.Double));
        static bool DecimalLessOrEqual(object s, object t, ValidatorParams parms) => (System.Decimal)Convert.ChangeType(s, typeof(System.Decimal)) <= (System.Decimal)Convert.ChangeType(t, typeof(System.Decimal));
        static bool DateTimeLessOrEqual(object s, object t, ValidatorParams parms) => (System.DateTime)s <= (System.DateTime)t;
        static bool TimeSpanLessOrEqual(object s, object t, ValidatorParams parms) => (System.TimeSpan)s <= (System.TimeSpan)t;
        static bool NeverMatchesC(object s, object t, ValidatorParams parms) => false;

        /// <summary>
        /// The threshold must be a HashSet&lt;Guid&gt; and the value a boxed Guid; other types
        /// throw InvalidCastException.
        /// </summary>
        static bool GuidInSet(object s, object t, ValidatorParams parms)
        {
            var value = (Guid)s;
            return ((HashSet<Guid>)t).Contains(value);
        }

        /// <summary>
        /// Each table maps exact value types to comparers, and the equality table never matches
        /// Byte[] or a scalar Guid. hx, mapped to LessThan, and hz, mapped to LessThanEqual, hold
        /// the same inclusive comparers. hy, mapped to MoreThan, negates them to give strict
        /// greater-than, and ia negates equality. In both, an entry that wraps a never-match
        /// function becomes always-match, while Byte[] and String in hy use NeverMatches directly.
        /// ib and id, mapped to List and NotList, accept only Guid.
        /// </summary>
        static readonly Dictionary<Type, ComparerDelegate>
        hw = new Dictionary<Type, ComparerDelegate>
        {
            {typeof(System.Byte), ByteEquals },
            {typeof(System.Byte[]), NeverMatches },
            {typeof(System.Boolean), BoolEquals },
            {typeof(System.Int16), ShortEquals },
            {typeof(System.Int32), IntEqualsWithSwitch },
            {typeof(System.Int64), LongEquals },
            {typeof(System.String), StringEqualsIgnoreCase },
            {typeof(System.Double), DoubleEquals },
            {typeof(System.Decimal), DecimalEquals },
            {typeof(System.DateTime), DateTimeEquals },
            {typeof(System.TimeSpan), TimeSpanEquals },
            {typeof(System.Guid), NeverMatchesB } //скалярный гвид в правиле не пишется
        },
        hx = new Dictionary<Type, ComparerDelegate>
        {
            {typeof(System.Byte), ByteLessOrEqual },
            {typeof(System.Byte[]), NeverMatches },
            {typeof(System.Boolean), BoolLessThan },
            {typeof(System.Int16), ShortLessOrEqual },
            {typeof(System.Int32), IntLessOrEqualWithSwitch },
            {typeof(System.Int64), LongLessOrEqual },
            {typeof(System.String), NeverMatches },
            {typeof(System.Double), DoubleLessOrEqual },
            {typeof(System.Decimal), DecimalLessOrEqual },
            {typeof(System.DateTime), DateTimeLessOrEqual },
            {typeof(System.TimeSpan), TimeSpanLessOrEqual },
            {typeof(System.Guid), NeverMatchesC }
        },
        hy = new Dictionary<Type, ComparerDelegate>
        {
            {typeof(System.Byte), (s,t,parms)=>!ByteLessOrEqual(s, t, parms) },
            {typeof(System.Byte[]), NeverMatches },
            {typeof(System.Boolean), (s,t,parms)=>!BoolLessThan(s, t, parms) },
            {typeof(System.Int16), (s,t,parms)=>!ShortLessOrEqual(s, t, parms) },
            {typeof(System.Int32), (s,t,parms)=>!IntLessOrEqualWithSwitch(s, t, parms) },
            {typeof(System.Int64), (s,t,parms)=>!LongLessOrEqual(s, t, parms) },
            {typeof(System.String), NeverMatches },
            {typeof(System.Double), (s,t,parms)=>!DoubleLessOrEqual(s, t, parms) },
            {typeof(System.Decimal), (s,t,parms)=>!DecimalLessOrEqual(s, t, parms) },
            {typeof(System.DateTime), (s,t,parms)=>!DateTimeLessOrEqual(s, t, parms) },
            {typeof(System.TimeSpan), (s,t,parms)=>!TimeSpanLessOrEqual(s, t, parms) },
            {typeof(System.Guid), (s,t,parms)=>!NeverMatchesC(s, t, parms) }
        },
        hz = new Dictionary<Type, ComparerDelegate>
        {
            {typeof(System.Byte), ByteLessOrEqual },
            {typeof(System.Byte[]), NeverMatches },
            {typeof(System.Boolean), BoolLessThan },
            {typeof(System.Int16), ShortLessOrEqual },
            {typeof(System.Int32), IntLessOrEqualWithSwitch },
            {typeof(System.Int64), LongLessOrEqual },
            {typeof(System.String), NeverMatches },
            {typeof(System.Double), DoubleLessOrEqual },
            {typeof(System.Decimal), DecimalLessOrEqual },
            {typeof(System.DateTime), DateTimeLessOrEqual },
            {typeof(System.TimeSpan), TimeSpanLessOrEqual },
            {typeof(System.Guid), NeverMatchesC }
        },
        ia = new Dictionary<Type, ComparerDelegate>
        {
            {typeof(System.Byte), (s,t,parms)=>!ByteEquals(s, t, parms) },
            {typeof(System.Byte[]), NeverMatches },
            {typeof(System.Boolean), (s,t,parms)=>!BoolEquals(s, t, parms) },
            {typeof(System.Int16), (s,t,parms)=>!ShortEquals(s, t, parms) },
            {typeof(System.Int32), (s,t,parms)=>!IntEqualsWithSwitch(s, t, parms) },
            {typeof(System.Int64), (s,t,parms)=>!LongEquals(s, t, parms) },
            {typeof(System.String), (s,t,parms)=>!StringEqualsIgnoreCase(s, t, parms) },
            {typeof(System.Double), (s,t,parms)=>!DoubleEquals(s, t, parms) },
            {typeof(System.Decimal), (s,t,parms)=>!DecimalEquals(s, t, parms) },
            {typeof(System.DateTime), (s,t,parms)=>!DateTimeEquals(s, t, parms) },
            {typeof(System.TimeSpan), (s,t,parms)=>!TimeSpanEquals(s, t, parms) },
            {typeof(System.Guid), (s,t,parms)=>!NeverMatchesB(s, t, parms) }
        },
        ib = new Dictionary<Type, ComparerDelegate>
        {
            { typeof(Guid), GuidInSet }
        },
        id = new Dictionary<Type, ComparerDelegate>
        {
            { typeof(Guid), (s,t,parms) => !GuidInSet(s, t, parms) }
        };

        /// <summary>
        /// Registry of the seven tables GetComparer reads, with one entry for each condition in its
        /// switch.
        /// </summary>
        public static readonly Dictionary<RuleType, Dictionary<Type, ComparerDelegate>>
            Comparers = new Dictionary<RuleType, Dictionary<Type, ComparerDelegate>>
            {
                { RuleType.Equal, hw },
                { RuleType.LessThan, hx },
                { RuleType.MoreThan, hy },
                { RuleType.LessThanEqual, hz },
                { RuleType.NotEqual, ia },
                { RuleType.List, ib },
                { RuleType.NotList, id }
            };

        /// <summary>
        /// Returns null for an unknown condition or a type with no entry, so callers must check for
        /// null before invoking.
        /// </summary>
        public static ComparerDelegate GetComparer(this RuleType condition, Type type)
        {
            // Lookups use the exact Type with no fallback to a wider or base type, so a Single or
            // UInt32 value finds no entry in any table and yields null. String also yields null
            // for List and NotList.
            switch (condition)
            {
                case RuleType.Equal: return Comparers[RuleType.Equal].TryGetValue(type, out var equalComparer) ? equalComparer : null;
                case RuleType.NotEqual: return Comparers[RuleType.NotEqual].TryGetValue(type, out var notEqualComparer) ? notEqualComparer : null;
                case RuleType.LessThan: return Comparers[RuleType.LessThan].TryGetValue(type, out var lessComparer) ? lessComparer : null;
                case RuleType.LessThanEqual: return Comparers[RuleType.LessThanEqual].TryGetValue(type, out var lessEqualComparer) ? lessEqualComparer : null;
                case RuleType.MoreThan: return Comparers[RuleType.MoreThan].TryGetValue(type, out var moreComparer) ? moreComparer : null;
                case RuleType.List: return Comparers[RuleType.List].TryGetValue(type, out var listComparer) ? listComparer : null;
                case RuleType.NotList: return Comparers[RuleType.NotList].TryGetValue(type, out var notListComparer) ? notListComparer : null;
                default: return null;
            }
        }
    }
}
