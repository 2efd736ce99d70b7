using System;
using System.Collections.Generic;

namespace AutoGRAPHShell.Modules.DeviceDataHandler
{
    /// <summary>
    /// Settings of a part of a designer wizard page: how it joins the parts before it and, for a group,
    /// its parts (the settings of each kind of part derive from it).
    /// </summary>
    [Serializable]
    public class BasicSettings
    {
        public Operators Operator { get; set; }

        public List<BasicSettings> childList { get; set; } = new List<BasicSettings>();

        /// <summary>Where the part's value is read from: a device's parameter (by its field) or an expression (by its guid).</summary>
        public ParamType IsBaseParam { get; set; }

        public string BaseParamField { get; set; }

        public Guid ExpressionGuid { get; set; }

        /// <summary>The values the part's expression takes (its minimum and maximum).</summary>
        public ValueOrReestrParam ValueOrReestrParam1 { get; set; }

        public ValueOrReestrParam ValueOrReestrParam2 { get; set; }

        /// <summary>The comparisons a part's value can be checked with, as its operator drop-down lists them.</summary>
        public static List<AGInterfaces.LookUpEditItem> OperatorLookUpEditItems { get; } = new List<AGInterfaces.LookUpEditItem>
        {
            new AGInterfaces.LookUpEditItem { Value = AGInterfaces.Operator.Equal, Display = "=" },
            new AGInterfaces.LookUpEditItem { Value = AGInterfaces.Operator.NEqual, Display = "<>" },
            new AGInterfaces.LookUpEditItem { Value = AGInterfaces.Operator.Less, Display = "<" },
            new AGInterfaces.LookUpEditItem { Value = AGInterfaces.Operator.LessEqual, Display = "<=" },
            new AGInterfaces.LookUpEditItem { Value = AGInterfaces.Operator.More, Display = ">" },
            new AGInterfaces.LookUpEditItem { Value = AGInterfaces.Operator.MoreEqual, Display = ">=" }
        };
    }
}
