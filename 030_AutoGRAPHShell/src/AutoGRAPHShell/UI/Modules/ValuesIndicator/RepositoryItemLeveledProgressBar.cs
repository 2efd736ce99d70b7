/*
 * Holds the leveled progress bar's settings and registers the editor with DevExpress under the
 * name LeveledProgressBar. The registration ties together the control, this item, the stock
 * progress bar view info and a LeveledProgressBarPainter. The static constructor registers on
 * first use of this type, and the control's static constructor calls the same method.
 */
using System.ComponentModel;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.Registrator;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;

namespace AutoGRAPHShell.UI.Modules.ValuesIndicator
{
	[UserRepositoryItem("Register")]
	public class RepositoryItemLeveledProgressBar : RepositoryItemProgressBar
	{
		internal const string RegisteredName = "LeveledProgressBar";

		/// <summary>
		/// Defaults are green, yellow and orange-red with three cells each, nine cells in all.
		/// </summary>
		private LeveledProgressBarSegment[] _segments = new LeveledProgressBarSegment[3]
		{
			new LeveledProgressBarSegment(System.Drawing.Color.FromArgb(0, 255, 0), 3),
			new LeveledProgressBarSegment(System.Drawing.Color.Yellow, 3),
			new LeveledProgressBarSegment(System.Drawing.Color.OrangeRed, 3)
		};

		private bool _doubleSided;

		/// <summary>
		/// Min and Max are used only by double-sided drawing, which maps progress into this range
		/// and draws nothing unless Max is above Min.
		/// </summary>
		private int _min = -10;

		private int _max = 10;

		public LeveledProgressBarSegment[] Segments
		{
			get
			{
				return _segments;
			}
			set
			{
				// A null assignment is ignored and the previous array is kept.
				if (value != null)
				{
					_segments = value;
				}
			}
		}

		[DefaultValue(false)]
		public bool DoubleSided
		{
			get
			{
				return _doubleSided;
			}
			set
			{
				_doubleSided = value;
			}
		}

		[DefaultValue(-10)]
		public int Min
		{
			get
			{
				return _min;
			}
			set
			{
				_min = value;
			}
		}

		[DefaultValue(10)]
		public int Max
		{
			get
			{
				return _max;
			}
			set
			{
				_max = value;
			}
		}

		static RepositoryItemLeveledProgressBar()
		{
			RegisterCustomEdit();
		}

		public RepositoryItemLeveledProgressBar()
		{
		}

		public static void RegisterCustomEdit()
		{
			EditorRegistrationInfo.Default.Editors.Add(new EditorClassInfo("LeveledProgressBar", typeof(LeveledProgressBar), typeof(RepositoryItemLeveledProgressBar), typeof(ProgressBarViewInfo), new LeveledProgressBarPainter(), true, null, typeof(DevExpress.Accessibility.ProgressBarAccessible)));
		}

		public override void Assign(RepositoryItem item)
		{
			// Segments is copied by reference, so both items then share one array.
			if (item is RepositoryItemLeveledProgressBar repositoryItemLeveledProgressBar)
			{
				Segments = repositoryItemLeveledProgressBar.Segments;
				DoubleSided = repositoryItemLeveledProgressBar.DoubleSided;
				Max = repositoryItemLeveledProgressBar.Max;
				Min = repositoryItemLeveledProgressBar.Min;
			}
			// The base class copies its own settings after this item's fields are set.
			base.Assign(item);
		}

		public override string EditorTypeName => RegisteredName;
	}
}
