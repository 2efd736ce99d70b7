using System;

namespace AutoGRAPHShell
{
    /// <summary>
    /// The settings window of an element type: as OptionsFormStore, plus the element to select on opening.
    /// </summary>
    public class ElementsFormStore : OptionsFormStore
    {
        public Guid guid { get; set; }
    }
}
