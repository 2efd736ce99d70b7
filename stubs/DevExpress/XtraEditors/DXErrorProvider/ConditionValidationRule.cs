// Stand-in for DevExpress.XtraEditors.DXErrorProvider.ConditionValidationRule (a plain replacement over Windows
// Forms): compares the editor's value with Value1 by the operator.
using System;
using System.Globalization;
using System.Windows.Forms;

namespace DevExpress.XtraEditors.DXErrorProvider
{
    public class ConditionValidationRule : ValidationRuleBase
    {
        public ConditionOperator ConditionOperator { get; set; }
        public object Value1 { get; set; }

        public override bool Validate(Control control, object value)
        {
            switch (ConditionOperator)
            {
                case ConditionOperator.IsBlank:
                    return IsBlank(value);
                case ConditionOperator.IsNotBlank:
                    return !IsBlank(value);
                case ConditionOperator.Equals:
                    return Equals(value, Value1);
                case ConditionOperator.NotEquals:
                    return !Equals(value, Value1);
                case ConditionOperator.Greater:
                    return Compare(value, Value1) > 0;
                case ConditionOperator.Less:
                    return Compare(value, Value1) < 0;
                default:
                    return true;
            }
        }

        private static bool IsBlank(object value)
        {
            return value == null || value == DBNull.Value || string.IsNullOrWhiteSpace(Convert.ToString(value, CultureInfo.CurrentCulture));
        }

        /// <summary>Numbers are compared as numbers; a blank value is below everything.</summary>
        private static int Compare(object value, object other)
        {
            if (IsBlank(value))
                return -1;
            if (IsBlank(other))
                return 1;
            return Convert.ToDecimal(value, CultureInfo.CurrentCulture).CompareTo(Convert.ToDecimal(other, CultureInfo.CurrentCulture));
        }
    }
}
