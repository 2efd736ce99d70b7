/*
 * Models tare graph samples. Each item holds a raw ADC reading and an optional voltage, and
 * assigning its predecessor computes per-second rates of change for the ADC value and for the
 * ADC-to-voltage ratio. TareStep pairs a value with a time span.
 */
using System;

namespace AutoGRAPHShell.UI.Modules.PropertiesRegistry
{

    public class TareStep
    {
        public DateTime Start { get; private set; }
        public DateTime End { get; private set; }
        public TareGraphValue Value { get; private set; }
        public TareStep(DateTime start, DateTime end, TareGraphValue value)
        {
            Start = start;
            End = end;
            // Only the value is checked; start and end are stored without checking their order.
            Value = value ?? throw new ArgumentNullException(nameof(value));
        }
    }

    public class TareGraphItem
    {
        public DateTime DateTime { get; set; }
        public TareGraphValue Value { get; } = new TareGraphValue();
        public double DeltaAdc { get; private set; }
        public double? DeltaAdcVoltageRatio { get; private set; }
        public TareGraphItem PrevItem
        {
            get => prevItem;
            // Rates are computed once, when this is assigned, so DateTime and both values must
            // already be set. For example, ADC 100 then 130 over 10 s gives DeltaAdc 3.
            set
            {
                prevItem = value;
                if (prevItem != null)
                {
                    // Equal timestamps make seconds zero, so the divisions give infinity or NaN.
                    var seconds = (DateTime - PrevItem.DateTime).TotalSeconds;
                    DeltaAdc = (Value.AdcValue - prevItem.Value.AdcValue) / seconds;
                    var adcVoltageRatio = Value.AdcVoltageRatio;
                    if (adcVoltageRatio != null)
                    {
                        var prevAdcVoltageRatio = prevItem.Value.AdcVoltageRatio;
                        // If either ratio is null, DeltaAdcVoltageRatio keeps whatever it held
                        // before.
                        if (prevAdcVoltageRatio != null)
                            DeltaAdcVoltageRatio = (adcVoltageRatio.Value - prevAdcVoltageRatio.Value) / seconds;
                    }
                }
                else
                {
                    DeltaAdc = 0;
                    DeltaAdcVoltageRatio = null;
                }
            }
        }

        public double AdcValue => Value.AdcValue;
        public double? Voltage => Value.Voltage;
        public double? AdcVoltageRatio => Value.AdcVoltageRatio;

        private TareGraphItem prevItem;
    }

    public class TareGraphValue
    {
        public double AdcValue;
        public double? Voltage;
        /// <summary>
        /// A zero voltage gives infinity or NaN rather than null.
        /// </summary>
        public double? AdcVoltageRatio => Voltage == null ? null : (double?)AdcValue / Voltage;
    }
}
