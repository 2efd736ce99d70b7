/*
 * Wraps a string predicate as a DevExpress validation rule: TextEdit values go to the predicate,
 * with non-strings passed as null, and every other control passes.
 */
using DevExpress.XtraEditors.DXErrorProvider;
using System;
using System.Windows;

class TextEditPredicateRule : ValidationRule
{
    private readonly Func<string, bool> evaluator;

    internal TextEditPredicateRule(Func<string, bool> predicate) => evaluator = predicate;

    public override bool Validate(System.Windows.Forms.Control control, object value)
    {
        return control is DevExpress.XtraEditors.TextEdit ? evaluator(value as string) : true;
    }
}
