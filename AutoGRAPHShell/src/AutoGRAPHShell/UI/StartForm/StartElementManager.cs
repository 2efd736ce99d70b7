/*
 * Hosts a chain of start elements in one panel and lets the user step forward, back or home
 * through them, with a button strip on top. Open unloads the current element, pushes it onto the
 * history stack and loads the new one inside a layout update, usually under a fade transition;
 * elements request the next step through their GoToNextElement event. GoBack and GoHome run a
 * slide transition, and GoHome disposes every stacked element but the first before going back.
 * UpdateNavigationState recomputes button, separator and header visibility from the history depth
 * and the current element's navigation buttons after each change.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using AutoGRAPHShell.UI.Properties;
using DevExpress.Utils.Animation;
using System.ComponentModel;
using System.Drawing;
using AutoGRAPHShell.Extenders;
using System.Linq;
using AutoGRAPHShell.UI.Extenders;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout;

namespace AutoGRAPHShell.UI.StartForm
{
	public partial class StartElementManager : UserControl
	{
		private readonly Padding buttonPadding = new Padding(3, 0, 3, 0);

		private readonly Padding buttonMargin = new Padding(3, 3, 3, 1);

		/// <summary>
		/// Snapshot of the strip's fixed children (home, back and their separators) taken in the
		/// constructor, so ClearNavigationButtons can tell them from per-element buttons.
		/// </summary>
		private readonly Control[] staticPanelControls;

		private readonly SimpleButton homeButton;

		private readonly SimpleButton backButton;

		/// <summary>
		/// Elements left behind by Open, kept undisposed so a back step can return to them; the
		/// bottom entry is the one GoHome keeps.
		/// </summary>
		private readonly Stack<StartElementBase> history = new Stack<StartElementBase>();

		private StartElementBase currentElement;

		private ManagerNavigationButton[] navigationButtons;

		private bool canClose = true;

		private IContainer components;

		private PanelControl elementPanel;

		private LayoutControl layoutControl;

		private LayoutControlGroup layoutRoot;

		private LayoutControlItem elementPanelItem;

		private TransitionManager slideTransitionManager;

		private TransitionManager fadeTransitionManager;

		private SeparatorControl headerSeparator;

		private LayoutControlItem headerSeparatorItem;

		private FlowLayoutPanel buttonsPanel;

		private SimpleButton btnHome;

		private SimpleButton btnBack;

		private SeparatorControl homeBackSeparator;

		private LayoutControlItem buttonsPanelItem;

		private SeparatorControl buttonsSeparator;

		/// <summary>
		/// The setter raises CanCloseChanged only when the value actually changes.
		/// </summary>
		public bool CanClose
		{
			get
			{
				return canClose;
			}
			protected set
			{
				if (canClose != value)
				{
					canClose = value;
					OnCanCloseChanged();
				}
			}
		}

		private bool CanGoBack
		{
			get
			{
				StartElementBase startElementBase = currentElement;
				if (startElementBase == null)
				{
					return false;
				}
				return startElementBase.CanGoBack;
			}
		}

		public event EventHandler CanCloseChanged;

		public StartElementManager()
		{
			InitializeComponent();
			staticPanelControls = GetPanelControls().ToArray();
			homeButton = btnHome;
			backButton = btnBack;
			homeButton.Padding = buttonPadding;
			homeButton.Margin = buttonMargin;
			backButton.Padding = buttonPadding;
			backButton.Margin = buttonMargin;
			homeBackSeparator.Margin = buttonMargin;
			buttonsSeparator.Margin = buttonMargin;
			// Buttons are pinned to the strip height less the vertical margin, so they keep one
			// fixed height.
			Size minimumSize = new Size(0, GetButtonHeight());
			homeButton.MinimumSize = minimumSize;
			homeButton.MaximumSize = minimumSize;
			backButton.MinimumSize = minimumSize;
			backButton.MaximumSize = minimumSize;
			homeBackSeparator.MinimumSize = minimumSize;
			buttonsSeparator.MinimumSize = minimumSize;
			ApplyFlatStyle(homeButton);
			ApplyFlatStyle(backButton);
			homeButton.Click += homeButton_Click;
			backButton.Click += backButton_Click;
		}

		private void StartElementManager_Load(object e, EventArgs f)
		{
		}

		private int GetButtonHeight()
		{
			// With the designer strip height of 36 and a vertical margin of 3 + 1, this gives 32.
			return buttonsPanel.ClientSize.Height - buttonMargin.Vertical;
		}

		private void UpdateNavigationState()
		{
			ManagerNavigationButton[] array = NavigationButtons;
			// Counts only non-null navigation buttons, so an array of nulls hides the strip just
			// as a null array does.
			bool flag = array != null && array.WhereNotNull().Any();
			homeButton.Enabled = CanGoBack;
			backButton.Visible = HasHistory();
			backButton.Enabled = CanGoBack;
			homeButton.Visible = CanGoHome();
			// Example: with one stacked element, back shows but home and this separator stay
			// hidden; with two or more, all three show.
			homeBackSeparator.Visible = HasHistory() && CanGoHome();
			buttonsSeparator.Visible = (HasHistory() || CanGoHome()) && flag;
			bool num = HasHistory() || CanGoHome() || flag;
			// The strip and the header separator collapse together when there is neither history
			// nor any element button.
			buttonsPanelItem.Visibility = ((!num) ? DevExpress.XtraLayout.Utils.LayoutVisibility.Never : DevExpress.XtraLayout.Utils.LayoutVisibility.Always);
			headerSeparatorItem.Visibility = buttonsPanelItem.Visibility;
		}

		private bool CanGoHome()
		{
			// Home needs at least two stacked elements; with one, it would do the same as back.
			return history.Count > 1;
		}

		private bool HasHistory()
		{
			return history.Any();
		}

		private IEnumerable<Control> GetPanelControls()
		{
			return buttonsPanel.Controls.OfType<Control>();
		}

		public void Open(StartElementBase element, bool useTransition = true)
		{
			Action action = delegate
			{
				// The current element is unloaded without disposing it because it goes onto the
				// stack for a later back step.
				RunInLayoutUpdate(new Action(delegate
				{
					if (currentElement != null)
					{
						UnloadCurrentElement(false);
						history.Push(currentElement);
					}
					LoadElement(element);
					UpdateNavigationState();
				}));
			};
			// Translation runs before the swap, so the element is already translated when it is
			// first shown.
			AutoGRAPHShell.UI.Extenders.TranslateExtendersUi.TranslateForm(element);
			if (useTransition)
			{
				RunWithTransition(false, action);
			}
			else
			{
				action();
			}
		}

		private void UnloadCurrentElement(bool dispose = false)
		{
			StartElementBase startElementBase = currentElement;
			if (startElementBase == null)
			{
				return;
			}
			// Per-element buttons come off the strip first, and the handlers are detached so an
			// element in history can no longer drive navigation.
			ClearNavigationButtons();
			currentElement.GoToNextElement -= OnGoToNextElement;
			currentElement.CanGoBackChanged -= OnCurrentElementCanGoBackChanged;
			((Control)elementPanel).Controls.Remove(currentElement);
			if (dispose)
			{
				((Component)currentElement).Dispose();
			}
		}

		private void LoadElement(StartElementBase e)
		{
			currentElement = e;
			currentElement.GoToNextElement += OnGoToNextElement;
			currentElement.CanGoBackChanged += OnCurrentElementCanGoBackChanged;
			((Control)currentElement).Dock = DockStyle.Fill;
			((Control)elementPanel).Controls.Add((Control)currentElement);
			NavigationButtons = currentElement.NavigationButtons;
		}

		private void ClearNavigationButtons()
		{
			int num = 0;
			// The children are copied to an array first because removing controls while
			// enumerating the live collection would break the loop.
			Control[] array = GetPanelControls().ToArray();
			while (num < array.Length)
			{
				Control control = array[num];
				if (!staticPanelControls.Contains(control))
				{
					buttonsPanel.Controls.Remove(control);
				}
				num++;
			}
			((Control)buttonsSeparator).Visible = false;
		}

		private void AddNavigationButtons(ManagerNavigationButton[] e)
		{
			if (e == null)
			{
				return;
			}
			// The sequence is lazy, and null entries are already dropped, so separators go only
			// between real buttons. Example: three buttons give button, separator, button,
			// separator, button.
			IEnumerable<Control> enumerable = CreateButtonViews(e);
			bool flag = true;
			foreach (Control current in enumerable)
			{
				if (!flag)
				{
					SeparatorControl separatorControl = CreateSeparator();
					buttonsPanel.Controls.Add(separatorControl);
				}
				buttonsPanel.Controls.Add(current);
				flag = false;
			}
		}

		private IEnumerable<Control> CreateButtonViews(ManagerNavigationButton[] e)
		{
			foreach (ManagerNavigationButton item in e.Where((ManagerNavigationButton f) => f != null))
			{
				yield return CreateButtonView(item);
			}
		}

		private SeparatorControl CreateSeparator()
		{
			// The designer's buttonsSeparator serves as the template, so new separators look like
			// it.
			SeparatorControl prototype = buttonsSeparator;
			return new SeparatorControl
			{
				LineOrientation = prototype.LineOrientation,
				Margin = ((Control)prototype).Margin,
				Padding = prototype.Padding,
				Size = ((Control)prototype).Size,
				TabStop = ((Control)prototype).TabStop
			};
		}

		private NavigationButtonView CreateButtonView(ManagerNavigationButton e)
		{
			NavigationButtonView view = new NavigationButtonView(e);
			((Control)view).AutoSize = true;
			((Control)view).MinimumSize = new Size(0, GetButtonHeight());
			((Control)view).MaximumSize = new Size(0, GetButtonHeight());
			// The view gets the same height limits and flat style as home and back, so the strip
			// stays uniform.
			ApplyFlatStyle(view);
			return view;
		}

		private void ApplyFlatStyle(SimpleButton e)
		{
			e.StyleController = null;
			e.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
			e.AllowFocus = false;
			e.ShowFocusRectangle = DevExpress.Utils.DefaultBoolean.False;
		}

		private void OnCurrentElementCanGoBackChanged(object e, EventArgs f)
		{
			UpdateNavigationState();
			// The close state follows the current element's CanGoBack and is raised through
			// OnCanCloseChanged.
			CanClose = CanGoBack;
		}

		private void OnGoToNextElement(object e, StartElementEventArgs f)
		{
			Open(f.StartElement);
		}

		private void GoHome()
		{
			// Example: with history [A, B, C] and D current, D is disposed, C and B are popped and
			// disposed, and GoBack runs with only A left.
			if (history.Any())
			{
				UnloadCurrentElement(true);
				while (history.Count > 1)
				{
					history.Pop().Dispose();
				}
				GoBack();
			}
		}

		private void GoBack()
		{
			if (history.Any())
			{
				RunWithTransition(true, RestorePreviousElement);
			}
		}

		private void RunWithTransition(bool slide, Action action)
		{
			// Forward moves from Open use the fade manager; back and home use the slide manager.
			TransitionManager transitionManager = ((!slide) ? fadeTransitionManager : slideTransitionManager);
			// StartTransition is called before the action and EndTransition after it, so the
			// animation runs between the old and new states of the layout control.
			transitionManager.StartTransition(layoutControl);
			action();
			transitionManager.EndTransition();
		}

		private void RunInLayoutUpdate(Action e)
		{
			try
			{
				layoutControl.BeginUpdate();
				e();
			}
			finally
			{
				// EndUpdate sits in finally so the layout control resumes updating even if the
				// action throws.
				layoutControl.EndUpdate();
			}
		}

		protected virtual void OnCanCloseChanged()
		{
			// Invoke marshals the event to the UI thread and waits for it, so handlers always run
			// on that thread.
			if (base.InvokeRequired)
			{
				Invoke(new Action(OnCanCloseChanged));
			}
			else
			{
				CanCloseChanged?.Invoke(this, EventArgs.Empty);
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// The layout holds a 40-pixel button strip, a 7-pixel header separator and the element
		/// panel below them; the strip and the separator start hidden until UpdateNavigationState
		/// shows them.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			DevExpress.Utils.Animation.Transition transition = new DevExpress.Utils.Animation.Transition();
			DevExpress.Utils.Animation.SlideFadeTransition slideFadeTransition = new DevExpress.Utils.Animation.SlideFadeTransition();
			DevExpress.Utils.Animation.Transition transition2 = new DevExpress.Utils.Animation.Transition();
			DevExpress.Utils.Animation.FadeTransition fadeTransition = new DevExpress.Utils.Animation.FadeTransition();
			layoutControl = new DevExpress.XtraLayout.LayoutControl();
			buttonsPanel = new System.Windows.Forms.FlowLayoutPanel();
			btnHome = new DevExpress.XtraEditors.SimpleButton();
			homeBackSeparator = new DevExpress.XtraEditors.SeparatorControl();
			btnBack = new DevExpress.XtraEditors.SimpleButton();
			buttonsSeparator = new DevExpress.XtraEditors.SeparatorControl();
			headerSeparator = new DevExpress.XtraEditors.SeparatorControl();
			elementPanel = new DevExpress.XtraEditors.PanelControl();
			layoutRoot = new DevExpress.XtraLayout.LayoutControlGroup();
			elementPanelItem = new DevExpress.XtraLayout.LayoutControlItem();
			headerSeparatorItem = new DevExpress.XtraLayout.LayoutControlItem();
			buttonsPanelItem = new DevExpress.XtraLayout.LayoutControlItem();
			slideTransitionManager = new DevExpress.Utils.Animation.TransitionManager(components);
			fadeTransitionManager = new DevExpress.Utils.Animation.TransitionManager(components);
			((System.ComponentModel.ISupportInitialize)(this.layoutControl)).BeginInit();
			this.layoutControl.SuspendLayout();
			this.buttonsPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.homeBackSeparator)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.buttonsSeparator)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.headerSeparator)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.elementPanel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutRoot)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.elementPanelItem)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.headerSeparatorItem)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.buttonsPanelItem)).BeginInit();
			this.SuspendLayout();
			this.layoutControl.Controls.Add(this.buttonsPanel);
			this.layoutControl.Controls.Add(this.headerSeparator);
			this.layoutControl.Controls.Add(this.elementPanel);
			this.layoutControl.Dock = DockStyle.Fill;
			this.layoutControl.Location = new System.Drawing.Point(0, 0);
			this.layoutControl.Name = StringDecoder.DecodeString("~TrLcaUW62ZUc`GYK\\vO_", 60449);
			this.layoutControl.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(831, 195, 650, 400);
			this.layoutControl.Root = this.layoutRoot;
			this.layoutControl.Size = new System.Drawing.Size(516, 474);
			this.layoutControl.TabIndex = 2;
			this.buttonsPanel.Controls.Add(this.btnHome);
			this.buttonsPanel.Controls.Add(this.homeBackSeparator);
			this.buttonsPanel.Controls.Add(this.btnBack);
			this.buttonsPanel.Controls.Add(this.buttonsSeparator);
			this.buttonsPanel.Location = new System.Drawing.Point(2, 2);
			this.buttonsPanel.Name = StringDecoder.DecodeString("Zpnq_mHTBORKU[j", 61330);
			this.buttonsPanel.Size = new System.Drawing.Size(512, 36);
			this.buttonsPanel.TabIndex = 0;
			this.btnHome.AutoSize = true;
			this.btnHome.ImageOptions.SvgImage = global::AutoGRAPHShell.UI.Properties.Resources.SvgResource181;
			this.btnHome.Location = new System.Drawing.Point(3, 3);
			this.btnHome.Name = StringDecoder.DecodeString("]Xks_UFE", 59196);
			this.btnHome.Padding = new System.Windows.Forms.Padding(3, 0, 3, 0);
			this.btnHome.Size = new System.Drawing.Size(69, 30);
			this.btnHome.TabIndex = 0;
			this.btnHome.Text = StringDecoder.DecodeString("\\Q$qZB_\\yx_hQFn]MCgQ^wQXCRzhd\\~DUg_Th", 63082);
			this.homeBackSeparator.LineOrientation = System.Windows.Forms.Orientation.Vertical;
			this.homeBackSeparator.Location = new System.Drawing.Point(76, 3);
			this.homeBackSeparator.Margin = new System.Windows.Forms.Padding(1, 3, 1, 3);
			this.homeBackSeparator.Name = StringDecoder.DecodeString("Vog}}FXTe", 63072);
			this.homeBackSeparator.Padding = new System.Windows.Forms.Padding(0);
			this.homeBackSeparator.Size = new System.Drawing.Size(2, 23);
			this.homeBackSeparator.TabIndex = 2;
			this.homeBackSeparator.TabStop = false;
			this.btnBack.AutoSize = true;
			this.btnBack.ImageOptions.SvgImage = global::AutoGRAPHShell.UI.Properties.Resources.SvgResource177;
			this.btnBack.Location = new System.Drawing.Point(82, 3);
			this.btnBack.Name = StringDecoder.DecodeString("d^{bkk", 58823);
			this.btnBack.Padding = new System.Windows.Forms.Padding(3, 0, 3, 0);
			this.btnBack.Size = new System.Drawing.Size(64, 30);
			this.btnBack.TabIndex = 1;
			this.btnBack.Text = StringDecoder.DecodeString("BVz}~KF", 61904);
			this.buttonsSeparator.LineOrientation = System.Windows.Forms.Orientation.Vertical;
			this.buttonsSeparator.Location = new System.Drawing.Point(150, 3);
			this.buttonsSeparator.Margin = new System.Windows.Forms.Padding(1, 3, 1, 3);
			this.buttonsSeparator.Name = StringDecoder.DecodeString("WlVss}$J]yswuLUdq", 63024);
			this.buttonsSeparator.Padding = new System.Windows.Forms.Padding(0);
			this.buttonsSeparator.Size = new System.Drawing.Size(2, 23);
			this.buttonsSeparator.TabIndex = 2;
			this.buttonsSeparator.TabStop = false;
			this.headerSeparator.Location = new System.Drawing.Point(1, 41);
			this.headerSeparator.Margin = new System.Windows.Forms.Padding(0);
			this.headerSeparator.MinimumSize = new System.Drawing.Size(1, 1);
			this.headerSeparator.Name = StringDecoder.DecodeString("_\\j~DUg_Th", 60840);
			this.headerSeparator.Padding = new System.Windows.Forms.Padding(0);
			this.headerSeparator.Size = new System.Drawing.Size(514, 5);
			this.headerSeparator.TabIndex = 3;
			this.elementPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Default;
			this.elementPanel.Location = new System.Drawing.Point(0, 47);
			this.elementPanel.Margin = new System.Windows.Forms.Padding(0);
			this.elementPanel.Name = StringDecoder.DecodeString("Tswqp]H]uYxk", 57693);
			this.elementPanel.Size = new System.Drawing.Size(516, 427);
			this.elementPanel.TabIndex = 100;
			this.layoutRoot.CustomizationFormText = StringDecoder.DecodeString("Tswqp]H]uYxk", 61196);
			this.layoutRoot.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
			this.layoutRoot.GroupBordersVisible = false;
			this.layoutRoot.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.elementPanelItem,
            this.headerSeparatorItem,
            this.buttonsPanelItem});
			this.layoutRoot.Name = StringDecoder.DecodeString("}KJt_ebJRBapHixrHHT", 59577);
			this.layoutRoot.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
			this.layoutRoot.Size = new System.Drawing.Size(516, 474);
			this.layoutRoot.TextVisible = false;
			this.elementPanelItem.Control = this.elementPanel;
			this.elementPanelItem.CustomizationFormText = StringDecoder.DecodeString("~DUg_Th", 61986);
			this.elementPanelItem.Location = new System.Drawing.Point(0, 47);
			this.elementPanelItem.Name = StringDecoder.DecodeString("TSW[\\U^EClfmDs_", 61986);
			this.elementPanelItem.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
			this.elementPanelItem.Size = new System.Drawing.Size(516, 427);
			this.elementPanelItem.Text = StringDecoder.DecodeString("mBlcfiD`C\\fj", 62927);
			this.elementPanelItem.TextSize = new System.Drawing.Size(0, 0);
			this.elementPanelItem.TextVisible = false;
			this.headerSeparatorItem.Control = this.headerSeparator;
			this.headerSeparatorItem.CustomizationFormText = StringDecoder.DecodeString("Zpo]FOPTFQMdV", 61498);
			this.headerSeparatorItem.Location = new System.Drawing.Point(0, 40);
			this.headerSeparatorItem.MaxSize = new System.Drawing.Size(0, 7);
			this.headerSeparatorItem.MinSize = new System.Drawing.Size(1, 7);
			this.headerSeparatorItem.Name = StringDecoder.DecodeString("^psBPKM_~g`TjI\\", 61498);
			this.headerSeparatorItem.Padding = new DevExpress.XtraLayout.Utils.Padding(1, 1, 1, 1);
			this.headerSeparatorItem.Size = new System.Drawing.Size(516, 7);
			this.headerSeparatorItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
			this.headerSeparatorItem.Text = StringDecoder.DecodeString("mBlcfiD`C\\fj", 62927);
			this.headerSeparatorItem.TextSize = new System.Drawing.Size(0, 0);
			this.headerSeparatorItem.TextVisible = false;
			this.headerSeparatorItem.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
			this.buttonsPanelItem.Control = this.buttonsPanel;
			this.buttonsPanelItem.CustomizationFormText = StringDecoder.DecodeString("eD_ICEHLHeE{cRyRBHTjRa", 60761);
			this.buttonsPanelItem.Location = new System.Drawing.Point(0, 0);
			this.buttonsPanelItem.MaxSize = new System.Drawing.Size(0, 40);
			this.buttonsPanelItem.MinSize = new System.Drawing.Size(1, 40);
			this.buttonsPanelItem.Name = StringDecoder.DecodeString("TpfQHLNS[cfpJe\\BHTjR", 60761);
			this.buttonsPanelItem.Size = new System.Drawing.Size(516, 40);
			this.buttonsPanelItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
			this.buttonsPanelItem.Text = StringDecoder.DecodeString("mBlcfiD`C\\fj", 62927);
			this.buttonsPanelItem.TextSize = new System.Drawing.Size(0, 0);
			this.buttonsPanelItem.TextVisible = false;
			this.buttonsPanelItem.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
			this.slideTransitionManager.FrameCount = 10;
			this.slideTransitionManager.FrameInterval = 100000;
			this.slideTransitionManager.ShowWaitingIndicator = false;
			transition.BarWaitingIndicatorProperties.Caption = "";
			transition.BarWaitingIndicatorProperties.Description = "";
			transition.Control = this.layoutControl;
			transition.LineWaitingIndicatorProperties.AnimationElementCount = 5;
			transition.LineWaitingIndicatorProperties.Caption = "";
			transition.LineWaitingIndicatorProperties.Description = "";
			transition.RingWaitingIndicatorProperties.AnimationElementCount = 5;
			transition.RingWaitingIndicatorProperties.Caption = "";
			transition.RingWaitingIndicatorProperties.Description = "";
			transition.TransitionType = slideFadeTransition;
			transition.WaitingIndicatorProperties.Caption = "";
			transition.WaitingIndicatorProperties.Description = "";
			this.slideTransitionManager.Transitions.Add(transition);
			this.fadeTransitionManager.FrameCount = 10;
			this.fadeTransitionManager.FrameInterval = 100000;
			this.fadeTransitionManager.ShowWaitingIndicator = false;
			transition2.BarWaitingIndicatorProperties.Caption = "";
			transition2.BarWaitingIndicatorProperties.Description = "";
			transition2.Control = this.layoutControl;
			transition2.LineWaitingIndicatorProperties.AnimationElementCount = 5;
			transition2.LineWaitingIndicatorProperties.Caption = "";
			transition2.LineWaitingIndicatorProperties.Description = "";
			transition2.RingWaitingIndicatorProperties.AnimationElementCount = 5;
			transition2.RingWaitingIndicatorProperties.Caption = "";
			transition2.RingWaitingIndicatorProperties.Description = "";
			transition2.TransitionType = fadeTransition;
			transition2.WaitingIndicatorProperties.Caption = "";
			transition2.WaitingIndicatorProperties.Description = "";
			this.fadeTransitionManager.Transitions.Add(transition2);
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.layoutControl);
			this.Name = StringDecoder.DecodeString("|rjbFi{m~WSTMS_~gR", 62677);
			this.Size = new System.Drawing.Size(516, 474);
			this.Load += new System.EventHandler(this.StartElementManager_Load);
			((System.ComponentModel.ISupportInitialize)(this.layoutControl)).EndInit();
			this.layoutControl.ResumeLayout(false);
			this.buttonsPanel.ResumeLayout(false);
			this.buttonsPanel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.homeBackSeparator)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.buttonsSeparator)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.headerSeparator)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.elementPanel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutRoot)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.elementPanelItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.headerSeparatorItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.buttonsPanelItem)).EndInit();
			this.ResumeLayout(false);
		}

		private void homeButton_Click(object e, EventArgs f)
		{
			GoHome();
		}

		private void backButton_Click(object e, EventArgs f)
		{
			GoBack();
		}

		private void RestorePreviousElement()
		{
			// The pop runs inside a layout update, so the layout control does not redraw between
			// unloading one element and loading the other.
			RunInLayoutUpdate(new Action(PopPreviousElement));
		}

		/// <summary>
		/// Mirrors one ManagerNavigationButton as a flat button: it copies the text, images,
		/// tooltip and enabled state, recopies them on each PropertyChanged, and forwards clicks to
		/// PerformClick.
		/// </summary>
		private class NavigationButtonView : SimpleButton
		{
			private readonly ManagerNavigationButton navigationButton;

			public NavigationButtonView(ManagerNavigationButton e)
			{
				if (e == null)
				{
					throw new ArgumentNullException(StringDecoder.DecodeString("Tswqp]_F`BkqcEgRyIqcDl^sH[yD[X", 59329));
				}
				navigationButton = e;
				UpdateFromButton();
				this.Click += NavigationButtonView_Click;
				e.PropertyChanged += OnButtonPropertyChanged;
			}

			private void UpdateFromButton()
			{
				this.Text = navigationButton.Text;
				base.ImageOptions.Image = navigationButton.ImageOptions.Image;
				base.ImageOptions.SvgImage = navigationButton.ImageOptions.SvgImage;
				base.ImageOptions.SvgImageSize = navigationButton.ImageOptions.SvgImageSize;
				this.ToolTip = navigationButton.ToolTip;
				base.Enabled = navigationButton.Enabled;
			}

			private void OnButtonPropertyChanged(object e, PropertyChangedEventArgs f)
			{
				UpdateFromButton();
			}

			private void NavigationButtonView_Click(object e, EventArgs f)
			{
				navigationButton.PerformClick();
			}
		}
	}
}
