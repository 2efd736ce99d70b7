using System;
using AGInterfaces;

namespace AutoGRAPHShell.Modules.DeviceDataHandler
{
    /// <summary>A status of a switch parameter: its caption (a stored multi-caption) with the colour and value of ColorProps.</summary>
    [Serializable]
    public class SwitchStatusProps : ColorProps
    {
        public StoreMultiCaption description;

        /// <summary>The bit of the value the status stands for (-1: the whole value).</summary>
        public int bit = -1;

        /// <summary>How the status's condition is joined with the others.</summary>
        public Operator oper;
    }
}
