/*
 * Filter settings held by ConfigLls, with min 0 and max 4095 by default.
 */
using System;

namespace TaskInfo{
    [Serializable]
    public class FltrLlsParam{
        public FltrLlsParam() { }

        public int max = 4095;
        public int min = 0;
        public bool IsPolynomial;
    }
}
