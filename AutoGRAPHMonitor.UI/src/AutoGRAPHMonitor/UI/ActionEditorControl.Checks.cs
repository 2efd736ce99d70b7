using System;
using System.Linq;
using System.Windows.Forms;
using AGInterfaces.Extenders;

namespace AutoGRAPHMonitor.UI
{
    public partial class ActionEditorControl
    {
        /// <summary>
        /// A channel turned on or off: its recipients' editor follows it, and while it is on the editor is checked to
        /// hold at least one recipient the channel takes (or a template placeholder).
        /// </summary>
        void OnCheckValueChanged(bool enabled, Control edit, Func<string, bool> isValid)
        {
            edit.Enabled = enabled;
            this.dXValidationProvider1.SetValidationRule(edit, enabled
                ? new TextEditPredicateRule(s => (s ?? "").Split(RuleAction.SPLITTER, StringSplitOptions.RemoveEmptyEntries)
                    .Select(r => r.Trim()).Any(r => r.IsValidParameterReplacement() || isValid(r)))
                : null);
            if (enabled)
                this.dXValidationProvider1.Validate();
        }
    }
}
