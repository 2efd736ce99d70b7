/*
 * Defines a DevExpress progress-bar editor that fills its bar with colored cells grouped into
 * segments, and the module that hosts a values-indicator panel in the shell. The repository item
 * holds the segment list, the range and the double-sided flag. Registration ties the editor name
 * to the control, the item and the painter, so the painter can cast the view info's item back and
 * read those settings. The painter insets the progress area, draws the cells either one-sided or
 * outward from a center line, then draws the text. The module creates its panel when the shell
 * asks for common-settings controls, then forwards shell notifications to it and ignores them
 * while no panel exists.
 */
using AGInterfaces;
using AGInterfaces.UI;
using AutoGRAPHShell.Modules.ValuesIndicator;
using DevExpress.Skins;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.Registrator;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;

/// <summary>
/// Only the constructor sets anything here, stamping StartTime with local time; the other mutable
/// fields keep their defaults (false, zero, null) until callers write them.
/// </summary>
internal sealed class TimerState
{
	public bool IsEnabled;

	public DateTime StartTime;

	public TimeSpan Interval;

	public readonly TimeSpan Timeout;

	public bool IsExpired;

	public TimeSpan? Remaining;

	public bool IsPaused;

	public bool IsRunning;

	public bool IsCompleted;

	public int RetryCount;

	public TimerState(bool isEnabled, TimeSpan interval, TimeSpan timeout)
	{
		this.IsEnabled = isEnabled;
		this.StartTime = DateTime.Now;
		this.Interval = interval;
		this.Timeout = timeout;
	}
}

namespace AutoGRAPHShell.UI.Modules.ValuesIndicator
{
	[UserRepositoryItem("Register")]
	public class RepositoryItemLeveledProgressBar : RepositoryItemProgressBar
	{
		internal const string EditorName = "LeveledProgressBar";

		/// <summary>
		/// Three segments of three cells each, nine cells in all; a cell's index picks its segment
		/// by these counts, taken in order.
		/// </summary>
		private LeveledProgressBarSegment[] _segments = new LeveledProgressBarSegment[]
		{
			new LeveledProgressBarSegment(Color.FromArgb(0, 255, 0), 3),
			new LeveledProgressBarSegment(Color.Yellow, 3),
			new LeveledProgressBarSegment(Color.OrangeRed, 3)
		};

		private bool _doubleSided;

		private int _min = -10;

		private int _max = 10;

		/// <summary>
		/// A null assignment is ignored, so the painter can sum the segment counts without checking
		/// for null.
		/// </summary>
		public LeveledProgressBarSegment[] Segments
		{
			get
			{
				return this._segments;
			}
			set
			{
				if (value == null)
				{
					return;
				}
				this._segments = value;
			}
		}

		[DefaultValue(false)]
		public bool DoubleSided
		{
			get
			{
				return this._doubleSided;
			}
			set
			{
				this._doubleSided = value;
			}
		}

		/// <summary>
		/// The double-sided drawing maps the bar's percent onto Min..Max and draws nothing when Max
		/// - Min is zero or less.
		/// </summary>
		[DefaultValue(-10)]
		public int Min
		{
			get
			{
				return this._min;
			}
			set
			{
				this._min = value;
			}
		}

		[DefaultValue(10)]
		public int Max
		{
			get
			{
				return this._max;
			}
			set
			{
				this._max = value;
			}
		}

		/// <summary>
		/// This type and LeveledProgressBar both register in their static constructors, so first
		/// use of either one makes the editor name known.
		/// </summary>
		static RepositoryItemLeveledProgressBar()
		{
			RepositoryItemLeveledProgressBar.RegisterCustomEdit();
		}

		public RepositoryItemLeveledProgressBar()
		{
		}

		/// <summary>
		/// Links the editor name to the control type, this item type, the stock progress-bar view
		/// info and a painter instance, so the editor is drawn by LeveledProgressBarPainter.
		/// </summary>
		public static void RegisterCustomEdit()
		{
			EditorRegistrationInfo.Default.Editors.Add(new EditorClassInfo(RepositoryItemLeveledProgressBar.EditorName, typeof(LeveledProgressBar), typeof(RepositoryItemLeveledProgressBar), typeof(ProgressBarViewInfo), new LeveledProgressBarPainter(), true, null, typeof(DevExpress.Accessibility.ProgressBarAccessible)));
		}

