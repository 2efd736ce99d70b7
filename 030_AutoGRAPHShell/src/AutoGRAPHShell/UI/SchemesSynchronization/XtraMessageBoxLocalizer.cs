/*
 * Wraps a DevExpress localizer so that XtraMessageBox shows the supplied Yes and No captions.
 */
using DevExpress.Utils.Localization;
using DevExpress.XtraEditors.Controls;

namespace AutoGRAPHShell.UI.SchemesSynchronization
{
    public class XtraMessageBoxLocalizer : Localizer
    {
        private readonly XtraLocalizer<StringId> _baseLocalizer;
        private readonly string _stringYes;
        private readonly string _stringNo;

        public XtraMessageBoxLocalizer(XtraLocalizer<StringId> baseLocalizer, string stringYes, string stringNo)
        {
            _baseLocalizer = baseLocalizer;
            _stringYes = stringYes;
            _stringNo = stringNo;
        }

        public override string GetLocalizedString(StringId id)
        {
            switch (id)
            {
                case StringId.XtraMessageBoxYesButtonText:
                    return _stringYes;
                case StringId.XtraMessageBoxNoButtonText:
                    return _stringNo;
                default:
                    // All other string ids come from the wrapped localizer unchanged.
                    return _baseLocalizer.GetLocalizedString(id);
            }
        }
    }
}
