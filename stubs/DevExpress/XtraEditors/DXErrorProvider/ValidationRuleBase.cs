// Stand-in for DevExpress.XtraEditors.DXErrorProvider.ValidationRuleBase (a plain replacement over Windows Forms):
// a rule a validation provider checks an editor's value against.
using System.Windows.Forms;

namespace DevExpress.XtraEditors.DXErrorProvider
{
    public abstract class ValidationRuleBase
    {
        /// <summary>Text shown at the editor when its value breaks the rule.</summary>
        public string ErrorText { get; set; }

        /// <summary>Whether the value the control holds keeps the rule.</summary>
        public abstract bool Validate(Control control, object value);
    }
}