		/// <summary>
		/// Base settings are always copied, but the leveled ones only from an item of this kind;
		/// Segments is copied by reference, so both items share one array.
		/// </summary>
		public override void Assign(RepositoryItem item)
		{
			base.Assign(item);
			RepositoryItemLeveledProgressBar repositoryItemLeveledProgressBar = item as RepositoryItemLeveledProgressBar;
			if (repositoryItemLeveledProgressBar == null)
			{
				return;
			}
			this.Segments = repositoryItemLeveledProgressBar.Segments;
			this.Min = repositoryItemLeveledProgressBar.Min;
			this.Max = repositoryItemLeveledProgressBar.Max;
			this.DoubleSided = repositoryItemLeveledProgressBar.DoubleSided;
		}

		public override string EditorTypeName
		{
			get
			{
				return RepositoryItemLeveledProgressBar.EditorName;
			}
		}
	}
	public class LeveledProgressBar : ProgressBarControl
	{
		static LeveledProgressBar()
		{
			RepositoryItemLeveledProgressBar.RegisterCustomEdit();
		}

		public LeveledProgressBar()
		{
		}

		public override string EditorTypeName
		{
			get
			{
				return RepositoryItemLeveledProgressBar.EditorName;
			}
		}

		/// <summary>
		/// The cast yields null if the underlying item is of another type.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public new RepositoryItemLeveledProgressBar Properties
		{
			get
			{
				return base.Properties as RepositoryItemLeveledProgressBar;
			}
		}
	}
	public partial class LeveledProgressBarPainter : ProgressBarPainter
	{
		private const float _separatorWidth = 1f;

		/// <summary>
		/// The cast to the leveled item means this painter only works with editors registered
		/// through RegisterCustomEdit.
		/// </summary>
		protected override void DrawContent(ControlGraphicsInfoArgs info)
		{
			ProgressBarBaseViewInfo progressBarBaseViewInfo = (ProgressBarBaseViewInfo)info.ViewInfo;
			RepositoryItemLeveledProgressBar leveledProgressBar = (RepositoryItemLeveledProgressBar)progressBarBaseViewInfo.Item;
			int totalSegmentCount = leveledProgressBar.Segments.Sum((LeveledProgressBarSegment sec) => sec.Count);
			Rectangle rectangle = progressBarBaseViewInfo.ProgressBounds;
			// If the progress area already starts more than 1 px inside the outer bounds, only the
			// top and bottom are trimmed by 1 px; otherwise the left edge also moves right by 1 px
			// and the width shrinks to match.
			if (rectangle.X - progressBarBaseViewInfo.Bounds.X > 1)
			{
				rectangle = progressBarBaseViewInfo.ProgressBounds;
				rectangle = new Rectangle(rectangle.X, rectangle.Y + 1, rectangle.Width, rectangle.Height - 2);
			}
			else
			{
				rectangle = progressBarBaseViewInfo.ProgressBounds;
				rectangle = new Rectangle(rectangle.X + 1, rectangle.Y + 1, rectangle.Width - 1, rectangle.Height - 2);
			}
			info.ViewInfo.BeginPaint();
			if (!leveledProgressBar.DoubleSided)
			{
				LeveledProgressBarPainter.DrawLeveledProgressBar(info, rectangle, totalSegmentCount, leveledProgressBar, progressBarBaseViewInfo.ProgressInfo.Percent);
			}
			else
			{
				LeveledProgressBarPainter.DrawDoubleSidedLeveledProgressBar(info, rectangle, totalSegmentCount, leveledProgressBar, progressBarBaseViewInfo.ProgressInfo.Percent);
			}
			// The text is drawn after the cells, so it lies on top of them.
			this.DrawString(info, TextOrientation.Horizontal);
			info.ViewInfo.EndPaint();
		}

		/// <summary>
		/// Walks the segments with a running start; with counts 3, 3, 3, indices 0–2 give the first
		/// brush, 3–5 the second and 6–8 the third, while 9 or more gives Transparent.
		/// </summary>
		private static Brush GetBrushForIndex(int param, LeveledProgressBarSegment[] segments)
		{
			int i = 0;
			int segmentStart = 0;
			while (i < segments.Length)
			{
				LeveledProgressBarSegment leveledProgressBarSegment = segments[i];
				if (param < leveledProgressBarSegment.Count + segmentStart)
				{
					return leveledProgressBarSegment.Brush;
				}
				segmentStart += leveledProgressBarSegment.Count;
				i++;
			}
			return Brushes.Transparent;
		}

