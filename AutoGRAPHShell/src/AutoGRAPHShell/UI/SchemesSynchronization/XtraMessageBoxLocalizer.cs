/*
 * Message-box localizer that replaces only the Yes and No button captions with the supplied
 * strings and passes every other id to the wrapped localizer.
 */
using DevExpress.XtraEditors.Controls;

namespace AutoGRAPHShell.UI.SchemesSynchronization
{
	public class XtraMessageBoxLocalizer : Localizer
	{
		public XtraMessageBoxLocalizer(DevExpress.Utils.Localization.XtraLocalizer<StringId> baseLocalizer, string stringYes, string stringNo)
		{
			_baseLocalizer = baseLocalizer;
			_stringNo = stringNo;
			_stringYes = stringYes;
		}

		private readonly DevExpress.Utils.Localization.XtraLocalizer<StringId> _baseLocalizer;
		private readonly string _stringYes;
		private readonly string _stringNo;

		/// <summary>
		/// Any id other than the two button texts falls through to the base localizer.
		/// </summary>
		public override string GetLocalizedString(StringId id)
		{
			switch (id)
			{
				case StringId.XtraMessageBoxYesButtonText: return _stringYes;
				case StringId.XtraMessageBoxNoButtonText: return _stringNo;
				default: return _baseLocalizer.GetLocalizedString(id);
			}
		}
	}
}
