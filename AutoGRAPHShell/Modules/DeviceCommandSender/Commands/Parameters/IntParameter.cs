using System.Collections.Generic;
using System.Globalization;

namespace AutoGRAPHShell.Modules.DeviceCommandSender.Commands.Parameters
{
    /// <summary>A whole-number parameter; its value lies in one of its ranges (any value when it has none).</summary>
    public class IntParameter : ParameterBase
    {
        public IntParameter(string name, string description, params IntRestriction[] restrictions)
            : base(name, description)
        {
            Restrictions = new List<IntRestriction>(restrictions);
        }

        public IList<IntRestriction> Restrictions { get; }

        public string GetStringValue(int value)
        {
            return value.ToString(CultureInfo.InvariantCulture);
        }
    }
}
