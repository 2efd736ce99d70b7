/*
 * A DevExpress progress bar editor whose static constructor registers the custom editor before
 * first use, and whose Properties returns the base repository item cast to
 * RepositoryItemLeveledProgressBar.
 */
using System.ComponentModel;
using DevExpress.XtraEditors;

namespace AutoGRAPHShell.UI.Modules.ValuesIndicator
{
	public class LeveledProgressBar : ProgressBarControl
	{
		static LeveledProgressBar()
		{
			RepositoryItemLeveledProgressBar.RegisterCustomEdit();
		}

		public LeveledProgressBar()
		{
		}

		public override string EditorTypeName => "LeveledProgressBar";

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public new RepositoryItemLeveledProgressBar Properties => base.Properties as RepositoryItemLeveledProgressBar;
	}
}
