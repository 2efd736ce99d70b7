// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
using DevExpress.Utils.Localization;

namespace DevExpress.XtraEditors.Controls
{
    /// <summary>The editors' texts; Active is the localizer in force (the default one gives the ids' English texts).</summary>
    public class Localizer : XtraLocalizer<StringId>
    {
        public static XtraLocalizer<StringId> Active { get; set; } = new Localizer();

        public override string GetLocalizedString(StringId id)
        {
            switch (id)
            {
                case StringId.XtraMessageBoxYesButtonText: return "Yes";
                case StringId.XtraMessageBoxNoButtonText: return "No";
                default: return id.ToString();
            }
        }
    }
}
