/*
 * One tare point that pairs a Measure value with an ADC value, used in ConfigLls.tareLlsParam.
 */
using System;

namespace TaskInfo{
    [Serializable]
    public class TareLlsParam{
        public TareLlsParam() { }

        public TareLlsParam(double Measure, int ADC) {
            this.Measure = Measure;
            this.ADC = ADC;
        }

        public double Measure { get; set; }
        public int ADC { get; set; }
    }
}
