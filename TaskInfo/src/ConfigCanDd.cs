/*
 * Settings for one serializable CAN entry, whose initializers act as defaults for missing XML
 * elements.
 */
using System;
namespace TaskInfo
{

    [Serializable]
    public class ConfigCanDd
    {
        public bool IsUse = true;
        public uint Mask = 0x18FEFC01;
        public double K = 0.4;
        public int indexAg = 1;
        public bool IsLiter;
        public double Tank;
    }

}
