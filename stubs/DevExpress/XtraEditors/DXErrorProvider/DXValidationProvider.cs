// Stand-in for DevExpress.XtraEditors.DXErrorProvider.DXValidationProvider (a plain replacement over Windows Forms):
// a component that holds the validation mode and the rules of editors; Validate checks every editor's value against
// its rule and marks the ones that break it.
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace DevExpress.XtraEditors.DXErrorProvider
{
    public class DXValidationProvider : Component, ISupportInitialize
    {
        public DXValidationProvider()
        {
        }

        public DXValidationProvider(IContainer container) : this()
        {
            container?.Add(this);
        }

        public ValidationMode ValidationMode { get; set; } = ValidationMode.Auto;

        /// <summary>Whether editors that are not shown are checked too.</summary>
        public bool ValidateHiddenControls { get; set; } = true;

        private readonly Dictionary<Control, ValidationRuleBase> rules = new Dictionary<Control, ValidationRuleBase>();
        private ErrorProvider errors;

        /// <summary>Sets the rule the editor's value is checked against (null removes it).</summary>
        public void SetValidationRule(Control control, ValidationRuleBase rule)
        {
            if (rule == null)
                rules.Remove(control);
            else
                rules[control] = rule;
        }

        /// <summary>Checks the editor against its rule (true when it has none).</summary>
        public bool Validate(Control control)
        {
            return !rules.ContainsKey(control) || Check(new KeyValuePair<Control, ValidationRuleBase>(control, rules[control]));
        }

        private bool Check(KeyValuePair<Control, ValidationRuleBase> pair)
        {
            var control = pair.Key;
            object value = control is BaseEdit edit ? edit.EditValue : control.Text;
            bool ok = pair.Value.Validate(control, value);
            if (errors == null && !ok)
                errors = new ErrorProvider();
            errors?.SetError(control, ok ? string.Empty : pair.Value.ErrorText ?? string.Empty);
            return ok;
        }

        /// <summary>Checks every editor with a rule; true when all keep their rule.</summary>
        public bool Validate()
        {
            bool valid = true;
            foreach (var pair in rules)
            {
                var control = pair.Key;
                object value = control is BaseEdit edit ? edit.EditValue : control.Text;
                bool ok = pair.Value.Validate(control, value);
                if (!ok)
                    valid = false;
                if (errors == null && !ok)
                    errors = new ErrorProvider();
                errors?.SetError(control, ok ? string.Empty : pair.Value.ErrorText ?? string.Empty);
            }
            return valid;
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}
