using System.Collections.Generic;
using AGInterfaces.Localization;

namespace AutoGRAPHShell.Modules.DeviceDataHandler
{
    /// <summary>The joining operators offered for each type of a condition part, with their captions.</summary>
    public class OperatorsList
    {
        private readonly CommonFields fields;

        public OperatorsList(CommonFields fields)
        {
            this.fields = fields;
        }

        public List<OperatorItem> GetOperatorsListByType(OperatorType type)
        {
            var items = new List<OperatorItem>();
            switch (type)
            {
                case OperatorType.FirstTerminal:
                    items.Add(new OperatorItem(string.Empty, Operators.None));
                    break;
                case OperatorType.And:
                    items.Add(new OperatorItem(fields.str_And, Operators.And));
                    break;
                default:
                    items.Add(new OperatorItem(fields.str_And, Operators.And));
                    items.Add(new OperatorItem(fields.str_Or, Operators.Or));
                    break;
            }
            return items;
        }
    }
}
