using System.Collections.Generic;
using System.Linq;
using AutoGRAPHShell.Classes;

namespace AutoGRAPHShell.UI
{
    // The part of ConstructorEditCaptionForm that neither copy holds in this form: it writes the edited fields back to
    // the caption (030's copy does it in SaveLngToCaption, with its own control names).
    public partial class ConstructorEditCaptionForm
    {
        /// <summary>Writes the form's fields to the caption; true when anything of it changed.</summary>
        private bool saveFormFields(MultiCaption caption)
        {
            bool res = false;
            if (caption.UseIndividualCaption != checkEdit3.Checked)
            {
                caption.UseIndividualCaption = checkEdit3.Checked;
                res = true;
            }
            if (headerDesignMode && caption.UseDefaultSubCaption != checkEdit2.Checked)
            {
                caption.UseDefaultSubCaption = checkEdit2.Checked;
                res = true;
            }
            if (caption.IndividualCaption != textEdit2.Text)
            {
                caption.IndividualCaption = textEdit2.Text;
                res = true;
            }
            SortedDictionary<string, string> translations = null;
            foreach (LngItem lng in lngItems)
            {
                if (string.IsNullOrWhiteSpace(lng.language))
                    continue;
                if (translations == null)
                    translations = new SortedDictionary<string, string>();
                translations.Add(lng.language, lng.value);
            }
            bool changed;
            if ((caption.TranslateTable?.Count ?? 0) == (translations?.Count ?? 0))
                changed = translations != null && !caption.TranslateTable.SequenceEqual(translations);
            else
                changed = true;
            if (changed)
            {
                caption.TranslateTable = translations;
                res = true;
            }
            return res;
        }
    }
}
