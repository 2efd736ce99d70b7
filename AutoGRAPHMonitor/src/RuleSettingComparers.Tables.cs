using System;
using System.Collections.Generic;

namespace AutoGRAPHMonitor
{
    public static partial class RuleSettingComparers
    {
        /// <summary>
        /// The comparers of each condition by the type of the rule's value (Equal has none for Guid, List and NotList only
        /// Guid; a condition without a table entry for the type gets no comparers).
        /// </summary>
        static RuleSettingComparers()
        {
            equalComparers = new Dictionary<Type, ComparerDelegate>
            {
                { typeof(byte), EqualByte }, { typeof(bool), EqualBool }, { typeof(short), EqualShort }, { typeof(int), EqualInt },
                { typeof(long), EqualLong }, { typeof(string), EqualString }, { typeof(double), EqualDouble }, { typeof(decimal), EqualDecimal },
                { typeof(DateTime), EqualDateTime }, { typeof(TimeSpan), EqualTimeSpan },
            };
            notEqualComparers = new Dictionary<Type, ComparerDelegate>
            {
                { typeof(byte), NotEqualByte }, { typeof(bool), NotEqualBool }, { typeof(short), NotEqualShort }, { typeof(int), NotEqualInt },
                { typeof(long), NotEqualLong }, { typeof(string), NotEqualString }, { typeof(double), NotEqualDouble }, { typeof(decimal), NotEqualDecimal },
                { typeof(DateTime), NotEqualDateTime }, { typeof(TimeSpan), NotEqualTimeSpan }, { typeof(Guid), NotEqualGuid },
            };
            lessThanComparers = new Dictionary<Type, ComparerDelegate>
            {
                { typeof(byte), LessThanByte }, { typeof(bool), LessThanBool }, { typeof(short), LessThanShort }, { typeof(int), LessThanInt },
                { typeof(long), LessThanLong }, { typeof(double), LessThanDouble }, { typeof(decimal), LessThanDecimal },
                { typeof(DateTime), LessThanDateTime }, { typeof(TimeSpan), LessThanTimeSpan },
            };
            moreThanComparers = new Dictionary<Type, ComparerDelegate>
            {
                { typeof(byte), MoreThanByte }, { typeof(bool), MoreThanBool }, { typeof(short), MoreThanShort }, { typeof(int), MoreThanInt },
                { typeof(long), MoreThanLong }, { typeof(double), MoreThanDouble }, { typeof(decimal), MoreThanDecimal },
                { typeof(DateTime), MoreThanDateTime }, { typeof(TimeSpan), MoreThanTimeSpan },
            };
            listComparers = new Dictionary<Type, ComparerDelegate> { { typeof(Guid), ListGuid } };
            notListComparers = new Dictionary<Type, ComparerDelegate> { { typeof(Guid), NotListGuid } };
            defaultComparers = new Dictionary<Type, ComparerDelegate> { { typeof(object), Default } };
            Comparers = new Dictionary<RuleType, Dictionary<Type, ComparerDelegate>>
            {
                { RuleType.Equal, equalComparers },
                { RuleType.NotEqual, notEqualComparers },
                { RuleType.LessThan, lessThanComparers },
                { RuleType.MoreThan, moreThanComparers },
                { RuleType.List, listComparers },
                { RuleType.NotList, notListComparers },
            };
        }
    }
}
