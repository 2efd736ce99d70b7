/*
 * Edits map objects and tracks through a two-tab form: each control change is forwarded at once to
 * MapController, while ProjectData supplies the track placemarks used for conversions and KML
 * export. Tab page tags and mode button tags select the edit mode and the new-object mode. Before
 * the tab, the mode or the parameter file changes, any item MapController reports as editable is
 * committed. Style controls come in mirrored pairs, such as a 0–255 track bar and a percent spin
 * edit for opacity; their handlers detach each other while syncing, and SetStyleValues detaches
 * them all so loaded values are not echoed back. Default object names come from ModeNames and
 * per-mode counters that grow as objects are added, while a name the user typed is made unique
 * with numbered suffixes.
 */
using AGInterfaces;
using JallaDex;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTab;
using KML;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace JallaDex.UI
{
	public partial class EditChpForm : XtraForm
	{
		#region Fields

		internal ModeViewGeoFence ModeView;
		/// <summary>
		/// Gives track placemarks by ContextId, plus point counts, visibility and custom colour for
		/// the track menu, and exports tracks to KML.
		/// </summary>
		internal TrackMapLayer ProjectData;
		/// <summary>
		/// Receives the style, mode and edit commands from the handlers. They call it without a
		/// null check, so it has to be assigned before the form starts raising events.
		/// </summary>
		internal ChatFileExport MapController;
		/// <summary>
		/// Base names for default object names. UpdateName indexes it by the integer value of
		/// ParamNewMode, so it needs an entry for each mode that can be selected.
		/// </summary>
		internal string[] ModeNames;
		/// <summary>
		/// Optional. When null, the objects-map conversion item is disabled when the File menu
		/// opens, and its handler returns at once.
		/// </summary>
		internal ItemFactory InfoProvider;

		private CheckButton[] modeButtons;
		/// <summary>
		/// Lets SetConvertingLine toggle captions and enabled states only when the converting state
		/// actually flips.
		/// </summary>
		private bool convertingLine;
		/// <summary>
		/// Set when the object name box changes through its handler. From then on UpdateName makes
		/// that typed name unique instead of showing a counter-based default.
		/// </summary>
		private bool nameEdited;
		private BarCheckItem[] coordinateItems;
		private IContainer components;

		private XtraTabControl tabControl;
		private XtraTabPage tabPageChp;
		private XtraTabPage tabPageLine;
		private ZoomTrackBarControl trackChpOpacity;
		private ColorEdit colorChpStroke;
		private ColorEdit colorChpFill;
		private ZoomTrackBarControl trackLineOpacity;
		private ColorEdit colorLineStroke;
		private ColorEdit colorLineFill;
		private SpinEdit spinLineWidth;
		private LabelControl labelControl1;
		private LabelControl labelControl2;
		private LabelControl labelControl3;
		private LabelControl labelControl4;
		private LabelControl labelControl5;
		private LabelControl labelControl6;
		private LabelControl labelControl7;
		private LabelControl labelControl8;
		private SpinEdit spinChpWidth;
		private TextEdit textLineName;
		private LabelControl labelControl9;
		private TextEdit textChpName;
		private LabelControl labelControl10;
		private BarManager barManager;
		private Bar barMain;
		private BarDockControl barDockControlTop;
		private BarDockControl barDockControlBottom;
		private BarDockControl barDockControlLeft;
		private BarDockControl barDockControlRight;
		private BarSubItem barSubItem1;
		private BarSubItem barSubItem2;
		private BarButtonItem barButtonItem1;
		private OpenFileDialog openParamsDialog;
		private BarButtonItem barButtonItem2;
		private SaveFileDialog saveFileDialog;
		private CheckButton checkButton1;
		private CheckButton checkButton2;
		private CheckButton checkButton3;
		private BarStaticItem statusItem;
		private BarEditItem progressItem;
		private RepositoryItemProgressBar repositoryItemProgressBar;
		private SplitContainerControl splitContainer;
		private BarButtonItem btnExecuteModules;
		private GroupControl groupControl1;
		private GroupControl groupControl2;
		private GroupControl groupControl3;
		private GroupControl groupControl4;
		private GroupControl groupControl5;
		private LabelControl labelContextId;
		private CheckEdit checkLocked;
		private SpinEdit spinContextId;
		private BarSubItem barSubItem3;
		private BarSubItem barSubItem4;
		private BarSubItem barSubItem5;
		private RepositoryItemTextEdit repositoryItemTextEdit1;
		private RepositoryItemTextEdit repositoryItemTextEdit2;
		private CheckEdit checkInternalPolygone;
		private LabelControl labelMinSegmentLength;
		private ZoomTrackBarControl trackMinSegmentLength;
		private BarButtonItem barButtonItem3;
		private BarButtonItem btnConvertLine;
		private BarEditItem editPolylineName;
		private BarEditItem editObjectName;
		private BarButtonItem barButtonItem4;
		private SaveFileDialog saveObjectsDialog;
		private BarButtonItem barButtonItem5;
		private OpenFileDialog openObjectsDialog;
		private BarButtonItem barButtonItem6;
		private SaveFileDialog saveAllObjectsDialog;
		private BarSubItem barSubItem6;
		private BarCheckItem checkShowLabels;
		private BarButtonItem btnConvertObjectsMap;
		private BarSubItem barSubItem7;
		private BarButtonItem barButtonItem7;
		private BarButtonItem barButtonItem8;
		private SaveFileDialog saveKmlDialog;
		private BarButtonItem barButtonItem9;
		private BarButtonItem barButtonItem10;
		private BarButtonItem barButtonItem11;
		private CheckEdit checkCloseStartEnd;
		private BarCheckItem checkCanEdit;
		private BarCheckItem checkCanDelete;
		private BarCheckItem checkEditing;
		private BarSubItem barSubItem8;
		private BarCheckItem checkCoordinates1;
		private BarCheckItem checkCoordinates2;
		private BarSubItem barSubItem9;
		private BarButtonItem btnTrackPoints;
		private BarCheckItem checkShowLegend;
		private BarCheckItem checkTrackVisible;
		private BarEditItem editTrackColor;
		private RepositoryItemColorEdit repositoryItemColorEdit;
		private SpinEdit spinLineOpacity;
		private LabelControl labelControl11;
		private SpinEdit spinChpOpacity;
		private LabelControl labelControl12;

		/// <summary>
		/// Captions looked up once per form instance from ResourceStringTable. They are public
		/// fields marked Translatable, and the methods below read whatever value they hold at call
		/// time.
		/// </summary>
		[Translatable]
		public string titleConvertLine = ResourceStringTable.GetString(18525);
		[Translatable]
		public string titleAbortLine = ResourceStringTable.GetString(18534);
		[Translatable]
		public string changesSave = ResourceStringTable.GetString(18540);
		[Translatable]
		public string captionLenght = ResourceStringTable.GetString(18831);
		[Translatable]
		public string captionPerimeter = ResourceStringTable.GetString(18824);
		[Translatable]
		public string captionArea = ResourceStringTable.GetString(18837);
		[Translatable]
		public string captionKm = ResourceStringTable.GetString(18838);
		[Translatable]
		public string captionM = ResourceStringTable.GetString(18835);
		[Translatable]
		public string captionGa = ResourceStringTable.GetString(18845);

		/// <summary>
		/// Carried between openings of the objects-map conversion dialog. Both are handed to it and
		/// read back after it closes, so the last choice is offered next time.
		/// </summary>
		private int spinValue = 30;
		private int savedLevelIndex = -1;
		/// <summary>
		/// One counter per new-object mode, indexed by the integer value of ParamNewMode. Each
		/// starts at 1 and supplies the number in default object names.
		/// </summary>
		private int[] modeCounters = new int[] { 1, 1, 1 };

		#endregion Fields

		public EditChpForm()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Captions, progress visibility and enabling change only on a transition, but the progress
		/// value is written on every call, so repeated calls with the same flag just move the bar.
		/// While converting, the conversion parameters are disabled so they cannot change mid-run.
		/// </summary>
		private void SetConvertingLine(bool converting, int progress)
		{
			if (convertingLine != converting)
			{
				convertingLine = converting;
				btnConvertLine.Caption = converting ? titleAbortLine : titleConvertLine;
				progressItem.Visibility = converting ? BarItemVisibility.Always : BarItemVisibility.Never;
				trackMinSegmentLength.Enabled =
					spinContextId.Enabled =
					checkInternalPolygone.Enabled =
					labelMinSegmentLength.Enabled =
					labelContextId.Enabled =
					checkCloseStartEnd.Enabled = !converting;
			}
			progressItem.EditValue = progress;
		}

		/// <summary>
		/// Each tab page carries its ChpEditMode in Tag. An editable item is committed first, so an
		/// unfinished object is not carried into the other mode.
		/// </summary>
		private void tabControl_SelectedPageChanged(object sender, TabPageChangedEventArgs e)
		{
			if (MapController.IsEditable2())
			{
				CompleteEditing();
			}
			SetEditMode((ChpEditMode)e.Page.Tag);
		}

		/// <summary>
		/// Opacity is kept as 0–255 on the track bar and as a percentage in the spin edit. The spin
		/// handler is detached while its value is set; otherwise it would fire, write the track bar
		/// and bounce back here.
		/// </summary>
		private void trackLineOpacity_EditValueChanged(object sender, EventArgs e)
		{
			MapController.SelectItem(trackLineOpacity.Value);
			spinLineOpacity.EditValueChanged -= spinLineOpacity_EditValueChanged;
			spinLineOpacity.Value = ToPercent(trackLineOpacity.Value);
			spinLineOpacity.EditValueChanged += spinLineOpacity_EditValueChanged;
		}

		private void trackChpOpacity_EditValueChanged(object sender, EventArgs e)
		{
			MapController.SelectItem(trackChpOpacity.Value);
			spinChpOpacity.EditValueChanged -= spinChpOpacity_EditValueChanged;
			spinChpOpacity.Value = ToPercent(trackChpOpacity.Value);
			spinChpOpacity.EditValueChanged += spinChpOpacity_EditValueChanged;
		}

		/// <summary>
		/// Converts the percentage back to 0–255 and mirrors it to the track bar with that bar's
		/// handler detached. Integer scaling truncates: 50 gives 50 * 255 / 100 = 127, while a
		/// track value of 128 shows as about 50.2 percent. A round trip through the spin edit can
		/// therefore shift the value by one step.
		/// </summary>
		private void spinLineOpacity_EditValueChanged(object sender, EventArgs e)
		{
			int opacity = FromPercent(spinLineOpacity.Value);
			MapController.SelectItem(opacity);
			trackLineOpacity.EditValueChanged -= trackLineOpacity_EditValueChanged;
			trackLineOpacity.Value = opacity;
			trackLineOpacity.EditValueChanged += trackLineOpacity_EditValueChanged;
		}

		private void spinChpOpacity_EditValueChanged(object sender, EventArgs e)
		{
			int opacity = FromPercent(spinChpOpacity.Value);
			MapController.SelectItem(opacity);
			trackChpOpacity.EditValueChanged -= trackChpOpacity_EditValueChanged;
			trackChpOpacity.Value = opacity;
			trackChpOpacity.EditValueChanged += trackChpOpacity_EditValueChanged;
		}

		/// <summary>
		/// Shared by the stroke editors of both tabs; the sender decides which colour is sent.
		/// </summary>
		private void colorStroke_ColorChanged(object sender, EventArgs e)
		{
			ColorEdit edit = sender as ColorEdit;
			MapController.SetLineColor(edit.Color);
		}

		private void colorFill_ColorChanged(object sender, EventArgs e)
		{
			ColorEdit edit = sender as ColorEdit;
			MapController.SetFillColor(edit.Color);
		}

		/// <summary>
		/// Only the Line tab has controls to toggle here; for any other mode the call does nothing.
		/// </summary>
		private void EnableModeControls(ChpEditMode mode, bool enabled)
		{
			if (mode != ChpEditMode.Line)
			{
				return;
			}
			trackLineOpacity.Enabled = enabled;
			spinLineOpacity.Enabled = enabled;
			colorLineStroke.Enabled = enabled;
			colorLineFill.Enabled = enabled;
			spinLineWidth.Enabled = enabled;
			textLineName.Enabled = enabled;
		}

		/// <summary>
		/// Loads a style into the controls of the given tab. Each handler is detached around its
		/// assignment, so filling the controls does not send the same values back to MapController
		/// as user changes. It also keeps the assignment to textChpName from setting nameEdited.
		/// Modes other than Chp and Line are ignored.
		/// </summary>
		private void SetStyleValues(ChpEditMode mode, int opacity, Color lineColor, Color fillColor, float width, string name)
		{
			if (mode == ChpEditMode.Chp)
			{
				trackChpOpacity.EditValueChanged -= trackChpOpacity_EditValueChanged;
				trackChpOpacity.Value = opacity;
				trackChpOpacity.EditValueChanged += trackChpOpacity_EditValueChanged;
				spinChpOpacity.EditValueChanged -= spinChpOpacity_EditValueChanged;
				spinChpOpacity.Value = ToPercent(opacity);
				spinChpOpacity.EditValueChanged += spinChpOpacity_EditValueChanged;
				colorChpStroke.ColorChanged -= colorStroke_ColorChanged;
				colorChpStroke.Color = lineColor;
				colorChpStroke.ColorChanged += colorStroke_ColorChanged;
				colorChpFill.ColorChanged -= colorFill_ColorChanged;
				colorChpFill.Color = fillColor;
				colorChpFill.ColorChanged += colorFill_ColorChanged;
				spinChpWidth.EditValueChanged -= spinWidth_EditValueChanged;
				spinChpWidth.Value = (decimal)width;
				spinChpWidth.EditValueChanged += spinWidth_EditValueChanged;
				textChpName.EditValueChanged -= textName_EditValueChanged;
				textChpName.Text = name;
				textChpName.EditValueChanged += textName_EditValueChanged;
			}
			else if (mode == ChpEditMode.Line)
			{
				trackLineOpacity.EditValueChanged -= trackLineOpacity_EditValueChanged;
				trackLineOpacity.Value = opacity;
				trackLineOpacity.EditValueChanged += trackLineOpacity_EditValueChanged;
				spinLineOpacity.EditValueChanged -= spinLineOpacity_EditValueChanged;
				spinLineOpacity.Value = ToPercent(opacity);
				spinLineOpacity.EditValueChanged += spinLineOpacity_EditValueChanged;
				colorLineStroke.ColorChanged -= colorStroke_ColorChanged;
				colorLineStroke.Color = lineColor;
				colorLineStroke.ColorChanged += colorStroke_ColorChanged;
				colorLineFill.ColorChanged -= colorFill_ColorChanged;
				colorLineFill.Color = fillColor;
				colorLineFill.ColorChanged += colorFill_ColorChanged;
				spinLineWidth.EditValueChanged -= spinWidth_EditValueChanged;
				spinLineWidth.Value = (decimal)width;
				spinLineWidth.EditValueChanged += spinWidth_EditValueChanged;
				textLineName.EditValueChanged -= textName_EditValueChanged;
				textLineName.Text = name;
				textLineName.EditValueChanged += textName_EditValueChanged;
			}
		}

		/// <summary>
		/// Writes the length, or the perimeter and area, to the status bar, and clears it for null.
		/// A Y of -1 marks a measurement without area, so only the length is shown.
		/// </summary>
		private void ShowMeasurements(CoordinatePair measure)
		{
			if (measure == null)
			{
				statusItem.Caption = string.Empty;
				return;
			}
			double length = measure.X;
			string separator = ResourceStringTable.GetString(18846);
			if (measure.Y == -1d)
			{
				statusItem.Caption = captionLenght + separator + FormatLength(length, separator);
				return;
			}
			string text = captionPerimeter + separator + FormatLength(length, separator) + separator + captionArea + separator;
			// The raw area is divided by 10000, and the format string is chosen by magnitude. For
			// example, 250000 becomes 25, which takes the middle branch.
			double area = measure.Y / 10000d;
			if (area < 10d)
			{
				text += area.ToString(ResourceStringTable.GetString(18854));
			}
			else if (area < 100d)
			{
				text += area.ToString(ResourceStringTable.GetString(18851));
			}
			else
			{
				text += area.ToString(ResourceStringTable.GetString(18860));
			}
			statusItem.Caption = text + separator + captionGa;
		}

		/// <summary>
		/// Values above 1000 are divided by 1000 and shown with the kilometre caption, so 1500
		/// becomes 1.5. Exactly 1000 and below stay in metres.
		/// </summary>
		private string FormatLength(double length, string separator)
		{
			if (length > 1000d)
			{
				return (length / 1000d).ToString(ResourceStringTable.GetString(18853)) + separator + captionKm;
			}
			return length.ToString(ResourceStringTable.GetString(18840)) + separator + captionM;
		}

		private void spinWidth_EditValueChanged(object sender, EventArgs e)
		{
			SpinEdit edit = sender as SpinEdit;
			MapController.SetLineWidth((float)edit.Value);
		}

		/// <summary>
		/// Every name change renames the current item, but only the object name box sets
		/// nameEdited. The line name box does not affect default naming.
		/// </summary>
		private void textName_EditValueChanged(object sender, EventArgs e)
		{
			TextEdit edit = sender as TextEdit;
			MapController.RenameItem(edit.Text);
			if (edit == textChpName)
			{
				nameEdited = true;
			}
		}

		/// <summary>
		/// Commits with false, unlike export and save, which pass true. The result is always Yes.
		/// </summary>
		private DialogResult CompleteEditing()
		{
			MapController.CommitEdit(false);
			return DialogResult.Yes;
		}

		/// <summary>
		/// An editable item is committed before the dialog opens, so loading parameters does not
		/// mix with a half-finished object.
		/// </summary>
		private void btnOpenParams_ItemClick(object sender, ItemClickEventArgs e)
		{
			if (MapController.IsEditable2())
			{
				CompleteEditing();
			}
			if (openParamsDialog.ShowDialog(this) == DialogResult.OK)
			{
				MapController.ApplyFolderChanges(openParamsDialog.FileName);
			}
		}

		/// <summary>
		/// The edit is committed only after the user confirms a file, so cancelling leaves it open.
		/// </summary>
		private void btnExportKml_ItemClick(object sender, ItemClickEventArgs e)
		{
			if (saveFileDialog.ShowDialog(this) != DialogResult.OK)
			{
				return;
			}
			MapController.CommitEdit(true);
			MapController.ExportKml(saveFileDialog.FileName);
		}

		/// <summary>
		/// The button's Tag holds the ParamNewMode as a number. Clicking the mode that is already
		/// active does nothing. Otherwise an editable item is committed and the mode is switched;
		/// if UpdateName reports a change, the Chp tab's style and name are pushed to
		/// MapController.
		/// </summary>
		private void checkButtonMode_Click(object sender, EventArgs e)
		{
			CheckButton button = sender as CheckButton;
			if (button == null)
			{
				return;
			}
			ParamNewMode mode = (ParamNewMode)Convert.ToInt32(button.Tag);
			if (MapController.LastParamNewMode == mode)
			{
				return;
			}
			if (MapController.IsEditable2())
			{
				CompleteEditing();
			}
			MapController.SetNewMode(mode, true);
			if (UpdateName(mode))
			{
				MapController.ApplyStyle(trackChpOpacity.Value, colorChpStroke.Color, colorChpFill.Color, (float)spinChpWidth.Value, textChpName.Text);
			}
		}

		/// <summary>
		/// A stored location equal to Point.Empty means none was saved, so the form is centred;
		/// otherwise it opens at the stored point. StartPosition only takes effect before the form
		/// is shown, so this has to run before Show.
		/// </summary>
		internal void ApplyStartPosition()
		{
			if (MapController.EditFormLocation != Point.Empty)
			{
				StartPosition = FormStartPosition.Manual;
				Location = MapController.EditFormLocation;
			}
			else
			{
				StartPosition = FormStartPosition.CenterScreen;
			}
		}

		/// <summary>
		/// Both the EditMode property and SetEditMode are updated. Only the Chp mode republishes
		/// the name counters, recomputes the name and pushes the Chp tab's style, so new objects
		/// start with the values shown there.
		/// </summary>
		private void SetEditMode(ChpEditMode mode)
		{
			MapController.EditMode = mode;
			MapController.SetEditMode(mode);
			if (mode == ChpEditMode.Chp)
			{
				MapController.SetNameCounters(ModeNames, modeCounters);
				UpdateName(MapController.LastParamNewMode);
				MapController.ApplyStyle(trackChpOpacity.Value, colorChpStroke.Color, colorChpFill.Color, (float)spinChpWidth.Value, textChpName.Text);
			}
		}

		private void checkLocked_CheckedChanged(object sender, EventArgs e)
		{
			MapController.SetLocked(checkLocked.Checked);
		}

		private void spinContextId_EditValueChanged(object sender, EventArgs e)
		{
			MapController.SetContextId(Convert.ToInt32(spinContextId.Value));
		}

		/// <summary>
		/// Same flow as KML export: a file is chosen first, then the edit is committed and the
		/// modules run for that file.
		/// </summary>
		private void btnRunModules_ItemClick(object sender, ItemClickEventArgs e)
		{
			if (saveFileDialog.ShowDialog(this) != DialogResult.OK)
			{
				return;
			}
			MapController.CommitEdit(true);
			MapController.RunModulesForFile(saveFileDialog.FileName);
		}

		/// <summary>
		/// Runs each time the File menu opens, so both items reflect the current state rather than
		/// the state at startup.
		/// </summary>
		private void menuFile_Popup(object sender, EventArgs e)
		{
			btnExecuteModules.Enabled = MapController.ExecuteModules();
			btnConvertObjectsMap.Enabled = InfoProvider != null && InfoProvider.Invoke().HasGeofenceCategory;
		}

		/// <summary>
		/// The result tells callers whether to push the style again. If a user-typed name is
		/// already used, a trailing number after a space is stripped and suffixes 1 to 999 are
		/// tried until a free one is found. For "Road 3", the " 3" is removed and "Road" plus the
		/// first unused suffix is written back. If all are taken, the name stays as it was. This
		/// branch returns false in every case.
		/// </summary>
		private bool UpdateName(ParamNewMode mode)
		{
			if (nameEdited)
			{
				string text = textChpName.Text;
				if (MapController.IsNameUsed(text))
				{
					string[] words = text.Split(' ');
					if (words != null && words.Length > 1)
					{
						string last = words[words.Length - 1];
						int number;
						if (int.TryParse(last, out number))
						{
							text = text.Remove(text.Length - last.Length - 1, last.Length + 1);
						}
					}
					for (int i = 1; i < 1000; i++)
					{
						string candidate = text + string.Format(ResourceStringTable.GetString(18857), i);
						if (!MapController.IsNameUsed(candidate))
						{
							textChpName.Text = candidate;
							break;
						}
					}
				}
				return false;
			}
			// Without a user-typed name, the default is placed in the box's NullText, built from
			// the mode's base name and its counter. The result compares Text read before that
			// assignment with Text after it.
			string oldText = textChpName.Text;
			textChpName.Properties.NullText = ModeNames[(int)mode] + ResourceStringTable.GetString(18870) + modeCounters[(int)mode].ToString();
			return oldText != textChpName.Text;
		}

		/// <summary>
		/// Only Chp objects advance the counter of their new-object mode. For example, counters {1,
		/// 1, 1} with mode index 1 become {1, 2, 1}, so the next default name for that mode gets
		/// the next number.
		/// </summary>
		private void OnObjectAdded(ChpEditMode mode, ParamNewMode newMode)
		{
			if (mode == ChpEditMode.Chp)
			{
				modeCounters[(int)newMode]++;
				if (UpdateName(newMode))
				{
					MapController.ApplyStyle(trackChpOpacity.Value, colorChpStroke.Color, colorChpFill.Color, (float)spinChpWidth.Value, textChpName.Text);
				}
			}
		}

		/// <summary>
		/// Return commits the edit, Escape removes only while drawing, and Ctrl+Z removes whether
		/// or not drawing is active. The modifier check is an exact match, so Ctrl+Shift+Z is not
		/// handled.
		/// </summary>
		private void EditChpForm_KeyDown(object sender, KeyEventArgs e)
		{
			Keys key = e.KeyCode;
			if (key == Keys.Return)
			{
				MapController.CommitEdit(true);
				return;
			}
			if (key == Keys.Escape)
			{
				if (MapController.IsDrawing())
				{
					MapController.CommitRemoval(true);
				}
				return;
			}
			if (key == Keys.Z && e.Modifiers == Keys.Control)
			{
				MapController.CommitRemoval(true);
			}
		}

		/// <summary>
		/// Puts all three counters back to 1 and republishes them before recomputing the default
		/// name.
		/// </summary>
		private void ResetCounters()
		{
			modeCounters[0] = modeCounters[1] = modeCounters[2] = 1;
			MapController.SetNameCounters(ModeNames, modeCounters);
			if (UpdateName(MapController.LastParamNewMode))
			{
				MapController.ApplyStyle(trackChpOpacity.Value, colorChpStroke.Color, colorChpFill.Color, (float)spinChpWidth.Value, textChpName.Text);
			}
		}

		private void checkInternalPolygone_CheckedChanged(object sender, EventArgs e)
		{
			MapController.IsInternalPolygone = checkInternalPolygone.Checked;
		}

		private void trackMinSegmentLength_EditValueChanged(object sender, EventArgs e)
		{
			MapController.MinSegmentLength = Convert.ToInt32(trackMinSegmentLength.EditValue);
		}

		/// <summary>
		/// Through the chained assignment, barSubItem4, hasPoints, barSubItem5 and barSubItem7 all
		/// take the value of HasMultiplePoints. Track points need more than two points. The colour
		/// editor is enabled only while the track is not visible, and the check state and colour
		/// are reloaded from ProjectData each time the menu opens.
		/// </summary>
		private void menuTrack_Popup(object sender, EventArgs e)
		{
			bool hasPoints;
			barSubItem5.Enabled = hasPoints = barSubItem4.Enabled = ProjectData.HasMultiplePoints();
			barSubItem7.Enabled = hasPoints;
			btnTrackPoints.Enabled = ProjectData.GetPointCount() > 2;
			editTrackColor.Enabled = !ProjectData.IsVisible2;
			checkTrackVisible.Checked = ProjectData.IsVisible2;
			editTrackColor.EditValue = ProjectData.CustomColor;
		}

		/// <summary>
		/// Only a polyline placemark is converted; any other result of the cast is null and nothing
		/// happens. Its points are replaced in place by the approximation, with MinSegmentLength
		/// divided by 100, so 250 is passed as 2.5. The object is added with the Chp tab's style,
		/// whose alpha is the opacity track value.
		/// </summary>
		private void btnPolylineToObject_ItemClick(object sender, ItemClickEventArgs e)
		{
			KMLPolyline polyline = ProjectData.GetPlacemark(MapController.ContextId) as KMLPolyline;
			if (polyline != null)
			{
				KMLStyle style = new KMLStyle(Color.FromArgb(trackChpOpacity.Value, colorChpStroke.Color), colorChpFill.Color, (double)spinChpWidth.Value);
				polyline.Points = Mathematics.ApproximationLine(polyline.Points, MapController.MinSegmentLength / 100d);
				MapController.AddObject(polyline, editPolylineName.EditValue as string, style, true);
			}
		}

		/// <summary>
		/// Builds the style the same way as the polyline conversion and hands the context placemark
		/// to CreateObject as it is.
		/// </summary>
		private void btnCreateObject_ItemClick(object sender, ItemClickEventArgs e)
		{
			KMLGeoObject layer = ProjectData.GetPlacemark(MapController.ContextId);
			KMLStyle style = new KMLStyle(Color.FromArgb(trackChpOpacity.Value, colorChpStroke.Color), colorChpFill.Color, (double)spinChpWidth.Value);
			MapController.CreateObject(layer, editObjectName.EditValue as string, style);
		}

		private void btnSaveObjects_ItemClick(object sender, ItemClickEventArgs e)
		{
			if (saveObjectsDialog.ShowDialog() == DialogResult.OK)
			{
				MapController.CommitEdit(true);
				MapController.SaveObjects(saveObjectsDialog.FileName);
			}
		}

		/// <summary>
		/// SafeFileNames holds names without folders, so each is combined with the folder of the
		/// chosen file, and that folder becomes the next starting directory. Files that load as
		/// null are skipped, and styles are applied only if at least one object loaded.
		/// </summary>
		private void btnLoadObjects_ItemClick(object sender, ItemClickEventArgs e)
		{
			if (openObjectsDialog.ShowDialog() != DialogResult.OK)
			{
				return;
			}
			string path;
			openObjectsDialog.InitialDirectory = path = Path.GetDirectoryName(openObjectsDialog.FileName);
			string[] files = openObjectsDialog.SafeFileNames;
			List<KMLGeoObjectKMLStyle> layers = new List<KMLGeoObjectKMLStyle>();
			for (int i = 0; i < files.Length; i++)
			{
				KMLGeoObjectKMLStyle layer = MapController.LoadGeoObjectFromFile(Path.Combine(path, files[i]));
				if (layer != null)
				{
					layers.Add(layer);
				}
			}
			if (layers.Count > 0)
			{
				MapController.ApplyObjectStyles(layers.ToArray(), true);
			}
		}

		private void btnSaveAllObjects_ItemClick(object sender, ItemClickEventArgs e)
		{
			if (saveAllObjectsDialog.ShowDialog() == DialogResult.OK)
			{
				MapController.CommitEdit(true);
				MapController.SaveAllObjects(saveAllObjectsDialog.FileName);
			}
		}

		private void checkShowLabels_ItemClick(object sender, ItemClickEventArgs e)
		{
			MapController.SetShowLabels(checkShowLabels.Checked);
		}

		/// <summary>
		/// The category is checked here as well as in the menu popup. The dialog's values are read
		/// before it is disposed, and null indices end the handler without converting. In Step mode
		/// the remembered spin value replaces MapController's ContextId as the context id. Only a
		/// non-empty result is applied.
		/// </summary>
		private void btnConvertObjectsMap_ItemClick(object sender, ItemClickEventArgs e)
		{
			if (InfoProvider == null || !InfoProvider.Invoke().HasGeofenceCategory)
			{
				return;
			}
			FormObjectsMapConvertToGf form = new FormObjectsMapConvertToGf();
			form.AutoGraphShell = MapController.Shell;
			MapController.Shell.TranslateForm(form);
			form.SpinValue = spinValue;
			form.SavedLevelIndex = savedLevelIndex;
			form.ShowDialog(this);
			spinValue = form.SpinValue;
			savedLevelIndex = form.SavedLevelIndex;
			int[] indices = form.SelectedMapIndices;
			ParamNewMode newMode = form.NewMode;
			form.Dispose();
			if (indices == null)
			{
				return;
			}
			int contextId = newMode == ParamNewMode.Step ? spinValue : MapController.ContextId;
			KMLGeoObjectKMLStyle[] layers = InfoProvider.Invoke().Convert(newMode, indices, contextId, savedLevelIndex);
			if (layers != null && layers.Length != 0)
			{
				MapController.ApplyObjectStyles(layers, true);
			}
		}

		/// <summary>
		/// Exports only the track for the current ContextId; exporting all tracks uses
		/// saveKmlDialog instead.
		/// </summary>
		private void btnExportTrack_ItemClick(object sender, ItemClickEventArgs e)
		{
			if (saveFileDialog.ShowDialog() == DialogResult.OK)
			{
				ProjectData.ExportKml(saveFileDialog.FileName, MapController.ContextId);
			}
		}

		private void btnExportAllTracks_ItemClick(object sender, ItemClickEventArgs e)
		{
			if (saveKmlDialog.ShowDialog() == DialogResult.OK)
			{
				ProjectData.ExportKmlDefault(saveKmlDialog.FileName);
			}
		}

		/// <summary>
		/// Writes the track to a timestamp-named file in the temp folder and opens it with the
		/// shell's associated program. A failed export skips the launch. A failed launch, such as
		/// when no program is associated with the extension, is shown in a message box instead of
		/// propagating.
		/// </summary>
		private void btnShowTrack_ItemClick(object sender, ItemClickEventArgs e)
		{
			string path = Path.Combine(Path.GetTempPath(), DateTime.Now.ToString(ResourceStringTable.GetString(18864)) + ResourceStringTable.GetString(18887));
			if (ProjectData.ExportKml(path, MapController.ContextId))
			{
				try
				{
					System.Diagnostics.Process.Start(path);
				}
				catch (Exception ex)
				{
					XtraMessageBox.Show(ex.Message);
				}
			}
		}

		/// <summary>
		/// Same preview flow as for a single track, but for all tracks through ExportKmlDefault.
		/// </summary>
		private void btnShowAllTracks_ItemClick(object sender, ItemClickEventArgs e)
		{
			string path = Path.Combine(Path.GetTempPath(), DateTime.Now.ToString(ResourceStringTable.GetString(18882)) + ResourceStringTable.GetString(18897));
			if (ProjectData.ExportKmlDefault(path))
			{
				try
				{
					System.Diagnostics.Process.Start(path);
				}
				catch (Exception ex)
				{
					XtraMessageBox.Show(ex.Message);
				}
			}
		}

		private void btnSaveParameters_ItemClick(object sender, ItemClickEventArgs e)
		{
			if (saveFileDialog.ShowDialog(this) == DialogResult.OK)
			{
				MapController.CommitEdit(true);
				MapController.SaveParameters(saveFileDialog.FileName);
			}
		}

		private void checkCloseStartEnd_CheckedChanged(object sender, EventArgs e)
		{
			MapController.IsCloseStartEndTrack = checkCloseStartEnd.Checked;
		}

		/// <summary>
		/// After the permission changes, the Features callback is invoked if it is set; the delete
		/// permission below follows the same pattern.
		/// </summary>
		private void checkCanEdit_ItemClick(object sender, ItemClickEventArgs e)
		{
			MapController.CanEdit = checkCanEdit.Checked;
			if (MapController.Features != null)
			{
				MapController.Features.Invoke();
			}
		}

		private void checkCanDelete_ItemClick(object sender, ItemClickEventArgs e)
		{
			MapController.CanDelete = checkCanDelete.Checked;
			if (MapController.Features != null)
			{
				MapController.Features.Invoke();
			}
		}

		private void checkEditing_ItemClick(object sender, ItemClickEventArgs e)
		{
			MapController.IsEditing = checkEditing.Checked;
		}

		/// <summary>
		/// Each coordinate menu item carries its ChpEditViewGeoСoordinates value in Tag; other
		/// senders are ignored.
		/// </summary>
		private void checkCoordinates_ItemClick(object sender, ItemClickEventArgs e)
		{
			BarCheckItem item = sender as BarCheckItem;
			if (item != null)
			{
				MapController.ViewGeoCoordinates = (ChpEditViewGeoСoordinates)item.Tag;
			}
		}

		private void btnConvertToPolygon_ItemClick(object sender, ItemClickEventArgs e)
		{
			KMLGeoObject layer = ProjectData.GetPlacemark(MapController.ContextId);
			layer = KmlObjectEditor.ConvertPolylineToPolygon(layer);
			if (layer != null)
			{
				KMLStyle style = new KMLStyle(Color.FromArgb(trackChpOpacity.Value, colorChpStroke.Color), colorChpFill.Color, (double)spinChpWidth.Value);
				MapController.AddObject(layer, editObjectName.EditValue as string, style, true);
			}
		}

		private void checkShowLegend_ItemClick(object sender, ItemClickEventArgs e)
		{
			MapController.SetShowLegend(checkShowLegend.Checked);
		}

		/// <summary>
		/// Keeps the colour editor disabled while the track is visible, the same rule
		/// menuTrack_Popup applies.
		/// </summary>
		private void checkTrackVisible_ItemClick(object sender, ItemClickEventArgs e)
		{
			ProjectData.IsVisible2 = checkTrackVisible.Checked;
			editTrackColor.Enabled = !ProjectData.IsVisible2;
		}

		private void editTrackColor_EditValueChanged(object sender, EventArgs e)
		{
			ProjectData.CustomColor = (Color)editTrackColor.EditValue;
		}

		/// <summary>
		/// Maps 0–255 to 0–100: 255 gives 100, and 128 about 50.2.
		/// </summary>
		private decimal ToPercent(int value)
		{
			return Convert.ToDecimal(value * 100d / 255d);
		}

		/// <summary>
		/// Convert.ToInt32 rounds the percentage to the nearest integer, with halves going to even,
		/// before the integer scaling. For example, 50.2 becomes 50 and then 127.
		/// </summary>
		private int FromPercent(decimal percent)
		{
			return Convert.ToInt32(percent) * 255 / 100;
		}

		/// <summary>
		/// Releases the components container before the base form's cleanup.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
