/*
 * Hosts a tabbed editor for a list of TripSplitters entries. Each populated tab page holds a
 * TripsSelectorGrpIndOptSheetControl bound to the entry at the same index, and a trailing page
 * creates a new entry when it is selected. GetControlSettings stores the settings Guid, appends
 * the stored splitters to m_splitters and builds the control for the selected page;
 * SetControlSettings writes the list back as an array. Tab captions are edited in place by a
 * TextEdit laid over the page header, and tabs can be reordered by dragging, so tab order and list
 * order must stay aligned.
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
using AutoGRAPHShell.UI.Extenders;
using DevExpress.LookAndFeel;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraTab;
using DevExpress.XtraTab.Buttons;
using DevExpress.XtraTab.ViewInfo;

namespace AutoGRAPHShell.UI.Modules.TripsSelector {
	public partial class TripsSelectorGrpIndOptSheet : ModuleControl {

		/// <summary>
		/// The error-level Obsolete flag keeps code from compiling a call to this constructor, so
		/// instances are built with a shell and m_ag gets assigned.
		/// </summary>
		[Obsolete("Use constructor with parameters", true)]
		public TripsSelectorGrpIndOptSheet() {
			InitializeComponent();
		}

		public TripsSelectorGrpIndOptSheet(AGInterfaces.UI.IAutoGRAPHShell shell) {
			InitializeComponent();
			InitializeCaptionEditor();
			m_ag = shell;
		}

		/// <summary>
		/// Reparents the caption editor from the add page to the tab control so it can float over
		/// any page header, and matches its background to the active skin's control color. The
		/// caption is committed when the editor loses focus.
		/// </summary>
		private void InitializeCaptionEditor() {
			medit.Parent = mtabControlSplitters;
			medit.BackColor = LookAndFeelHelper.GetSystemColor(UserLookAndFeel.Default.ActiveLookAndFeel, SystemColors.Control);
			medit.LostFocus += medit_LostFocus;
		}

		protected override void Dispose(bool disposing) {
			if (disposing && m_components != null) {
				m_components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Sets up two custom header buttons (a default one and a Delete one, dispatched by kind),
		/// a single selected page and the hidden caption editor. It also subscribes the settings
		/// load and save handlers.
		/// </summary>
		private void InitializeComponent() {
			m_components = new Container();
			m_tripSplittersBindingSource = new BindingSource(m_components);
			mgridColumnName = new DevExpress.XtraGrid.Columns.GridColumn();
			mgridColumnDescription = new DevExpress.XtraGrid.Columns.GridColumn();
			m_tripsSelectorBindingSource = new BindingSource(m_components);
			((ISupportInitialize)m_tripsSelectorBindingSource).BeginInit();
			mtabControlSplitters = new XtraTabControl();
			tabPageAdd = new XtraTabPage();
			medit = new DevExpress.XtraEditors.TextEdit();
			((ISupportInitialize)m_tripSplittersBindingSource).BeginInit();
			((ISupportInitialize)mtabControlSplitters).BeginInit();
			mtabControlSplitters.SuspendLayout();
			tabPageAdd.SuspendLayout();
			((ISupportInitialize)medit.Properties).BeginInit();
			SuspendLayout();
			// 
			// gridColumn1
			// 
			mgridColumnName.Caption = global::StringDecoder.DecodeString("", 62276);
			mgridColumnName.FieldName = global::StringDecoder.DecodeString("", 63213);
			mgridColumnName.Name = global::StringDecoder.DecodeString("", 59353);
			mgridColumnName.OptionsColumn.AllowSize = false;
			mgridColumnName.Visible = true;
			mgridColumnName.VisibleIndex = 0;
			mgridColumnName.Width = 222;
			// 
			// gridColumn2
			// 
			mgridColumnDescription.Caption = global::StringDecoder.DecodeString("", 63580);
			mgridColumnDescription.FieldName = global::StringDecoder.DecodeString("", 60858);
			mgridColumnDescription.Name = global::StringDecoder.DecodeString("", 62085);
			mgridColumnDescription.OptionsColumn.AllowSize = false;
			mgridColumnDescription.OptionsColumn.FixedWidth = true;
			mgridColumnDescription.Visible = true;
			mgridColumnDescription.VisibleIndex = 1;
			mgridColumnDescription.Width = 128;
			// 
			// tabControlSplitters
			// 
			mtabControlSplitters.CustomHeaderButtons.AddRange(new DevExpress.XtraTab.Buttons.CustomHeaderButton[] {
            new CustomHeaderButton(),
            new CustomHeaderButton(ButtonPredefines.Delete)});
			mtabControlSplitters.Dock = DockStyle.Fill;
			mtabControlSplitters.Location = new Point(0, 0);
			mtabControlSplitters.Name = global::StringDecoder.DecodeString("", 63454);
			mtabControlSplitters.SelectedTabPage = tabPageAdd;
			mtabControlSplitters.Size = new System.Drawing.Size(749, 459);
			mtabControlSplitters.TabIndex = 0;
			mtabControlSplitters.TabPages.AddRange(new XtraTabPage[] {
            tabPageAdd});
			mtabControlSplitters.SelectedPageChanged += tabControlSplitters_SelectedPageChanged;
			mtabControlSplitters.CustomHeaderButtonClick += tabControlSplitters_CustomHeaderButtonClick;
			mtabControlSplitters.MouseDoubleClick += tabControlSplitters_MouseDoubleClick;
			mtabControlSplitters.MouseDown += tabControlSplitters_MouseDown;
			mtabControlSplitters.MouseMove += tabControlSplitters_MouseMove;
			mtabControlSplitters.AllowDrop = true;
			mtabControlSplitters.DragDrop += tabControlSplitters_DragDrop;
			mtabControlSplitters.DragOver += tabControlSplitters_DragOver;
			mtabControlSplitters.DragLeave += tabControlSplitters_DragLeave;
			// 
			// tabPageAdd
			// 
			tabPageAdd.Controls.Add(medit);
			tabPageAdd.Name = global::StringDecoder.DecodeString("", 58540);
			tabPageAdd.Size = new System.Drawing.Size(743, 431);
			tabPageAdd.Text = global::StringDecoder.DecodeString("", 61248);
			// 
			// medit
			// 
			medit.Location = new Point(3, 12);
			medit.Name = global::StringDecoder.DecodeString("", 58285);
			medit.Size = new System.Drawing.Size(91, 20);
			medit.TabIndex = 2;
			medit.Visible = false;
			medit.EditValueChanged += medit_EditValueChanged;
			medit.KeyDown += medit_KeyDown;
			// 
			// TripsSelectorGrpIndOptSheet
			// 
			AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			AutoScaleMode = AutoScaleMode.Font;
			Controls.Add(mtabControlSplitters);
			Name = global::StringDecoder.DecodeString("", 62096);
			Size = new System.Drawing.Size(749, 459);
			Text = global::StringDecoder.DecodeString("", 61939);
			SetControlSettings += TripsSelectorGrpIndOptSheet_SetControlSettings;
			GetControlSettings += TripsSelectorGrpIndOptSheet_GetControlSettings;
			((ISupportInitialize)m_tripsSelectorBindingSource).EndInit();
			((ISupportInitialize)m_tripSplittersBindingSource).EndInit();
			((ISupportInitialize)mtabControlSplitters).EndInit();
			mtabControlSplitters.ResumeLayout(false);
			tabPageAdd.ResumeLayout(false);
			((ISupportInitialize)medit.Properties).EndInit();
			ResumeLayout(false);
		}

		/// <summary>
		/// Copies the list in its current order, so edits, reorders and additions made in the tabs
		/// are what gets saved.
		/// </summary>
		private void TripsSelectorGrpIndOptSheet_SetControlSettings(object S, ControlSettingsEventArgs E) {
			if (!(E.SettingsObject is GrpDevIndSettings settings)) return;
			settings.splittersArray = m_splitters.ToArray();
		}

		/// <summary>
		/// The Guid is stored before the type check, so it is kept even when the settings object is
		/// another type. Stored splitters are appended to the list rather than replacing it, and
		/// then the control for entry 0 is placed on the selected page.
		/// </summary>
		private void TripsSelectorGrpIndOptSheet_GetControlSettings(object S, ControlSettingsEventArgs E) {
			var m = E.Guid;
			m_guid = m;
			if (!(E.SettingsObject is GrpDevIndSettings settings)) return;
			if (settings.splittersArray != null && settings.splittersArray.Any()) {
				m_splitters.AddRange(settings.splittersArray);
			}
			SetNewSplittersButtonState();
			InitializeTrip(mtabControlSplitters.SelectedTabPage, 0);
		}

		/// <summary>
		/// A page that already holds a control is skipped, so each page builds its control only
		/// once. Example: with two entries and three pages, selecting page 2 appends entry index 2,
		/// adds a fourth page, labels page 2 with "3 - ", and then fills page 2 with the control
		/// for that entry.
		/// </summary>
		private void tabControlSplitters_SelectedPageChanged(object sender, TabPageChangedEventArgs e) {
			if (e.Page.Controls.Count > 0) return;
			int tabIndex = GetTabPageIndex(e.Page);
			if (tabIndex == -1) return;
			bool newTripSplitters = IsLast(tabIndex);
			if (newTripSplitters) {
				AddNewSplitters(tabIndex);
				InitializeTrip(mtabControlSplitters, tabIndex);
			}
			InitializeTrip(e.Page, tabIndex);
		}

		private bool IsLast(int index) {
			return index == mtabControlSplitters.TabPages.Count - 1;
		}

		/// <summary>
		/// Numbering starts at quantity + 1 and is incremented while an entry already has the
		/// caption "NewSplittersName n", for up to 1000 tries. Example: quantity 2 with an existing
		/// "&lt;name&gt; 3" caption gives number 4.
		/// </summary>
		private void AddNewSplitters(int quantity) {
			var number = quantity + 1;
			for (var attempt = 0; attempt < 1000; attempt++) {
				if (!m_splitters.Any(e => e.caption == $"{NewSplittersName} {number}")) break;
				number++;
			}
			var uniqName = $"{NewSplittersName} {number}";
			var cap = string.Format(global::StringDecoder.DecodeString("", 59600), number);

			var splitters = m_ag.TwoLetterLang == global::StringDecoder.DecodeString("", 62729)
				? new TripSplitters(global::StringDecoder.DecodeString("", 62729), cap, null, null, null, null, new TripSharer[0])
				: new TripSplitters(m_ag.TwoLetterLang, cap, uniqName, null, null, null, new TripSharer[0]);
			m_splitters.Add(splitters);
		}

		/// <summary>
		/// Returns without building anything when the index has no entry, for example on the
		/// trailing add page.
		/// </summary>
		private void InitializeTrip(Control panel, int index) {
			if (index >= m_splitters.Count) return;
			var c = new TripsSelectorGrpIndOptSheetControl(m_ag, m_guid, m_splitters[index]) { Dock = DockStyle.Fill, Parent = panel };
			panel.Controls.Add(c);
		}

		/// <summary>
		/// Adds the new trailing page first and then labels the page at index with its 1-based
		/// number, the separator and the entry caption.
		/// </summary>
		private void InitializeTrip(XtraTabControl panel, int index) {
			panel.TabPages.Add(global::StringDecoder.DecodeString("", 61670));
			if (index >= panel.TabPages.Count) return;
			panel.TabPages[index].Text = $"{index + 1}" + separator[0] + $"{m_splitters[index].caption}";
		}

		private void tabControlSplitters_CustomHeaderButtonClick(object sender, CustomHeaderButtonEventArgs e) {
			var kind = e.Button.Kind;
			switch (kind) {
				case ButtonPredefines.Ellipsis:
					SetDefaultSplittersPlus((XtraTabControl)sender);
					break;
				case ButtonPredefines.Delete:
					RemoveSplitters((XtraTabControl)sender);
					break;
			}
		}

		/// <summary>
		/// Loads the entry's description into a FixedCaption and edits it in a dialog. The
		/// description and the tab text are replaced only when the dialog reports a change.
		/// </summary>
		private void SetDefaultSplittersPlus(XtraTabControl panel) {
			var i = GetTabPageIndex(panel.SelectedTabPage);
			if (i == -1) return;

			var entry = m_splitters[i];
			var cap = new FixedCaption(NewSplittersName);
			cap.LoadMultiCaption(entry.description);
			var caption = new ConstructorEditCaptionForm {
				RightToLeft = RightToLeft,
				multiCaption = cap
			};
			caption.TranslateForm();
			caption.ShowDialog(this);
			if (!caption.modified) return;

			entry.description = cap.CreateStore();
			panel.SelectedTabPage.Text = entry.caption;
		}

		/// <summary>
		/// Only a left-button double-click on a page header opens the caption editor. Double-clicks
		/// elsewhere on the tab strip do nothing.
		/// </summary>
		private void tabControlSplitters_MouseDoubleClick(object sender, MouseEventArgs e) {
			var button = e.Button;
			const MouseButtons minLimited = MouseButtons.Left;
			if (button != minLimited) return;
			if (e.Clicks != 2) return;
			var tabControlSplitters = (XtraTabControl)sender;
			if (tabControlSplitters.CalcHitInfo(e.Location).HitTest == XtraTabHitTest.PageHeader) {
				EditCaptionBox(tabControlSplitters.SelectedTabPage);
			}
		}

		/// <summary>
		/// Split with a count of 2 removes only the number prefix, so "2 - A - B" is edited as "A -
		/// B". Text without the separator is edited whole.
		/// </summary>
		private void EditCaptionBox(XtraTabPage p) {
			medit.Visible = true;

			var e = medit;
			e.Bounds = GetTabHeaderRect(p);

			var caption = p.Text.Split(separator, 2, StringSplitOptions.None);
			medit.Text = caption.Length > 1 ? caption[1] : p.Text;
			medit.Select();
			medit.SelectAll();
		}

		/// <summary>
		/// Reads the header bounds through the page's non-public ViewInfo property and insets them
		/// by 2 px on the left, top and right. Example: a header at (10,0,80,20) gives
		/// (12,2,76,18).
		/// </summary>
		private static Rectangle GetTabHeaderRect(XtraTabPage page) {
			var vi = page.GetType().GetProperty("ViewInfo", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
				.GetValue(page, null) as BaseTabPageViewInfo;
			var b = vi.Bounds;
			return new Rectangle(b.X + 2, b.Y + 2, b.Width - 4, b.Height - 2);
		}

		private void medit_EditValueChanged(object sender, EventArgs e) {

		}

		private void medit_LostFocus(object sender, EventArgs e) {
			SetNewSplittersCaption();
		}

		/// <summary>
		/// Writes the editor text to the entry's caption and rebuilds the "n - caption" tab text.
		/// </summary>
		private void SetNewSplittersCaption() {
			var p = mtabControlSplitters.SelectedTabPage;
			var index = GetTabPageIndex(p);
			if (index == -1) return;
			if (index >= m_splitters.Count) return;

			m_splitters[index].caption = medit.Text;
			p.Text = $"{index + 1}" + separator[0] + $"{m_splitters[index].caption}";
			medit.Visible = false;
		}

		/// <summary>
		/// Records a drag-threshold box around the press point and remembers the page under the
		/// cursor and its index.
		/// </summary>
		private void tabControlSplitters_MouseDown(object sender, MouseEventArgs e) {
			int x = e.X;
			int y = e.Y;
			SetDragBox(x, y);
			var hi = mtabControlSplitters.CalcHitInfo(new Point(e.X, e.Y));
			if (hi.Page != null) {
				m_hitTab = hi.Page;
				m_index = GetTabPageIndex(m_hitTab);
			}
		}

		/// <summary>
		/// Centers the system drag size on the point. Example: a 4x4 drag size at (100,50) gives
		/// (98,48,4,4).
		/// </summary>
		private void SetDragBox(int x, int y) {
			var dragSize = SystemInformation.DragSize;
			m_dragBoxFromMouseDown = new Rectangle(new Point(x - dragSize.Width / 2, y - dragSize.Height / 2), dragSize);
		}

		/// <summary>
		/// A drag starts only while the left button is held and the pointer leaves the threshold
		/// box. DoDragDrop blocks until the drop or cancel, and the box is then re-centered on the
		/// last pointer position.
		/// </summary>
		private void tabControlSplitters_MouseMove(object sender, MouseEventArgs e) {
			MouseButtons button = e.Button;
			const MouseButtons minLimited = MouseButtons.Left;
			if (button != minLimited) return;
			if (m_dragBoxFromMouseDown.Equals(Rectangle.Empty)) return;
			if (m_dragBoxFromMouseDown.Contains(e.X, e.Y)) return;

			m_dragStarted = true;
			DoDragDrop(mtabControlSplitters.SelectedTabPage, DragDropEffects.Move);

			if (!m_dragBoxFromMouseDown.Equals(Rectangle.Empty)) {
				SetDragBox(e.X, e.Y);
			}
		}

		/// <summary>
		/// Refuses the drag when the pointer is not over a page, no drag has started here, the
		/// payload is not a tab page, or the target is the last (add) page, which keeps the add
		/// page last. Over a different page, SetTripIndex moves the dragged tab while it hovers,
		/// using the hit X position.
		/// </summary>
		private void tabControlSplitters_DragOver(object sender, DragEventArgs e) {
			var hi = mtabControlSplitters.CalcHitInfo(PointToClient(new Point(e.X, e.Y)));
			var allow = hi.Page != null && m_dragStarted;
			if (!allow) {
				e.Effect = DragDropEffects.None;
				return;
			}
			var pg = hi.Page;
			if (!e.Data.GetDataPresent(typeof(XtraTabPage)) || GetTabPageIndex(pg) == mtabControlSplitters.TabPages.Count - 1) {
				e.Effect = DragDropEffects.None;
				return;
			}
			e.Effect = DragDropEffects.Move;
			var draggedTab = (XtraTabPage)e.Data.GetData(typeof(XtraTabPage));
			var draggedTabIndex = GetTabPageIndex(draggedTab);
			var targetTabIndex = GetTabPageIndex(pg);
			if (draggedTabIndex == targetTabIndex) return;
			if (e.AllowedEffect == DragDropEffects.Move) {
				var point = hi.HitPoint;
				SetTripIndex(targetTabIndex, draggedTabIndex, point.X);
			}
		}

		/// <summary>
		/// Enter moves focus away, which fires LostFocus and commits the caption. Escape first
		/// restores the stored caption, so that commit writes back the unchanged value.
		/// </summary>
		private void medit_KeyDown(object sender, KeyEventArgs e) {
			var key = e.KeyCode;
			if (key == Keys.Enter) {
				medit.Parent.Focus();
				return;
			}

			key = e.KeyCode;
			if (key == Keys.Escape) {
				XtraTabPage p = mtabControlSplitters.SelectedTabPage;
				var index = GetTabPageIndex(p);
				if (index == -1) return;
				if (index >= m_splitters.Count) return;
				medit.Text = m_splitters[index].caption;
				medit.Parent.Focus();
			}
		}

		#region private members

		/// <summary>
		/// Stored as an array because the Split overload with a count takes string[]. Element 0
		/// also builds the captions, so splitting and joining use the same text.
		/// </summary>
		private readonly string[] separator = { $" - " };

		private readonly AGInterfaces.UI.IAutoGRAPHShell m_ag;
		private Guid m_guid;
		private const int minLimited = -1;
		/// <summary>
		/// Entry i backs tab page i. The trailing add page has no entry.
		/// </summary>
		private readonly List<TripSplitters> m_splitters = new List<TripSplitters>();
		private XtraTabPage m_hitTab;
		private int m_index;
		private Rectangle m_dragBoxFromMouseDown;
		private bool m_dragStarted;
		private IContainer m_components;
		private BindingSource m_tripSplittersBindingSource;
		private DevExpress.XtraGrid.Columns.GridColumn mgridColumnName;
		private DevExpress.XtraGrid.Columns.GridColumn mgridColumnDescription;
		private BindingSource m_tripsSelectorBindingSource;
		private XtraTabControl mtabControlSplitters;
		private XtraTabPage tabPageAdd;
		private DevExpress.XtraEditors.TextEdit medit;
		#endregion

		#region translate members

		/// <summary>
		/// Forms the base of generated entry names and of the default FixedCaption in the caption
		/// dialog.
		/// </summary>
		[Translatable]
		public string NewSplittersName = global::StringDecoder.DecodeString("", 62354);

		[Translatable]
		public string RemovalQuestion = global::StringDecoder.DecodeString("", 60909);

		[Translatable]
		public string Removal = global::StringDecoder.DecodeString("", 57575);

		#endregion
	}
}
