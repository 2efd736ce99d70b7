/*
 * Decides whether a rule fires by comparing a monitored reading with the rule's threshold,
 * Rule.Value1, using one comparer per condition and value type. Every comparer receives the
 * current reading, the previous reading and a parameter object. It returns true only when the
 * current reading meets the condition and the previous reading is null or did not meet it, so a
 * rule fires on the change into the condition rather than on every reading. GetComparers looks up,
 * for one type, the comparer of a condition and the comparer of its opposite condition in the
 * Comparers table and returns both as a pair. Values are converted with Convert.ChangeType or
 * unboxed directly, so a value of the wrong kind throws instead of yielding false.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
namespace AutoGRAPHMonitor
{
    public static partial class RuleSettingComparers
    {
        /// <summary>
        /// The current argument is the new reading and prev is the earlier reading, or null when
        /// there is none. The parms argument carries the Rule, whose Value1 is the threshold, along
        /// with the other context the comparers read.
        /// </summary>
        public delegate bool ComparerDelegate(object current, object prev, ComparerParams parms);

        /// <summary>
        /// Per-type comparer tables, one for each condition, keyed by the exact runtime type of the
        /// value being compared.
        /// </summary>
        static readonly Dictionary<Type, ComparerDelegate> equalComparers;
        static readonly Dictionary<Type, ComparerDelegate> notEqualComparers;
        static readonly Dictionary<Type, ComparerDelegate> lessThanComparers;
        static readonly Dictionary<Type, ComparerDelegate> moreThanComparers;
        static readonly Dictionary<Type, ComparerDelegate> listComparers;
        static readonly Dictionary<Type, ComparerDelegate> notListComparers;
        static readonly Dictionary<Type, ComparerDelegate> defaultComparers;

        /// <summary>
        /// GetComparers reads this table, which maps each RuleType to its per-type table. Its
        /// indexer throws KeyNotFoundException if a RuleType it is asked for is absent.
        /// </summary>
        public static readonly Dictionary<RuleType, Dictionary<Type, ComparerDelegate>> Comparers;

        #region Comparers
        /// <summary>
        /// Converts both the reading and Value1 to byte. ChangeType throws OverflowException for
        /// out-of-range input such as 300, and InvalidCastException for a null current value. With
        /// Value1 5, prev 4 and current 5 the result is true; with prev 5 it is false, because the
        /// value was already equal.
        /// </summary>
        static bool EqualByte(object s, object t, ComparerParams a)
        {
            var left = Convert.ChangeType(s, typeof(byte));
            var right = Convert.ChangeType(a.Rule.Value1, typeof(byte));
            return (byte)left == (byte)right
                && (t == null || (byte)right != (byte)Convert.ChangeType(t, typeof(byte)));
        }

        /// <summary>
        /// Converting to bool accepts numbers, where nonzero means true, as well as the strings
        /// "True" and "False". With current 1, Value1 true and prev 0, this returns true.
        /// </summary>
        static bool EqualBool(object s, object t, ComparerParams a)
        {
            var left = Convert.ChangeType(s, typeof(bool));
            var right = Convert.ChangeType(a.Rule.Value1, typeof(bool));
            return (bool)left == (bool)right
                && (t == null || (bool)right != (bool)Convert.ChangeType(t, typeof(bool)));
        }

        static bool EqualShort(object s, object t, ComparerParams a)
        {
            var left = Convert.ChangeType(s, typeof(short));
            var right = Convert.ChangeType(a.Rule.Value1, typeof(short));
            return (short)left == (short)right
                && (t == null || (short)right != (short)Convert.ChangeType(t, typeof(short)));
        }

        /// <summary>
        /// Value1 is always converted to int, and SwitchStatuses being non-null chooses how the
        /// readings are turned into ints.
        /// </summary>
        static bool EqualInt(object s, object t, ComparerParams a)
        {
            var right = Convert.ChangeType(a.Rule.Value1, typeof(int));
            if (a.SwitchStatuses != null)
            {
                // In this branch each reading is converted to double and passed through a.hv. Only
                // the int that a.hv returns is compared with Value1, both for the current reading
                // and for the previous one.
                var left = a.hv((double)Convert.ChangeType(s, typeof(double)));
                return left == (int)right
                    && (t == null || (int)right != a.hv((double)Convert.ChangeType(t, typeof(double))));
            }
            else
            {
                // In this branch the conversion is a plain int conversion. A double reading rounds
                // to the nearest integer with ties going to even, so 2.5 compares as 2 and 3.5
                // compares as 4.
                var left = Convert.ChangeType(s, typeof(int));
                return (int)left == (int)right
                    && (t == null || (int)right != (int)Convert.ChangeType(t, typeof(int)));
            }
        }

        static bool EqualLong(object s, object t, ComparerParams a)
        {
            var left = Convert.ChangeType(s, typeof(long));
            var right = Convert.ChangeType(a.Rule.Value1, typeof(long));
            return (long)left == (long)right
                && (t == null || (long)right != (long)Convert.ChangeType(t, typeof(long)));
        }

        /// <summary>
        /// The as cast turns any non-string value into null, and Compare ranks two nulls as equal,
        /// so a non-string reading matches a null Value1. The match ignores case under the
        /// invariant culture, so "ON" matches "on".
        /// </summary>
        static bool EqualString(object s, object t, ComparerParams a)
        {
            return string.Compare(s as string, (a.Rule.Value1 as string), ignoreCase: true, culture: CultureInfo.InvariantCulture) == 0
                && (t == null || string.Compare(a.Rule.Value1 as string, t as string, ignoreCase: true, culture: CultureInfo.InvariantCulture) != 0);
        }

        /// <summary>
        /// Equality here is exact, with no tolerance. A NaN reading never fires, and a reading of
        /// 0.1+0.2 does not equal a Value1 of 0.3.
        /// </summary>
        static bool EqualDouble(object s, object t, ComparerParams a)
        {
            var left = Convert.ChangeType(s, typeof(double));
            var right = Convert.ChangeType(a.Rule.Value1, typeof(double));
            return (double)left == (double)right
                && (t == null || (double)right != (double)Convert.ChangeType(t, typeof(double)));
        }

        /// <summary>
        /// Decimal equality ignores scale, so 1.0 equals 1.00.
        /// </summary>
        static bool EqualDecimal(object s, object t, ComparerParams a)
        {
            var left = Convert.ChangeType(s, typeof(decimal));
            var right = Convert.ChangeType(a.Rule.Value1, typeof(decimal));
            return (decimal)left == (decimal)right
                && (t == null || (decimal)right != (decimal)Convert.ChangeType(t, typeof(decimal)));
        }

        /// <summary>
        /// Values are unboxed directly, so the current value, Value1 and a non-null previous value
        /// must all be boxed DateTime. A boxed string or long throws InvalidCastException. DateTime
        /// equality compares ticks only and ignores Kind.
        /// </summary>
        static bool EqualDateTime(object s, object t, ComparerParams a)
        {
            return (DateTime)s == (DateTime)a.Rule.Value1
                && (t == null || (DateTime)a.Rule.Value1 != (DateTime)t);
        }

        /// <summary>
        /// This unboxes directly like the DateTime version, so every value must already be a boxed
        /// TimeSpan.
        /// </summary>
        static bool EqualTimeSpan(object s, object t, ComparerParams a)
        {
            return (TimeSpan)s == (TimeSpan)a.Rule.Value1
                && (t == null || (TimeSpan)a.Rule.Value1 != (TimeSpan)t);
        }

        /// <summary>
        /// This mirrors EqualByte: it fires when the reading differs from Value1 while the previous
        /// reading was absent or equal to it. With Value1 5, prev 5 and current 7 the result is
        /// true; with prev 6 it is false.
        /// </summary>
        static bool NotEqualByte(object s, object t, ComparerParams a)
        {
            var left = Convert.ChangeType(s, typeof(byte));
            var right = Convert.ChangeType(a.Rule.Value1, typeof(byte));
            return (byte)left != (byte)right
                && (t == null || (byte)right == (byte)Convert.ChangeType(t, typeof(byte)));
        }

        static bool NotEqualBool(object s, object t, ComparerParams a)
        {
            var left = Convert.ChangeType(s, typeof(bool));
            var right = Convert.ChangeType(a.Rule.Value1, typeof(bool));
            return (bool)left != (bool)right
                && (t == null || (bool)right == (bool)Convert.ChangeType(t, typeof(bool)));
        }

        static bool NotEqualShort(object s, object t, ComparerParams a)
        {
            var left = Convert.ChangeType(s, typeof(short));
            var right = Convert.ChangeType(a.Rule.Value1, typeof(short));
            return (short)left != (short)right
                && (t == null || (short)right == (short)Convert.ChangeType(t, typeof(short)));
        }

        /// <summary>
        /// This uses the same two branches as EqualInt, choosing by SwitchStatuses, but with both
        /// tests inverted.
        /// </summary>
        static bool NotEqualInt(object s, object t, ComparerParams a)
        {
            var right = Convert.ChangeType(a.Rule.Value1, typeof(int));
            if (a.SwitchStatuses != null)
            {
                var left = a.hv((double)Convert.ChangeType(s, typeof(double)));
                return left != (int)right
                    && (t == null || (int)right == a.hv((double)Convert.ChangeType(t, typeof(double))));
            }
            else
            {
                var left = Convert.ChangeType(s, typeof(int));
                return (int)left != (int)right
                    && (t == null || (int)right == (int)Convert.ChangeType(t, typeof(int)));
            }
        }

        static bool NotEqualLong(object s, object t, ComparerParams a)
        {
            var left = Convert.ChangeType(s, typeof(long));
            var right = Convert.ChangeType(a.Rule.Value1, typeof(long));
            return (long)left != (long)right
                && (t == null || (long)right == (long)Convert.ChangeType(t, typeof(long)));
        }

        static bool NotEqualDouble(object s, object t, ComparerParams a)
        {
            var left = Convert.ChangeType(s, typeof(double));
            var right = Convert.ChangeType(a.Rule.Value1, typeof(double));
            return (double)left != (double)right
                && (t == null || (double)right == (double)Convert.ChangeType(t, typeof(double)));
        }

        static bool NotEqualDecimal(object s, object t, ComparerParams a)
        {
            var left = Convert.ChangeType(s, typeof(decimal));
            var right = Convert.ChangeType(a.Rule.Value1, typeof(decimal));
            return (decimal)left != (decimal)right
                && (t == null || (decimal)right == (decimal)Convert.ChangeType(t, typeof(decimal)));
        }

        static bool NotEqualDateTime(object s, object t, ComparerParams a)
        {
            return (DateTime)s != (DateTime)a.Rule.Value1
                && (t == null || (DateTime)a.Rule.Value1 == (DateTime)t);
        }

        static bool NotEqualTimeSpan(object s, object t, ComparerParams a)
        {
            return (TimeSpan)s != (TimeSpan)a.Rule.Value1
                && (t == null || (TimeSpan)a.Rule.Value1 == (TimeSpan)t);
        }

        /// <summary>
        /// The comparison uses the same case-insensitive invariant-culture rules as EqualString, so
        /// the readings "on" and then "ON" against Value1 "on" never count as a difference.
        /// </summary>
        static bool NotEqualString(object s, object t, ComparerParams a)
        {
            return string.Compare(s as string, (a.Rule.Value1 as string), ignoreCase: true, culture: CultureInfo.InvariantCulture) != 0
                && (t == null || string.Compare(a.Rule.Value1 as string, t as string, ignoreCase: true, culture: CultureInfo.InvariantCulture) == 0);
        }

        /// <summary>
        /// This combines two alternatives with OR, and either one alone makes the result true. The
        /// first fires when the reading moves away from Value1, meaning the current value differs
        /// and the previous value was absent or equal to it.
        /// </summary>
        static bool NotEqualGuid(object s, object t, ComparerParams a)
        {
            var left = (Guid)s;
            var val = (Guid)a.Rule.Value1;
            // The set comes from a.GetElementGuids for a.Parm.onStatusesDefined. The second
            // alternative fires when the current Guid is outside the set while the previous one
            // was absent or inside it. The previous value is unboxed only when it is non-null.
            var ids = a.GetElementGuids(a.Parm.onStatusesDefined);
            return (val != left && (t == null || (Guid)t == val))
                || (!ids.Contains(left) && (t == null || ids.Contains((Guid)t)));
        }

        /// <summary>
        /// This tests whether the reading is strictly above Value1 while the previous reading was
        /// at or below it, which is an upward crossing. With Value1 10, prev 10 and current 11 the
        /// result is true; with prev 12 it is false, and a current of 10 never fires.
        /// </summary>
        static bool LessThanByte(object s, object t, ComparerParams a)
        {
            var left = Convert.ChangeType(s, typeof(byte));
            var right = Convert.ChangeType(a.Rule.Value1, typeof(byte));
            return (byte)left > (byte)right
                && (t == null || (byte)right >= (byte)Convert.ChangeType(t, typeof(byte)));
        }

        /// <summary>
        /// Treating true as above false, this is true only for current true, Value1 false, and a
        /// previous value that is absent or false.
        /// </summary>
        static bool LessThanBool(object s, object t, ComparerParams a)
        {
            var left = Convert.ChangeType(s, typeof(bool));
            var right = Convert.ChangeType(a.Rule.Value1, typeof(bool));
            return (bool)left && !(bool)right
                && (t == null || !(bool)Convert.ChangeType(t, typeof(bool)));
        }

        static bool LessThanShort(object s, object t, ComparerParams a)
        {
            var left = Convert.ChangeType(s, typeof(short));
            var right = Convert.ChangeType(a.Rule.Value1, typeof(short));
            return (short)left > (short)right
                && (t == null || (short)right >= (short)Convert.ChangeType(t, typeof(short)));
        }

        /// <summary>
        /// Unlike EqualInt, this has no SwitchStatuses branch, so readings always go through a
        /// plain int conversion.
        /// </summary>
        static bool LessThanInt(object s, object t, ComparerParams a)
        {
            var left = Convert.ChangeType(s, typeof(int));
            var right = Convert.ChangeType(a.Rule.Value1, typeof(int));
            return (int)left > (int)right
                && (t == null || (int)right >= (int)Convert.ChangeType(t, typeof(int)));
        }

        static bool LessThanLong(object s, object t, ComparerParams a)
        {
            var left = Convert.ChangeType(s, typeof(long));
            var right = Convert.ChangeType(a.Rule.Value1, typeof(long));
            return (long)left > (long)right
                && (t == null || (long)right >= (long)Convert.ChangeType(t, typeof(long)));
        }

        static bool LessThanDouble(object s, object t, ComparerParams a)
        {
            var left = Convert.ChangeType(s, typeof(double));
            var right = Convert.ChangeType(a.Rule.Value1, typeof(double));
            return (double)left > (double)right
                && (t == null || (double)right >= (double)Convert.ChangeType(t, typeof(double)));
        }

        static bool LessThanDecimal(object s, object t, ComparerParams a)
        {
            var left = Convert.ChangeType(s, typeof(decimal));
            var right = Convert.ChangeType(a.Rule.Value1, typeof(decimal));
            return (decimal)left > (decimal)right
                && (t == null || (decimal)right >= (decimal)Convert.ChangeType(t, typeof(decimal)));
        }

        /// <summary>
        /// This fires when the reading becomes later than Value1 while the previous reading was at
        /// or before it. The values are unboxed directly.
        /// </summary>
        static bool LessThanDateTime(object s, object t, ComparerParams a)
        {
            return (DateTime)s > (DateTime)a.Rule.Value1
                && (t == null || (DateTime)a.Rule.Value1 >= (DateTime)t);
        }

        static bool LessThanTimeSpan(object s, object t, ComparerParams a)
        {
            return (TimeSpan)s > (TimeSpan)a.Rule.Value1
                && (t == null || (TimeSpan)a.Rule.Value1 >= (TimeSpan)t);
        }

        /// <summary>
        /// This tests whether the reading is strictly below Value1 while the previous reading was
        /// at or above it, which is a downward crossing. With Value1 10, prev 12 and current 9 the
        /// result is true; with prev 9 it is false.
        /// </summary>
        static bool MoreThanByte(object s, object t, ComparerParams a)
        {
            var left = Convert.ChangeType(s, typeof(byte));
            var right = Convert.ChangeType(a.Rule.Value1, typeof(byte));
            return (byte)left < (byte)right
                && (t == null || (byte)right <= (byte)Convert.ChangeType(t, typeof(byte)));
        }

        /// <summary>
        /// This is true only for current false, Value1 true, and a previous value that is absent or
        /// true.
        /// </summary>
        static bool MoreThanBool(object s, object t, ComparerParams a)
        {
            var left = Convert.ChangeType(s, typeof(bool));
            var right = Convert.ChangeType(a.Rule.Value1, typeof(bool));
            return !(bool)left && (bool)right
                && (t == null || (bool)Convert.ChangeType(t, typeof(bool)));
        }

        static bool MoreThanShort(object s, object t, ComparerParams a)
        {
            var left = Convert.ChangeType(s, typeof(short));
            var right = Convert.ChangeType(a.Rule.Value1, typeof(short));
            return (short)left < (short)right
                && (t == null || (short)right <= (short)Convert.ChangeType(t, typeof(short)));
        }

        /// <summary>
        /// This uses a plain int conversion with round-half-to-even, so with Value1 3 a double
        /// reading of 2.5 (which becomes 2) fires, while 3.5 (which becomes 4) does not.
        /// </summary>
        static bool MoreThanInt(object s, object t, ComparerParams a)
        {
            var left = Convert.ChangeType(s, typeof(int));
            var right = Convert.ChangeType(a.Rule.Value1, typeof(int));
            return (int)left < (int)right
                && (t == null || (int)right <= (int)Convert.ChangeType(t, typeof(int)));
        }

        static bool MoreThanLong(object s, object t, ComparerParams a)
        {
            var left = Convert.ChangeType(s, typeof(long));
            var right = Convert.ChangeType(a.Rule.Value1, typeof(long));
            return (long)left < (long)right
                && (t == null || (long)right <= (long)Convert.ChangeType(t, typeof(long)));
        }

        static bool MoreThanDouble(object s, object t, ComparerParams a)
        {
            var left = Convert.ChangeType(s, typeof(double));
            var right = Convert.ChangeType(a.Rule.Value1, typeof(double));
            return (double)left < (double)right
                && (t == null || (double)right <= (double)Convert.ChangeType(t, typeof(double)));
        }

        static bool MoreThanDecimal(object s, object t, ComparerParams a)
        {
            var left = Convert.ChangeType(s, typeof(decimal));
            var right = Convert.ChangeType(a.Rule.Value1, typeof(decimal));
            return (decimal)left < (decimal)right
                && (t == null || (decimal)right <= (decimal)Convert.ChangeType(t, typeof(decimal)));
        }

        /// <summary>
        /// This fires when the reading becomes earlier than Value1 while the previous reading was
        /// at or after it.
        /// </summary>
        static bool MoreThanDateTime(object s, object t, ComparerParams a)
        {
            return (DateTime)s < (DateTime)a.Rule.Value1
                && (t == null || (DateTime)a.Rule.Value1 <= (DateTime)t);
        }

        static bool MoreThanTimeSpan(object s, object t, ComparerParams a)
        {
            return (TimeSpan)s < (TimeSpan)a.Rule.Value1
                && (t == null || (TimeSpan)a.Rule.Value1 <= (TimeSpan)t);
        }

        /// <summary>
        /// Value1 must be a boxed HashSet&lt;Guid&gt;, or the cast throws InvalidCastException. The
        /// result is true when the Guid enters the set, meaning it is now a member and the previous
        /// value was absent or outside the set.
        /// </summary>
        static bool ListGuid(object s, object t, ComparerParams a)
        {
            var left = (Guid)s;
            var right = (HashSet<Guid>)a.Rule.Value1;
            return right.Contains(left)
                && (t == null || !right.Contains((Guid)t));
        }

        /// <summary>
        /// This is true when the Guid leaves the set, meaning it is now outside the set and the
        /// previous value was absent or a member.
        /// </summary>
        static bool NotListGuid(object s, object t, ComparerParams a)
        {
            var left = (Guid)s;
            var right = (HashSet<Guid>)a.Rule.Value1;
            return !right.Contains(left)
                && (t == null || right.Contains((Guid)t));
        }
        #endregion

        /// <summary>
        /// Retrieves the pair of comparers for a given condition and type
        /// </summary>
        /// <param name="condition">Condition for rule</param>
        /// <param name="type">Type to compare</param>
        /// <returns>A pair of Comparers</returns>
        public static (ComparerDelegate, ComparerDelegate) GetComparers(this RuleType condition, Type type)
        {
            // Each condition is paired with its opposite: Equal with NotEqual, LessThan with
            // MoreThan, and List with NotList. The first item of the pair is always the
            // condition's own comparer. Types are matched by exact key, so typeof(int?) does not
            // find an entry registered for typeof(int).
            switch (condition)
            {
                case RuleType.Equal:
                    if (Comparers[RuleType.Equal].TryGetValue(type, out var equalCheck)
                        && Comparers[RuleType.NotEqual].TryGetValue(type, out var equalOpposite))
                    {
                        return (equalCheck, equalOpposite);
                    }

                    // The default tuple is (null, null), returned when either comparer is missing
                    // for the type, so a caller receives both comparers or neither.
                    return default;

                case RuleType.NotEqual:
                    if (Comparers[RuleType.NotEqual].TryGetValue(type, out var notEqualCheck)
                        && Comparers[RuleType.Equal].TryGetValue(type, out var notEqualOpposite))
                    {
                        return (notEqualCheck, notEqualOpposite);
                    }

                    return default;

                case RuleType.LessThan:
                    if (Comparers[RuleType.LessThan].TryGetValue(type, out var lessThanCheck)
                        && Comparers[RuleType.MoreThan].TryGetValue(type, out var lessThanOpposite))
                    {
                        return (lessThanCheck, lessThanOpposite);
                    }

                    return default;

                case RuleType.MoreThan:
                    if (Comparers[RuleType.MoreThan].TryGetValue(type, out var moreThanCheck)
                        && Comparers[RuleType.LessThan].TryGetValue(type, out var moreThanOpposite))
                    {
                        return (moreThanCheck, moreThanOpposite);
                    }

                    return default;

                case RuleType.List:
                    if (Comparers[RuleType.List].TryGetValue(type, out var listCheck)
                        && Comparers[RuleType.NotList].TryGetValue(type, out var listOpposite))
                    {
                        return (listCheck, listOpposite);
                    }

                    return default;

                case RuleType.NotList:
                    if (Comparers[RuleType.NotList].TryGetValue(type, out var notListCheck)
                        && Comparers[RuleType.List].TryGetValue(type, out var notListOpposite))
                    {
                        return (notListCheck, notListOpposite);
                    }

                    return default;

                // Any other RuleType value also yields (null, null) without touching the table.
                default:
                    return default;
            }
        }
        
        /// <summary>
        /// Returns false for any arguments.
        /// </summary>
        static bool Default(object s, object t, ComparerParams a) => false;
    }
}