		/// <summary>
		/// secWidth is the total cell count passed in by DrawContent; cells grow right of the
		/// center line for a positive value and left of it for a negative one.
		/// </summary>
		private static void DrawDoubleSidedLeveledProgressBar(GraphicsInfoArgs e, Rectangle bounds, int secWidth, RepositoryItemLeveledProgressBar edit, float percent)
		{
			int min = edit.Min;
			int max = edit.Max;
			int range = max - min;
			if (range <= 0)
			{
				return;
			}
			int halfWidth = bounds.Width / 2;
			// The center line sits half a pixel left of the midpoint; for example, X 0 and Width
			// 201 give 99.5.
			float currentX = bounds.X + (float)halfWidth - 0.5f;
			// With the range -10..10, a Percent of 0.75 gives 5.
			float barValue = min + range * percent;
			float sideWidth;
			if (barValue >= 0f)
			{
				sideWidth = (float)bounds.Right - currentX;
			}
			else
			{
				sideWidth = currentX - (float)bounds.Left;
			}
			// Splits one side into secWidth equal cells, keeping 1 px per cell for separators plus
			// 1 px; for example, 101.5 px and 9 cells give (101.5 - 9 - 1) / 9 ≈ 10.17 px.
			float sideSegmentWidth = (sideWidth - (float)secWidth * 1f - 1f) / (float)secWidth;
			Color color = (CommonSkins.GetSkin(edit.LookAndFeel).Colors[CommonColors.Window] == Color.White) ? Color.Black : Color.DimGray;
			// Scaling by the larger of Max and -Min fills the whole side at that bound; for
			// example, 5 of 10 over 101.5 px gives 50.75 px.
			int maxMagnitude = (max > -min) ? max : (-min);
			float remainingWidth = Math.Abs(barValue) * sideWidth / (float)maxMagnitude;
			Pen pen = new Pen(color, 1f);
			e.Graphics.DrawLine(pen, currentX, (float)(bounds.Y - 1), currentX, (float)(bounds.Y + bounds.Height));
			// Moves 1 px off the center line before the first cell; a value of exactly zero leaves
			// nothing to fill, so the loop does not run.
			if (barValue > 0f)
			{
				currentX += 1f;
			}
			else
			{
				currentX -= 1f;
			}
			// Each pass draws one cell plus a 1 px gap, and i picks the brush, so cells further
			// out take later segments; the last cell is cut to what remains. For example, 50.75 px
			// with 10.17 px cells gives five cells, the fifth 6.07 px wide, three in the first
			// segment and two in the second.
			for (int i = 0; remainingWidth > 0f; i++)
			{
				float stepWidth = (remainingWidth > sideSegmentWidth) ? sideSegmentWidth : remainingWidth;
				float stepWithSeparator = stepWidth + 1f;
				// When going left, the position moves before the fill so that it becomes the
				// rectangle's left edge; when going right, it moves after the fill.
				if (barValue < 0f)
				{
					currentX -= stepWithSeparator;
				}
				e.Graphics.FillRectangle(LeveledProgressBarPainter.GetBrushForIndex(i, edit.Segments), currentX, (float)bounds.Y, stepWidth, (float)bounds.Height);
				if (barValue > 0f)
				{
					currentX += stepWithSeparator;
				}
				remainingWidth -= stepWithSeparator;
			}
		}

		public LeveledProgressBarPainter()
		{
		}
	}
	/// <summary>
	/// The panel exists only after GetModuleControls has built it, so each forwarding method below
	/// returns early while it is null.
	/// </summary>
	public sealed class ValuesIndicator : AutoGRAPHShell.Modules.ValuesIndicator.ValuesIndicator, AGInterfaces.UI.IViewer, AGInterfaces.UI.IAutoGRAPHModule
	{
		private ValuesIndicatorPanel _valuesIndicatorPanel;

		void AGInterfaces.UI.IAutoGRAPHModule.ServerLog(AGInterfaces.UI.IAutoGRAPHShell shellProvider, AGInterfaces.UI.ServerLog log, HostSetting hostSetting = null, Guid senderGuid = default(Guid))
		{
		}

		/// <summary>
		/// Each matching call builds a new panel bound to the given shell and replaces the stored
		/// one; any other request gets null.
		/// </summary>
		public AGInterfaces.UI.ModuleControl[] GetModuleControls(AGInterfaces.UI.IAutoGRAPHShell shellProvider, SettingsType type, ElementType element, AGInterfaces.UI.ModuleControlsFlags flags, object modComSettingsObject, object modIndSettingsObject, object grpComSettingsObject, object elmComSettingsObject)
		{
			if (type == SettingsType.Common && element == ElementType.CommonSetts) // the kind the shell asks a module's panels with
			{
				return new ValuesIndicatorPanel[]
				{
					this._valuesIndicatorPanel = new ValuesIndicatorPanel
					{
						shell = shellProvider
					}
				};
			}
			return null;
		}

