/*
 * Per-entry settings held in ConfigInterfaceRs485.arrayConfigLls, with interval defaulting to
 * 3000.
 */
using System;

namespace TaskInfo{
    [Serializable]
    public class ConfigLls{
        public bool IsUse;
        public int interval = 3000;
        public FltrLlsParam fltrLlsParam;
        public TareLlsParam[] tareLlsParam;
        public int address;
    }
}
