using System;
using System.Linq;

namespace AGInterfaces
{
    /// <summary>
    /// The comparisons of Operator: compare[(int)oper](parameterValue, setValue).
    /// </summary>
    public static class CompareOperations
    {
        public static readonly Func<double, double, bool>[] compare =
            Enum.GetValues(typeof(Operator)).Cast<Operator>().OrderBy(o => (int)o).Select(Of).ToArray();

        /// <summary>The comparison an operator stands for; an operator that is no comparison always holds.</summary>
        private static Func<double, double, bool> Of(Operator oper)
        {
            switch (oper)
            {
                case Operator.Equal:
                case Operator.Eq:
                case Operator.EqualTo:
                case Operator.equal:
                    return (a, b) => a == b;
                case Operator.NotEqual:
                case Operator.NEqual:
                case Operator.NoEqual:
                case Operator.NotEq:
                case Operator.Difference:
                case Operator.notEqual:
                    return (a, b) => a != b;
                case Operator.Less:
                case Operator.Lt:
                case Operator.LessThan:
                case Operator.lessThan:
                    return (a, b) => a < b;
                case Operator.LessOrEqual:
                case Operator.LessEqual:
                case Operator.Less_equal:
                case Operator.LessThanOrEqual:
                case Operator.lessThanOrEqual:
                    return (a, b) => a <= b;
                case Operator.More:
                case Operator.Greater:
                case Operator.Gt:
                case Operator.Bigger:
                case Operator.GreaterThan:
                case Operator.greaterThan:
                    return (a, b) => a > b;
                case Operator.MoreOrEqual:
                case Operator.MoreEqual:
                case Operator.GreaterOrEqual:
                case Operator.Bigger_equal:
                case Operator.GreaterThanOrEqual:
                case Operator.greaterThanOrEqual:
                    return (a, b) => a >= b;
                default:
                    return (a, b) => true;
            }
        }
    }
}
