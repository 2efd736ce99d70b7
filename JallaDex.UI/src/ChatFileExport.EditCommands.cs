/*
 * Editing commands for a shape layer, keyed on Engine: a null Engine means no edit session, and
 * most commands then return early. Style, rename and commit commands change the selected item
 * through Engine, write the result back into the Features2 list, and call the Features callback
 * only when something changed. GetSelection and SetSelection move layer settings to and from a
 * SettingsChpLayer object. ApplyFolderChanges loads a KML file into the layer, and ExportKml
 * writes kmlFile to disk and packs it into a zip archive.
 */
#region Using directives

using System;
using System.IO;
using System.Text;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Diagnostics;

using AGInterfaces;
using AGInterfaces.UI.ModuleProviders;
using JallaDex;
using KML;
using TaskInfo;
using Ionic.Zip;

#endregion

internal partial class ChatFileExport : ShellHost
{
	/// <summary>
	/// Leaves any edit session through SetEditMode(None), clears mouse and selection state, stops
	/// the active renderer and drops Handles. It then refreshes the feature for the viewer's
	/// current group or geofence id. It returns true if an Engine existed or UpdateFeatureById
	/// reported true.
	/// </summary>
	internal override bool HasChanges()
	{
		bool changed = false;

		if (this.Engine != null)
		{
			this.SetEditMode(ChpEditMode.None);
			changed = true;
		}

		this.IsMouseDown = false;
		this.IsContextRequested = false;
		this.selectionRect = Rectangle.Empty;

		if (this.ActiveRenderer != null)
		{
			// The handlers are detached before RequestCancel so that a late progress or completion
			// event from the cancelled worker does not reach OnBuildProgress or OnPolygonBuilt.
			this.ActiveRenderer.RunWorkerCompleted -= new RunWorkerCompletedEventHandler(this.OnPolygonBuilt);
			this.ActiveRenderer.ProgressChanged -= new ProgressChangedEventHandler(this.OnBuildProgress);
			this.ActiveRenderer.RequestCancel();
			this.ActiveRenderer = null;
		}

		this.Handles = null;

		Guid id = ((IViewerProvider)((IAutoGRAPHShell)this.Shell).Viewer).GetCurrentGSGroupOrGeoFence();

		if (this.UpdateFeatureById(id))
			changed = true;

		return changed;
	}

	/// <summary>
	/// Colors are stored as ARGB ints so that SetSelection can rebuild them with Color.FromArgb.
	/// Properties are paired with setting fields by position, for example EnableSnap goes to
	/// IsMoveEditChp, and SetSelection reads the same pairs back.
	/// </summary>
	internal override object GetSelection()
	{
		return new SettingsChpLayer()
		{
			lastLineColor = this.LastLineColor.ToArgb(),
			lastFillColor = this.InvalidColor.ToArgb(),
			lastLineWidth = this.LastLineWidth,
			lastAlfaColor = this.Alpha,
			lastParamNewMode = this.LastParamNewMode,
			lastChpEditMode = this.EditMode,
			widthPolygone = this.ContextId,
			qualityPolygone = this.MinSegmentLength,
			IsInternalPolygone = this.IsInternalPolygone,
			IsCloseStartEndTrack = this.IsCloseStartEndTrack,
			IsPreviewLineToPolygone = this.IsFilled,
			CountVertex = this.CountVertex,
			IsMoveNewChp = this.IsMoveNewChp,
			IsMoveEditChp = this.EnableSnap,
			IsOutputRadiusLength = this.CanEdit,
			IsOutputEdgesLength = this.CanDelete,
			IsEnabledOnTheNose = this.IsEditing,
			viewGeoСoordinates = this.ViewGeoCoordinates,
			xEditChpForm = this.EditFormLocation.X,
			yEditChpForm = this.EditFormLocation.Y
		};
	}

	/// <summary>
	/// Any value that is not a SettingsChpLayer, null included, leaves every current setting
	/// unchanged.
	/// </summary>
	internal override void SetSelection(object value)
	{
		SettingsChpLayer settings = value as SettingsChpLayer;

		if (settings == null)
			return;

		this.LastLineColor = Color.FromArgb(settings.lastLineColor);
		this.InvalidColor = Color.FromArgb(settings.lastFillColor);
		this.LastLineWidth = settings.lastLineWidth;
		this.Alpha = settings.lastAlfaColor;
		this.LastParamNewMode = settings.lastParamNewMode;
		this.EditMode = settings.lastChpEditMode;
		this.EditFormLocation = new Point(settings.xEditChpForm, settings.yEditChpForm);
		this.ContextId = settings.widthPolygone;
		this.MinSegmentLength = settings.qualityPolygone;
		this.IsInternalPolygone = settings.IsInternalPolygone;
		this.IsCloseStartEndTrack = settings.IsCloseStartEndTrack;
		this.IsFilled = settings.IsPreviewLineToPolygone;
		this.CountVertex = settings.CountVertex;
		this.IsMoveNewChp = settings.IsMoveNewChp;
		this.EnableSnap = settings.IsMoveEditChp;
		this.CanEdit = settings.IsOutputRadiusLength;
		this.CanDelete = settings.IsOutputEdgesLength;
		this.IsEditing = settings.IsEnabledOnTheNose;
		this.ViewGeoCoordinates = settings.viewGeoСoordinates;
	}

