/*
 * Models tare calibration data: TareGraphValue holds one ADC reading with an optional voltage,
 * TareGraphItem adds a timestamp to it and derives per-second rates of change against a linked
 * previous item, and TareStep pairs a start and end time with a value. The rates in TareGraphItem
 * are computed once, when PrevItem is assigned, from the timestamps and readings both items hold
 * at that moment.
 */
using System;

namespace AutoGRAPHShell.UI.Modules.PropertiesRegistry {
    public class TareStep {

        public DateTime Start {
            get;
            private set;
        }

        public DateTime End {
            get;
            private set;
        }

        public TareGraphValue Value {
            get;
            private set;
        }

        /// <summary>
        /// Start and End are stored without any ordering check; only a null value is rejected.
        /// </summary>
        public TareStep(DateTime start, DateTime end, TareGraphValue value) {

            Start = start;
            End = end;

            if (value == null) {
                throw new ArgumentNullException("value");
            }

            Value = value;
        }
    }

    public class TareGraphItem {

        /// <summary>
        /// Each item owns one value object created here, and callers fill in its fields through
        /// Value.
        /// </summary>
        private readonly TareGraphValue _value = new TareGraphValue();

        public TareGraphItem PrevItem {

            get {
                return _prevItem;
            }

            // Deltas are computed only here, so DateTime and both items' readings must be set
            // before assigning, and later changes are not reflected. For example, AdcValue 100
            // followed by 130 ten seconds later gives DeltaAdc 3.0.
            set {

                _prevItem = value;

                if (PrevItem != null) {

                    TimeSpan timeSpan = DateTime - PrevItem.DateTime;
                    double seconds = timeSpan.TotalSeconds;

                    DeltaAdc = (_value.AdcValue - _prevItem._value.AdcValue) / seconds;

                    double? ratio = Value.AdcVoltageRatio;

                    // A ratio rate needs a voltage on both this item and the previous one.
                    if (ratio != null) {

                        if (_prevItem.Value.AdcVoltageRatio != null) {
                            DeltaAdcVoltageRatio = (ratio.Value - _prevItem.Value.AdcVoltageRatio.Value) / seconds;
                        }
                    }
                }
                else {

                    // Without a previous item, the ADC rate is reported as zero and the ratio rate
                    // as absent.
                    DeltaAdc = 0.0d;
                    DeltaAdcVoltageRatio = null;
                }
            }
        }

        public double AdcValue {
            get {
                return Value.AdcValue;
            }
        }

        public double? Voltage {
            get {
                return Value.Voltage;
            }
        }

        public double? AdcVoltageRatio {
            get {
                return Value.AdcVoltageRatio;
            }
        }

        public DateTime DateTime {
            get;
            set;
        }
        public TareGraphValue Value {
            get {
                return _value;
            }
        }

        public double DeltaAdc {
            get;
            private set;
        }

        public double? DeltaAdcVoltageRatio {
            get;
            private set;
        }

        private TareGraphItem _prevItem = null;
    }

    public class TareGraphValue {
        public double AdcValue;
        public double? Voltage;

        /// <summary>
        /// Recomputed on each read, e.g. AdcValue 200 with Voltage 4 gives 50; null when no voltage
        /// is set.
        /// </summary>
        public double? AdcVoltageRatio {
            get {
                if (Voltage != null) {
                    return AdcValue / Voltage.Value;
                }

                return null;
            }
        }
    }

} // AutoGRAPHShell.UI.Modules.PropertiesRegistry
