/*
 * Edits a list of TripSplitters groups as a tab strip in which each group has one tab page, headed
 * "N. <tab> - caption", and a final "+" page adds a new group when it is selected. The list is
 * filled from GrpDevIndSettings when settings are read and written back as an array when they are
 * saved. Pages stay one more than groups, which is what lets a tab index double as a list index.
 * Each page's TripsSelectorGrpIndOptSheetControl is built the first time the page is shown. Header
 * buttons rename or remove a group, a double-click opens an inline rename box, and tabs can be
 * reordered by dragging.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using AGInterfaces;
using AGInterfaces.UI;
using AutoGRAPHShell.Modules.TripsSelector;
using AutoGRAPHShell.UI.Controls;
using AutoGRAPHShell.UI.Extenders;
using DevExpress.LookAndFeel;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraTab;
using DevExpress.XtraTab.Buttons;
using DevExpress.XtraTab.ViewInfo;

namespace AutoGRAPHShell.UI.Modules.TripsSelector
{
	public partial class TripsSelectorGrpIndOptSheet : ModuleControl
	{
		private readonly AGInterfaces.UI.IAutoGRAPHShell shell;
		/// <summary>
		/// Settings id taken from GetControlSettings and handed to every page control built
		/// afterwards.
		/// </summary>
		private Guid guid;

		/// <summary>
		/// Tab character placed in each header; splitting on it with a count of 2 recovers the text
		/// after the number prefix.
		/// </summary>
		private readonly string[] capSeparator = {"\t"};

		/// <summary>
		/// Sentinel that tab-index lookups are checked against before splittersList is indexed.
		/// </summary>
		private const int UndefinedIndex = -1;

		/// <summary>
		/// Groups in tab order: entry i backs tab page i, and the last ("+") page has no entry.
		/// </summary>
		private readonly List<TripSplitters> splittersList = new List<TripSplitters>();

		[Translatable] public string NewSplittersName = "New";
		[Translatable] public string RemovalQuestion = "Confirm deletion of the {0} group?";
		[Translatable] public string Removal = "Deletion of a group";

		private IContainer components;
		private BindingSource bindingSource1;
		private GridColumn gridColumn1;
		private GridColumn gridColumn2;
		private BindingSource bindingSource2;
		private XtraTabControl tabControl;
		private XtraTabPage xtraTabPage1;
		private TextEdit tbRenamer;

		#region Constructor, destructor

		/// <summary>
		/// Marked obsolete with error=true, so code calling it does not compile; only the other
		/// constructor supplies the shell that page controls need.
		/// </summary>
		[Obsolete("Use constructor with parameters", true)]
		public TripsSelectorGrpIndOptSheet() { InitializeComponent(); }

		public TripsSelectorGrpIndOptSheet(AGInterfaces.UI.IAutoGRAPHShell shell)
		{
			InitializeComponent();

			// Runs after InitializeComponent so tbRenamer exists; moving it off xtraTabPage1
			// leaves that page empty, which TabPageShowed relies on to treat it as not yet built.
			SetupRenamer();

			this.shell = shell;
		}

		private void SetupRenamer()
		{
			tbRenamer.Parent = tabControl;
			// Matches the renamer background to the active skin's Control colour.
			tbRenamer.BackColor = LookAndFeelHelper.GetSystemColor(UserLookAndFeel.Default.ActiveLookAndFeel, SystemColors.Control);
			// Losing focus is the commit point for inline renaming; Enter and Escape both reach it
			// by moving focus away.
			tbRenamer.LostFocus += tbRenamer_LostFocus;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();

			base.Dispose(disposing);
		}

		#endregion

		#region ControlSettings

		private void TripsSelectorGrpIndOptSheet_SetControlSettings(object sender, ControlSettingsEventArgs eventArgs)
		{
			// The pattern match skips unrelated settings objects; an empty list is saved as an
			// empty array.
			if (eventArgs.SettingsObject is GrpDevIndSettings settings)
				settings.splittersArray = splittersList.ToArray();
		}

		private void TripsSelectorGrpIndOptSheet_GetControlSettings(object sender, ControlSettingsEventArgs eventArgs)
		{
			// The guid is stored before the type check, so it is kept even when the settings
			// object is of another type.
			guid = eventArgs.Guid;
			if (!(eventArgs.SettingsObject is GrpDevIndSettings settings))
				return;

			// Appends to the list; a null or empty array leaves only the "+" page.
			if (settings.splittersArray != null
			    && settings.splittersArray.Any())
				splittersList.AddRange(settings.splittersArray);

			CreateAllPages();

			// Builds the selected page's content directly as index 0; with no groups, index 0 is
			// past the list and nothing is built.
			TabPageShowed(tabControl.SelectedTabPage, 0);
		}

		#endregion

		#region Events handlers

		#region Pages Events handlers

		private void CreateAllPages()
		{
			// Each CreateTab call appends a "+" page and relabels page i, so the previous "+" page
			// becomes group i's page: with two groups the pages go from "+" to "1", "+" to "1",
			// "2", "+".
			for (var i = 0; i < splittersList.Count; i++)
			{
				CreateTab(tabControl, i);
			}
		}

		/// <summary>
		/// Runs on every page change but builds content once, because a page that already has
		/// controls is skipped. Selecting the "+" page first appends a new group and a fresh "+"
		/// page, turning the selected page into that group's page before its content is built.
		/// </summary>
		private void TabPageShowed(object sender, TabPageChangedEventArgs e)
		{
			if (e.Page.Controls.Count > 0)
				return;

			var index = GetIndexOfTab(e.Page);

			if (index == UndefinedIndex)
				return;

			if (IsPageAddButton(index))
			{
				AddNewPage(index);
				CreateTab(tabControl, index);
			}

			TabPageShowed(e.Page, index);
		}

		private bool IsPageAddButton(int index) => index == tabControl.TabPages.Count - 1;

		private void AddNewPage(int index)
		{
			var number = index + 1;
			var GrpIndCaption = string.Format($"{NewSplittersName} {{0}}", index + 1);

			#region Translatable template for XtraTabPage caption

			// Starts at index+1 and counts up until no caption equals "New n", giving up after
			// 1000 tries; e.g. index 2 with "New 3" and "New 4" taken gives "New 5".
			var counter = 0;

			while (counter < 1000)
			{
				if (!splittersList.Any(f => f.caption == string.Format("{0} {1}", NewSplittersName, number)))
					break;
				number++;
				counter++;
			}

			var GrpIndFullCaption = string.Format("{0} {1}", NewSplittersName, number);

			GrpIndCaption = string.Format($"{NewSplittersName} {{0}}", number);

			// For Russian the third constructor argument is null; other languages also pass the
			// "New n" text there.
			var newTrip = shell.TwoLetterLang == "ru"
				? new TripSplitters("ru", GrpIndCaption, null, null, null, null, new TripSharer[0])
				: new TripSplitters(shell.TwoLetterLang, GrpIndCaption, GrpIndFullCaption, null, null, null, new TripSharer[0]);

			#endregion

			splittersList.Add(newTrip);
		}


		private void TabPageShowed(Control page, int index)
		{
			// Indexes past the list, such as the "+" page, are ignored.
			if (index >= splittersList.Count)
				return;

			var newPage = new TripsSelectorGrpIndOptSheetControl(shell, guid, splittersList[index])
			{
				Dock = DockStyle.Fill, Parent = page
			};

			// ReSharper disable once PossibleNullReferenceException
			page.Controls.Add(newPage);
		}

		#endregion

		#region TabControl Events handlers

		private void CreateTab(XtraTabControl tabControl, int index)
		{
			// A "+" page is appended first; then the page at index gets its header, e.g. index 0
			// with caption "A" gives "1. ", the tab, then " - A".
			tabControl.TabPages.Add("+");

			if (index >= tabControl.TabPages.Count)
				return;

			// Doubled braces in the interpolated string leave a plain composite format that
			// string.Format fills.
			tabControl.TabPages[index].Text = string.Format($"{{0}}. {{1}} - {{2}}", index + 1, capSeparator[0], splittersList[index].caption);
		}

		private void tabControl_CustomHeaderButtonClick(object sender, CustomHeaderButtonEventArgs e)
		{
			// Close opens the caption editor and Right removes the selected group.
			switch (e.Button.Kind)
			{
				case ButtonPredefines.Close:
					RenamePage((XtraTabControl) sender);
					break;
				case ButtonPredefines.Right:
					RemoveTab((XtraTabControl) sender);
					break;
			}
		}

		private void RemoveTab(XtraTabControl tabControl)
		{
			if (tabControl.TabPages.Count <= 2) // don't remove last tab. Remove range from 3rd tab except last "add" tab
				return;

			if (splittersList.Count == 1)
				return;

			var selectedPage = tabControl.SelectedTabPage;

			var currentIndex = GetIndexOfTab(selectedPage);

			if (currentIndex == UndefinedIndex)
				return;

			var confirmationText = string.Format("{0} {1}", RemovalQuestion, splittersList[currentIndex].caption);

			var messageResult = XtraMessageBox.Show(this, confirmationText, Removal, MessageBoxButtons.YesNo);

			if (messageResult != DialogResult.Yes)
				return;

			// The list entry goes first so the relabel loop reads the shifted captions; the "+"
			// page, past the list end, is skipped.
			splittersList.RemoveAt(currentIndex);

			selectedPage.TabControl.TabPages.Remove(selectedPage);

			for (var i = 0; i < this.tabControl.TabPages.Count; i++)
			{
				if (i >= splittersList.Count)
					continue;

				this.tabControl.TabPages[i].Text = string.Format($"{{0}}. {{1}} - {{2}}", i + 1, capSeparator[0], splittersList[i].caption);
			}
		}

		private void RenamePage(XtraTabControl tabControl)
		{
			var selectedTabPage = tabControl.SelectedTabPage;

			var index = GetIndexOfTab(selectedTabPage);

			if (index == UndefinedIndex)
				return;
			var theTrip = splittersList[index];

			// The description is edited in a modal dialog with NewSplittersName as the default,
			// and nothing changes unless the dialog reports a modification.
			var grpName = new StaticCaption(NewSplittersName);
			grpName.LoadMultiCaption(theTrip.description);

			var descriptionConstructorForm = new ConstructorEditCaptionForm
			                                 {
				                                 RightToLeft = RightToLeft,
				                                 multiCaption = grpName
			                                 };
			descriptionConstructorForm.TranslateForm();

			descriptionConstructorForm.ShowDialog(this);

			if (!descriptionConstructorForm.modified)
				return;

			theTrip.description = grpName.CreateStore();

			#region Set multicaption

			// ReSharper disable once PossibleNullReferenceException
			tabControl.SelectedTabPage.Text = theTrip.caption;

			#endregion
		}

		#region Start tab dragging

		/// <summary>
		/// Only a left double-click on a page header starts inline renaming.
		/// </summary>
		private void tabControl_MouseDoubleClick(object sender, MouseEventArgs e)
		{
			if (e.Button != MouseButtons.Left)
				return;

			if (e.Clicks != 2)
				return;

			var tabCtrl = (XtraTabControl)sender;

			if (tabCtrl.CalcHitInfo(e.Location).HitTest != XtraTabHitTest.PageHeader)
				return;

			RenameCurrentTrip(tabCtrl.SelectedTabPage);
		}

		private void RenameCurrentTrip(XtraTabPage page)
		{
			tbRenamer.Visible = true;

			var rect = CalcHitBounds(page);
			tbRenamer.Bounds = rect;

			var data =
				page.Text.Split(capSeparator, 2, StringSplitOptions.None);

			// Shows the text after the tab separator, so the number prefix is not edited; a header
			// without it, such as "+", is shown whole.
			tbRenamer.Text = data.Length > 1 ? data[1] : page.Text;

			tbRenamer.Select();
			tbRenamer.SelectAll();
		}

		private static Rectangle CalcHitBounds(XtraTabPage page)
		{
			// Header bounds come from a non-public ViewInfo property read through reflection;
			// GetProperty returns null if no such property exists, and the next line would then
			// throw.
			var property = page.GetType().GetProperty("ViewInfo", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
			var viewInfo = (BaseTabPageViewInfo) property.GetValue(page, null);
			var rect = viewInfo.Bounds;

			// Insets 2 px on left, top and right; e.g. bounds (10,5,80,20) become (12,7,76,18).
			return new Rectangle(rect.X + 2, rect.Y + 2, rect.Width - 4, rect.Height - 2);
		}

		private void tbRenamer_LostFocus(object sender, EventArgs eventArgs)
		{
			ApplyRenaming();
		}

		private void tbRenamer_EditValueChanged(object sender, EventArgs e)
		{
		}

		private void tabControl_MouseDown(object sender, MouseEventArgs e)
		{
			// The drag board is set on every press, even outside a page; a drag starts only once
			// the mouse leaves it.
			SetDragBoard(e.X, e.Y);

			var ht = tabControl.CalcHitInfo(new Point(e.X, e.Y));

			if (ht.Page == null)
				return;

			// The pressed page and its start index let DragLeave put the page back.
			draggingPage = ht.Page;
			draggedPageInitialPosition = GetIndexOfTab(draggingPage);
		}

		private void tabControl_MouseMove(object sender, MouseEventArgs e)
		{
			if (e.Button != MouseButtons.Left)
				return;

			// An empty board means no press since the last DragLeave; moves inside the board count
			// as jitter.
			if (dragBoardRectangle.Equals(Rectangle.Empty)
			    || dragBoardRectangle.Contains(e.X, e.Y))
				return;

			dragging = true;

			// DoDragDrop blocks until the drag ends, driving DragOver and DragLeave meanwhile;
			// afterwards the board is re-centred only if DragLeave has not cleared it.
			DoDragDrop(tabControl.SelectedTabPage, DragDropEffects.Move);

			if (!dragBoardRectangle.Equals(Rectangle.Empty))
				SetDragBoard(e.X, e.Y);
		}

		#endregion

		#region Finish tab dragging

		private void tabControl_DragOver(object sender, DragEventArgs e)
		{
			// Drag coordinates are screen-based and are converted to client coordinates before hit
			// testing.
			var hitInfo = tabControl.CalcHitInfo(PointToClient(new Point(e.X, e.Y)));

			if (hitInfo.Page != null
			    && dragging)
			{
				var recipientPage = hitInfo.Page;

				// The last page is the "+" page and is refused as a target.
				if (!e.Data.GetDataPresent(typeof(XtraTabPage))
				    || GetIndexOfTab(recipientPage) == tabControl.TabPages.Count - 1)
				{
					e.Effect = DragDropEffects.None;
					return;
				}

				e.Effect = DragDropEffects.Move;

				var senderPage = (XtraTabPage) e.Data.GetData(typeof(XtraTabPage));

				var sendersPosition = GetIndexOfTab(senderPage);
				var recipientPosition = GetIndexOfTab(recipientPage);

				if (sendersPosition == recipientPosition)
					return;

				if (e.AllowedEffect != DragDropEffects.Move)
					return;

				var tabHitInfoPageHitPointX = hitInfo.HitPoint.X;

				MoveTab(recipientPosition, sendersPosition, tabHitInfoPageHitPointX);
			}
			else
				e.Effect = DragDropEffects.None;
		}

		private void MoveTab(int recipientPosition, int sendersPosition, int tabHitInfoPageHitPointX)
		{
			// Pages swap only once the cursor is far enough into the target that the moved page
			// would land under it, so tabs of unequal width do not flip back and forth. E.g.
			// moving left from [100,140) onto a target at [20,100) gives a threshold of 140-80=60,
			// so the swap happens at x<=60, where the sender will occupy [20,60).
			var tabControlViewInfo = ((IXtraTab) tabControl).ViewInfo;

			var sendersBounds = tabControlViewInfo.HeaderInfo.AllPages[sendersPosition].Bounds;
			var recipientBounds = tabControlViewInfo.HeaderInfo.AllPages[recipientPosition].Bounds;

			if (sendersPosition >= recipientPosition)
			{
				if (tabHitInfoPageHitPointX > sendersBounds.Right - recipientBounds.Width)
					return;
			}
			else if (tabHitInfoPageHitPointX < sendersBounds.Left + recipientBounds.Width)
				return;

			var senderPage = tabControl.TabPages[sendersPosition];
			var recipientPage = tabControl.TabPages[recipientPosition];

			// swap pages
			tabControl.TabPages.Move(sendersPosition, recipientPage);
			tabControl.TabPages.Move(recipientPosition, senderPage);

			// Only the number before the separator is rewritten; the rest of each header is kept.
			if (recipientPage != null)
			{
				var data = recipientPage.Text.Split(capSeparator, 2, StringSplitOptions.None);
				if (data.Length > 1)
					recipientPage.Text = string.Format($"{{0}}. {{1}} - {{2}}", sendersPosition + 1, capSeparator[0], data[1]);
			}

			if (senderPage != null)
			{
				var data = senderPage.Text.Split(capSeparator, 2, StringSplitOptions.None);
				if (data.Length > 1)
					senderPage.Text = string.Format($"{{0}}. {{1}} - {{2}}", recipientPosition + 1, capSeparator[0], data[1]);
			}

			tabControl.SelectedTabPage = senderPage;
		}

		private void tabControl_DragLeave(object sender, EventArgs e)
		{
			// The drag handlers reorder tab pages but not splittersList, so the dragged page goes
			// back to its start index and every group header is rebuilt from the list.
			var indexOfTab = GetIndexOfTab(draggingPage);

			// when position occupied
			if (indexOfTab < draggedPageInitialPosition)
				tabControl.TabPages.Move(draggedPageInitialPosition + 1, draggingPage);
			else if (indexOfTab != draggedPageInitialPosition)
				tabControl.TabPages.Move(draggedPageInitialPosition, draggingPage);

			// Clearing the board also stops MouseMove from re-centring it after DoDragDrop
			// returns.
			dragging = false;
			dragBoardRectangle = Rectangle.Empty;

			for (var i = 0; i < tabControl.TabPages.Count; i++)
			{
				// reload texts for all pages but the last one
				// last one "plus" button
				if (i >= splittersList.Count)
					continue;

				tabControl.TabPages[i].Text = string.Format($"{{0}}. {{1}} - {{2}}", i + 1, capSeparator[0], splittersList[i].caption);
			}
		}

		#endregion

		#region Renamer rdit box logic

		private void tbRenamer_KeyDown(object sender, KeyEventArgs e)
		{
			// escape button - restore caption and focus on selected page
			if (e.KeyCode == Keys.Escape)
			{
				var currentPage = tabControl.SelectedTabPage;
				var index = GetIndexOfTab(currentPage);

				// index overflow - serious error
				if (index == UndefinedIndex
				    || index >= splittersList.Count)
					return;

				// Escape restores the stored caption; moving focus to the parent fires LostFocus,
				// so ApplyRenaming runs for Escape and Enter alike.
				tbRenamer.Text = splittersList[index].caption;
				tbRenamer.Parent.Focus();
			}
			// return (enter) button - apply changes
			else if (e.KeyCode == Keys.Return)
			{
				tbRenamer.Parent.Focus();
			}
		}

		#endregion

		#endregion

		#endregion

		#region Dragging logic

		private int draggedPageInitialPosition;
		private Rectangle dragBoardRectangle = Rectangle.Empty;
		private bool dragging;
		private XtraTabPage draggingPage;

		/// <summary>
		/// Centres a rectangle of the system drag size on the press point; e.g. a 4x4 drag size at
		/// (50,20) gives (48,18,4,4).
		/// </summary>
		private void SetDragBoard(int x, int y)
		{
			var dragSize = SystemInformation.DragSize;

			dragBoardRectangle =
				new Rectangle(new Point(x - dragSize.Width / 2, y - dragSize.Height / 2), dragSize);
		}

		#endregion

		#region Component Designer generated code

		/// <summary>
		/// The tab control starts with one "+" page, xtraTabPage1, which becomes group 1's page
		/// once CreateTab runs; the tab events and both control-settings events are wired here.
		/// </summary>
		private void InitializeComponent()
		{
			components = new Container();
			bindingSource1 = new BindingSource(components);
			gridColumn1 = new GridColumn();
			gridColumn2 = new GridColumn();
			bindingSource2 = new BindingSource(components);
			tabControl = new XtraTabControl();
			xtraTabPage1 = new XtraTabPage();
			tbRenamer = new TextEdit();
			((ISupportInitialize) bs).BeginInit();
			((ISupportInitialize) bindingSource1).BeginInit();
			((ISupportInitialize) bindingSource2).BeginInit();
			((ISupportInitialize) tabControl).BeginInit();
			tabControl.SuspendLayout();
			xtraTabPage1.SuspendLayout();
			((ISupportInitialize) tbRenamer.Properties).BeginInit();
			SuspendLayout();
			// 
			// gridColumn1
			// 
			gridColumn1.Caption = "Column 1";
			gridColumn1.FieldName = "Field1";
			gridColumn1.Name = "gridColumn1";
			gridColumn1.OptionsColumn.AllowSize = false;
			gridColumn1.Visible = true;
			gridColumn1.VisibleIndex = 0;
			gridColumn1.Width = 222;
			// 
			// gridColumn2
			// 
			gridColumn2.Caption = "Column 2";
			gridColumn2.FieldName = "Field2";
			gridColumn2.Name = "gridColumn2";
			gridColumn2.OptionsColumn.AllowSize = false;
			gridColumn2.OptionsColumn.FixedWidth = true;
			gridColumn2.Visible = true;
			gridColumn2.VisibleIndex = 1;
			gridColumn2.Width = 128;
			// 
			// tabControl
			// 
			tabControl.AllowDrop = true;
			tabControl.CustomHeaderButtons.AddRange(new CustomHeaderButton[]
			{
				new CustomHeaderButton(),
				new CustomHeaderButton(ButtonPredefines.Right)
			});
			tabControl.Dock = DockStyle.Fill;
			tabControl.Location = new Point(0, 0);
			tabControl.Name = "tabControl";
			tabControl.SelectedTabPage = xtraTabPage1;
			tabControl.Size = new Size(749, 459);
			tabControl.TabIndex = 0;
			tabControl.TabPages.AddRange(new XtraTabPage[] {xtraTabPage1});
			tabControl.SelectedPageChanged += TabPageShowed;
			tabControl.CustomHeaderButtonClick += tabControl_CustomHeaderButtonClick;
			tabControl.DragDrop += tabControl_DragDrop;
			tabControl.DragOver += tabControl_DragOver;
			tabControl.DragLeave += tabControl_DragLeave;
			tabControl.MouseDoubleClick += tabControl_MouseDoubleClick;
			tabControl.MouseDown += tabControl_MouseDown;
			tabControl.MouseMove += tabControl_MouseMove;
			// 
			// xtraTabPage1
			// 
			xtraTabPage1.Controls.Add(tbRenamer);
			xtraTabPage1.Name = "xtraTabPage1";
			xtraTabPage1.Size = new Size(743, 431);
			xtraTabPage1.Text = "+";
			// 
			// tbRenamer
			// 
			tbRenamer.Location = new Point(3, 12);
			tbRenamer.Name = "tbRenamer";
			tbRenamer.Size = new Size(91, 20);
			tbRenamer.TabIndex = 2;
			tbRenamer.Visible = false;
			tbRenamer.EditValueChanged += tbRenamer_EditValueChanged;
			tbRenamer.KeyDown += tbRenamer_KeyDown;
			// 
			// TripsSelectorGrpIndOptSheet
			// 
			AutoScaleDimensions = new SizeF(6F, 13F);
			AutoScaleMode = AutoScaleMode.Font;
			Controls.Add(tabControl);
			Name = "TripsSelectorGrpIndOptSheet";
			Size = new Size(749, 459);
			Text = "TripsSelectorGrpIndOptSheet";
			SetControlSettings += TripsSelectorGrpIndOptSheet_SetControlSettings;
			GetControlSettings += TripsSelectorGrpIndOptSheet_GetControlSettings;
			((ISupportInitialize) bs).EndInit();
			((ISupportInitialize) bindingSource1).EndInit();
			((ISupportInitialize) bindingSource2).EndInit();
			((ISupportInitialize) tabControl).EndInit();
			tabControl.ResumeLayout(false);
			xtraTabPage1.ResumeLayout(false);
			((ISupportInitialize) tbRenamer.Properties).EndInit();
			ResumeLayout(false);
		}

		#endregion
	}
}
