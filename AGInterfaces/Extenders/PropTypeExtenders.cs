using System;
using System.Globalization;

namespace AGInterfaces.Extenders
{
    public static class PropTypeExtenders
    {
        /// <summary>
        /// Value in the form a property of this type keeps: text types hold string, number types
        /// decimal, logical types bool, date and time types DateTime. Values of other types pass
        /// unchanged. A value that cannot be read as the type gives null, and null stays null.
        /// </summary>
        public static object correctByType(this PropType type, object value)
        {
            if (value == null)
                return null;
            try
            {
                switch (type)
                {
                    case PropType.String:
                    case PropType.Text:
                    case PropType.Memo:
                    case PropType.PT_String:
                    case PropType.STRING:
                        return Convert.ToString(value, CultureInfo.InvariantCulture);
                    case PropType.Int:
                    case PropType.Integer:
                    case PropType.Number:
                    case PropType.Float:
                    case PropType.Double:
                    case PropType.Decimal:
                        return Convert.ToDecimal(value, CultureInfo.InvariantCulture);
                    case PropType.Boolean:
                        return Convert.ToBoolean(value, CultureInfo.InvariantCulture);
                    case PropType.Date:
                    case PropType.DateTime:
                    case PropType.Time:
                        return Convert.ToDateTime(value, CultureInfo.InvariantCulture);
                    default:
                        return value;
                }
            }
            catch (FormatException)
            {
                return null;
            }
            catch (InvalidCastException)
            {
                return null;
            }
            catch (OverflowException)
            {
                return null;
            }
        }
    }
}
