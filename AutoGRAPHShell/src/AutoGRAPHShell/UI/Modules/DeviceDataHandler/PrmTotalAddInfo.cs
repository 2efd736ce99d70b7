/*
 * Bundles an operation text marked Translatable, two optional flags and a ValueRow; the
 * constructor sets all four, and each stays settable afterwards.
 */
using AGInterfaces;

namespace AutoGRAPHShell.UI.Modules.DeviceDataHandler
{
    public sealed class PrmTotalAddInfo
    {
        [Translatable]
        public string Operation { get; set; }
        /// <summary>
        /// Null leaves Trip or Final unset, which is distinct from false.
        /// </summary>
        public bool? Trip { get; set; }
        public bool? Final { get; set; }
        public ValueRow Row { get; set; }

        public PrmTotalAddInfo(string Operation, bool? Trip, bool? Final, ValueRow Row)
        {
            this.Operation = Operation;
            this.Trip = Trip;
            this.Final = Final;
            this.Row = Row;
        }
    }
}
