// Stand-in for FastReport (reporting engine): a dialog control that holds other dialog controls.
using System.Collections.Generic;

namespace FastReport.Dialog
{
    public class ParentControl : DialogControl
    {
        public List<DialogControl> Controls { get; } = new List<DialogControl>();
    }
}
