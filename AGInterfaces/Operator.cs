namespace AGInterfaces
{
    /// <summary>
    /// Comparison of a parameter value with a set value.
    /// </summary>
    public enum Operator
    {
        Equal,
        NotEqual,
        Less,
        LessOrEqual,
        More,
        MoreOrEqual,
        Greater,
        GreaterOrEqual,
        Multiply,
        NEqual,
        LessEqual,
        MoreEqual,
        Difference,
        NoEqual,
        Nope,
        Contains,
        Eq,
        Gt,
        Lt,
        NotEq,
        Bigger,
        Bigger_equal,
        Less_equal,
        Copy,
        Cut,
        Max,
        Min,
        Blend,
        Rotate,
        Operator_OR,
        NoCondition,
        EqualTo,
        GreaterThan,
        GreaterThanOrEqual,
        LessThan,
        LessThanOrEqual,
        greaterThan,
        equal,
        notEqual,
        lessThan,
        greaterThanOrEqual,
        lessThanOrEqual
    }
}
