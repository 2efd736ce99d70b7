// Stand-in for DevExpress.Utils.Design.SmartTagSearchNestedPropertiesAttribute: a designer hint (smart tags look
// into the member's properties); nothing reads it at run time.
using System;

namespace DevExpress.Utils.Design
{
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public class SmartTagSearchNestedPropertiesAttribute : Attribute
    {
    }
}
