using AGInterfaces;

namespace AutoGRAPHMonitor
{
    /// <summary>
    /// What a rule's switch points are looked for in: the device's records (Tabular; for a check of the final values, the
    /// two records of the previous and the current final value), its final parameters (Final), and the accumulator that
    /// keeps each rule's last value between checks.
    /// </summary>
    public class SwitchIndexesParams
    {
        public readonly RuleValueAccumulator accumulator;
        public readonly DataArrays dataArrays;
        public readonly SwitchInfoParams Tabular;
        public readonly SwitchInfoParams Final;

        public SwitchIndexesParams(RuleValueAccumulator accumulator, DataArrays arr, bool isFinal)
        {
            this.accumulator = accumulator;
            dataArrays = arr;
            Final = new SwitchInfoParams(arr.udt, arr.crds, arr.finalPrmsGroupInfoArray, null);
            Tabular = isFinal ? Final : new SwitchInfoParams(arr.udt, arr.crds, arr.tabularPrmsGroupInfoArray, arr.tabular);
        }
    }
}