	/// <summary>
	/// When a session with items is in a different mode, listeners are reset first: marker off,
	/// default cursor, no hatch, step 0, not busy. The pending edit is then discarded. New then
	/// starts AddFeature, Edit calls InitSession, and any other mode drops Engine. Asking for the
	/// mode already active returns before any of this.
	/// </summary>
	internal void SetEditMode(ChpEditMode mode)
	{
		if (this.Engine != null && this.Engine.GetItemCount() != 0)
		{
			if (this.Engine.editMode == mode)
				return;

			if (this.MarkerSymbol != null)
				this.MarkerSymbol(this.Engine.editMode, false);

			if (this.Layer != null)
				this.Layer(Cursors.Default);

			if (this.AreaHatch != null)
				this.AreaHatch(null);

			if (this.StepChanged != null)
				this.StepChanged(0);

			if (this.BusyChanged2 != null)
				this.BusyChanged2(false);

			// Features2 is passed by ref, so the engine may replace the list itself. The redraw
			// runs only if the discard succeeded.
			if (this.Engine.TryDiscardEdit(ref this.Features2, this.kmlFile, this.undoStack, this.Shell) && this.Features != null)
				this.Features();
		}

		if (mode == ChpEditMode.New)
		{
			this.AddFeature(null, null);
			return;
		}

		if (mode == ChpEditMode.Edit)
		{
			this.InitSession();
			return;
		}

		this.Engine = null;
	}

	/// <summary>
	/// Applies the alpha to the fill of the engine's items in Features2, not to a selection, and
	/// redraws only when the engine reports a change.
	/// </summary>
	internal void SelectItem(int alpha)
	{
		if (this.Engine == null)
			return;

		if (this.Engine.ApplyFillAlpha(this.Features2, alpha) && this.Features != null)
			this.Features();
	}

	/// <summary>
	/// Same pattern as SelectItem: no session means no effect, and a redraw happens only on a
	/// reported change.
	/// </summary>
	internal void SetLineColor(Color color)
	{
		if (this.Engine == null)
			return;

		if (this.Engine.ApplyLineColor(this.Features2, color) && this.Features != null)
			this.Features();
	}

	internal void SetFillColor(Color color)
	{
		if (this.Engine == null)
			return;

		if (this.Engine.ApplyFillColor(this.Features2, color) && this.Features != null)
			this.Features();
	}

	internal void SetLineWidth(float width)
	{
		if (this.Engine == null)
			return;

		if (this.Engine.ApplyLineWidth(this.Features2, width) && this.Features != null)
			this.Features();
	}

	/// <summary>
	/// Acts only when GetSingleItemIndex gives an index other than -1. It renames the geo object
	/// and rebuilds the Features2 entry at that index so the display shows the new name.
	/// </summary>
	internal void RenameItem(string name)
	{
		int index = this.Engine != null ? this.Engine.GetSingleItemIndex() : -1;

		if (index == -1)
			return;

		this.Engine.SelectedGeoObject.Name = name;

		this.Features2[index] = Overlay.Create(this.Features2[index], name);

		if (this.Features != null)
			this.Features();
	}

	/// <summary>
	/// On a successful commit this runs RunEditLoop, resets the marker and cursor, and reports the
	/// edit mode with LastParamNewMode. Passing refresh false lets a caller commit several times
	/// before one redraw.
	/// </summary>
	internal bool CommitEdit(bool refresh)
	{
		if (this.Engine == null)
			return false;

		if (!this.Engine.TryCommitEdit(ref this.Features2, this.kmlFile, this.undoStack, this.Shell))
			return false;

		this.RunEditLoop();

		if (this.MarkerSymbol != null)
			this.MarkerSymbol(this.Engine.editMode, false);

		if (this.Layer != null)
			this.Layer(Cursors.Default);

		if (this.ParamsApplied != null)
			this.ParamsApplied(this.Engine.editMode, this.LastParamNewMode);

		if (this.Features != null && refresh)
			this.Features();

		return true;
	}

