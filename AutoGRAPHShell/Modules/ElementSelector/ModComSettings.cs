using System;
using System.Collections.Generic;
using AGInterfaces;

namespace AutoGRAPHShell.Modules.ElementSelector
{
    /// <summary>
    /// Common settings of an element selector: the trees the user arranged by hand.
    /// </summary>
    [Serializable]
    public class ModComSettings : IAutoGRAPHSettings
    {
        public List<VirtualTree> VirtualTrees { get; set; } = new List<VirtualTree>();

        public virtual string[] Descriptions => null;
    }
}