		public override void FireChanges(AGInterfaces.IAutoGRAPHShell shellProvider, SettingsType types, ElementType element, PrevSettingsDelegates previousSettings, Guid senderGuid = default(Guid))
		{
			base.FireChanges(shellProvider, types, element, previousSettings, senderGuid);
			// After the base handling, only changes to the filtered report columns or to the
			// report data settings reach the panel.
			if (!types.HasFlag(SettingsType.FilteredReportViewColumnsSetting) && !types.HasFlag(SettingsType.ReportPerformingDataSetting))
			{
				return;
			}
			if (this._valuesIndicatorPanel == null)
			{
				return;
			}
			this._valuesIndicatorPanel.RefreshSourceItems(shellProvider, types);
		}

		public override void Close(AGInterfaces.IAutoGRAPHShell shellProvider)
		{
			base.Close(shellProvider);
			if (this._valuesIndicatorPanel == null)
			{
				return;
			}
			// On close, the panel's loading is cancelled.
			this._valuesIndicatorPanel.CancelLoading();
		}

		Guid AGInterfaces.UI.IViewer.GetCurrentGroupOrDevice(AGInterfaces.UI.IAutoGRAPHShell shellProvider)
		{
			// Before any panel exists, Guid.Empty is returned.
			return (this._valuesIndicatorPanel == null) ? Guid.Empty : this._valuesIndicatorPanel.currentGroupId;
		}

		public override void InvalidSources(AGInterfaces.IAutoGRAPHShell shellProvider, SourceChangeType changeType, Guid senderGuid = default(Guid))
		{
			base.InvalidSources(shellProvider, changeType, senderGuid);
			// Filter, time, device, source and scheme changes make the panel reload data for that
			// change type; Diagnostics only refreshes its items with no settings flags; every
			// other change type is ignored.
			switch (changeType)
			{
			default:
				return;
			case SourceChangeType.Filter:
			case SourceChangeType.CurrentTimeChanged:
			case SourceChangeType.DevicesLoaded:
			case SourceChangeType.Sources:
			case SourceChangeType.Devices:
			case SourceChangeType.Schemes:
				if (this._valuesIndicatorPanel == null)
				{
					return;
				}
				this._valuesIndicatorPanel.ReloadSourceData(shellProvider, changeType);
				return;
			case SourceChangeType.Diagnostics:
				break;
			}
			if (this._valuesIndicatorPanel == null)
			{
				return;
			}
			this._valuesIndicatorPanel.RefreshSourceItems(shellProvider, default(SettingsType));
		}

		/// <summary>
		/// Both the zero entry and the current entry reload the panel as a time change; the line,
		/// time and position arguments are not passed on.
		/// </summary>
		void AGInterfaces.UI.IViewer.SetZeroEntry(AGInterfaces.UI.IAutoGRAPHShell shellProvider, int lineNumber, DateTime dateTime, PositionType position, bool isUserSelected, bool isMapCoord, ReportTimeSpanAndType reportTimeSpanAndType = default(ReportTimeSpanAndType))
		{
			if (this._valuesIndicatorPanel == null)
			{
				return;
			}
			this._valuesIndicatorPanel.ReloadSourceData((AGInterfaces.IAutoGRAPHShell)shellProvider, SourceChangeType.CurrentTimeChanged);
		}

		void AGInterfaces.UI.IViewer.SetCurrentEntry(AGInterfaces.UI.IAutoGRAPHShell shellProvider, int lineNumber, DateTime dateTime, PositionType position, bool isUserSelected, bool isMapCoord, ReportTimeSpanAndType reportTimeSpanAndType = default(ReportTimeSpanAndType))
		{
			if (this._valuesIndicatorPanel == null)
			{
				return;
			}
			this._valuesIndicatorPanel.ReloadSourceData((AGInterfaces.IAutoGRAPHShell)shellProvider, SourceChangeType.CurrentTimeChanged);
		}

		/// <summary>
		/// Returns Guid.Empty whatever the module's state.
		/// </summary>
		Guid AGInterfaces.UI.IViewer.GetCurrentGroupOrGeoFence(AGInterfaces.UI.IAutoGRAPHShell shellProvider)
		{
			return Guid.Empty;
		}
	}
}
