namespace AutoGRAPHMonitor
{
    /// <summary>
    /// The condition a rule's value is checked by; the same numbers as <see cref="RuleType"/>, which it is cast to (the
    /// rule types name the limit: LessThan fires when the value rises above Value1, MoreThan when it falls below).
    /// </summary>
    public enum SwitchCondition
    {
        /// <summary>The value rises above Value1 (RuleType.LessThan).</summary>
        MoreVal = 0,
        EqualVal = 1,
        NotEqualVal = 2,
        /// <summary>The value falls below Value1 (RuleType.MoreThan).</summary>
        LessVal = 3,
        /// <summary>The value is within Value1..Value2.</summary>
        RangeValIn = 4,
        ListValIn = 5,
        ListValNotIn = 6
    }
}