	/// <summary>
	/// Same sequence as CommitEdit, but with TryDiscardEdit and without the ParamsApplied notice.
	/// </summary>
	internal bool CommitRemoval(bool refresh)
	{
		if (this.Engine == null)
			return false;

		if (!this.Engine.TryDiscardEdit(ref this.Features2, this.kmlFile, this.undoStack, this.Shell))
			return false;

		this.RunEditLoop();

		if (this.MarkerSymbol != null)
			this.MarkerSymbol(this.Engine.editMode, false);

		if (this.Layer != null)
			this.Layer(Cursors.Default);

		if (this.Features != null && refresh)
			this.Features();

		return true;
	}

	/// <summary>
	/// Same sequence as CommitRemoval, but ends the edit with TryEndEdit.
	/// </summary>
	internal bool CommitMove(bool refresh)
	{
		if (this.Engine == null)
			return false;

		if (!this.Engine.TryEndEdit(ref this.Features2, this.kmlFile, this.undoStack, this.Shell))
			return false;

		this.RunEditLoop();

		if (this.MarkerSymbol != null)
			this.MarkerSymbol(this.Engine.editMode, false);

		if (this.Layer != null)
			this.Layer(Cursors.Default);

		if (this.Features != null && refresh)
			this.Features();

		return true;
	}

	/// <summary>
	/// Alpha is merged only into the fill color; for example alpha 128 with pure red gives ARGB
	/// 128,255,0,0. The line color keeps its own alpha. The entry is rebuilt with a SequenceNumber
	/// made from ContextId.
	/// </summary>
	internal void ApplyStyle(int alpha, Color lineColor, Color fillColor, float lineWidth, string name)
	{
		int index = this.Engine == null ? -1 : this.Engine.GetSingleItemIndex();

		if (index == -1)
			return;

		KMLStyle style = this.Engine.SelectedStyle;

		((KMLStyleLabel)style.Fill).Color = Color.FromArgb(alpha, fillColor);
		((KMLStyleLabel)style.Line).Color = lineColor;
		style.Line.Width = lineWidth;

		KMLGeoObject geoObject = this.Engine.SelectedGeoObject;
		geoObject.Name = name;

		this.Features2[index] = Overlay.Create(geoObject, style, new SequenceNumber(this.ContextId));

		if (this.Features != null)
			this.Features();
	}

	/// <summary>
	/// False with no session or no items; otherwise the engine decides.
	/// </summary>
	internal bool IsEditable2()
	{
		if (this.Engine == null)
			return false;

		if (this.Engine.GetItemCount() == 0)
			return false;

		return this.Engine.IsEditable();
	}

	/// <summary>
	/// A null request gives false. If LoadDocument fails, the method still returns true but skips
	/// the redraw and the shell update. Node changes go to the shell only when the document has
	/// items.
	/// </summary>
	internal bool ApplyFolderChanges(string path)
	{
		ExportRequest request = this.OpenKmlFile(path, false);

		if (request == null)
			return false;

		if (!this.LoadDocument(request.KmlDocument, request.Shapes))
			return true;

		if (this.Features != null)
			this.Features();

		if (request.KmlDocument != null && ((KMLFolder)request.KmlDocument).Items.Count > 0)
			((IAutoGRAPHShell)this.Shell).ApplyNodeChanges(request.KmlDocument.ID, ((KMLFolder)request.KmlDocument).Items, request.KmlDocument.Styles);

		return true;
	}

	/// <summary>
	/// An empty or missing kmlFile gives false. Otherwise the method writes the KML to path, writes
	/// a task header beside it, and zips both into a third file derived from path.
	/// </summary>
	internal bool ExportKml(string path)
	{
		string tempName = null;

		if (this.kmlFile == null || ((KMLFolder)this.kmlFile).Items.Count <= 0)
			return false;

		try
		{
			// Undo history is cleared before anything is written and stays cleared even if a later
			// step throws.
			this.undoStack.Clear();

			this.kmlFile.CleanupStyles();

			// 1. сохранить файл
			this.kmlFile.ToXDocument().Save(path);

			// The header file shares path's name with a different extension.
			tempName = Path.ChangeExtension(path, ResourceStringTable.GetString(17687));

			TaskHeaderItem.Serialize(tempName, new TaskHeaderItem(ResourceStringTable.GetString(17693)));

			// 3. сохранить в zip-формате Unicode
			using (ZipFile zipBox = new ZipFile(Encoding.Unicode))
			{
				// An empty directory name places both files at the archive root.
				zipBox.AddFile(path, string.Empty);
				zipBox.AddFile(tempName, string.Empty);

				zipBox.Save(Path.ChangeExtension(path, ResourceStringTable.GetString(17698)));
			}

			return true;
		}
		catch (Exception e)
		{
			// Failures are only traced; the caller just sees false.
			Trace.WriteLine(ResourceStringTable.GetString(17704) + e.Message);
		}

		return false;
	}
}
