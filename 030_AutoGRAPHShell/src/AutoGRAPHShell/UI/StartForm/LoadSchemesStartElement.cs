/*
 * Shows the schemes available on the connected server as a list of SchemeControl items and handles
 * their download and cancel requests. On load and when the refresh button is pressed,
 * RefreshSchemeList fetches the list through the data loader's scheme loader, sorts it by
 * localized caption, rebuilds one control per scheme and shows either the scroll area or the "no
 * schemes" label. Going back and refreshing are disabled while a refresh runs and while any
 * control reports that it is loading. When a scheme that can be synchronized is downloaded, the
 * user picks merge, discard or cancel, or is warned that merging is not possible.
 */
namespace AutoGRAPHShell.UI.StartForm
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Drawing;
	using System.Linq;
	using System.Windows.Forms;
	using AGInterfaces;
	using AutoGRAPHShell.Classes;
	using AutoGRAPHShell.Extenders;
	using AutoGRAPHShell.UI.Extenders;
	using AutoGRAPHShell.UI.SchemesSynchronization;
	using AutoGRAPHShell.UI.StartForm.Controls;
	using DevExpress.Utils.Localization;
	using DevExpress.XtraEditors;
	using DevExpress.XtraEditors.Controls;
	using DevExpress.XtraLayout;
	using DevExpress.XtraLayout.Utils;
	using DryIoc;
	using ServerProtocol.Universal;
	using ServerProtocol.Universal.Version5.MessageData;
	using ServerProtocol.Universal.Version5.SchemeItems;

	public class LoadSchemesStartElement : StartElementBase
	{
		private readonly IDataLoader dataLoader;
		private readonly LocalSchemesProvider schemesProvider;
		private IList<SchemeInfo> schemesOrderedList;
		private readonly RecentConnectionInfo connectionInfo;
		private readonly ManagerNavigationButton refreshButton;
		private readonly ManagerNavigationButton[] navigationButtons;

		/// <summary>
		/// The setter also enables or disables the refresh button, so refresh is available exactly
		/// when going back is.
		/// </summary>
		public override bool CanGoBack
		{
			get
			{
				return base.CanGoBack;
			}
			protected set
			{
				this.refreshButton.Enabled = value;
				base.CanGoBack = value;
			}
		}
		public override ManagerNavigationButton[] NavigationButtons
		{
			get { return this.navigationButtons; }
		}

		[Translatable]
		public string str_Refresh = "Обновить"
		;

		[Translatable]
		public string str_Error = "Ошибка"
		;

		/// <summary>
		/// The {0} placeholder receives the data loader's Host.
		/// </summary>
		[Translatable]
		public string str_SchemesOfUser = "Cхемы {0}"
		;

		[Translatable]
		public string str_Merge = "Обьединить"
		;

		[Translatable]
		public string str_Discard = "Отбросить"
		;

		[Translatable]
		public string str_Confirmation = "Подтверждение"
		;

		[Translatable]
		public string str_SchemeDownloadQuestion = "На устройстве уже имеется конструкция с тем же именем. Перезаписать?"
		;

		[Translatable]
		public string str_CantMerge =
			"Невозможно обьеденить данные, так как во время разработки было измененно имя последовательности меток или главный заголовок, или был использован синхронный вопрос по первой последовательности меток первого диапазона."
		;

		[Translatable]
		public string str_ContinueWithDiscard = "Продолжить с отбрасыванием локальной версии?";

		/// <summary>
		/// Filled by Fill in sorted caption order and scanned by IsSchemeControlsLoadingChanged.
		/// </summary>
		private readonly IList<SchemeControl> schemeControls = new List<SchemeControl>();

		public LoadSchemesStartElement()
		{
			InitializeComponent();

			// This caption is a placeholder; Load replaces it with the formatted str_SchemesOfUser
			// text.
			this.schemesGroup.Text = "Выбор закладки";
		}

		/// <summary>
		/// Chains to the parameterless constructor so the designer layout exists before the
		/// navigation button is created.
		/// </summary>
		public LoadSchemesStartElement(RecentConnectionInfo connectionInfo, IDataLoader dataLoader, LocalSchemesProvider schemesProvider)
			: this()
		{
			this.connectionInfo = connectionInfo;
			this.dataLoader = dataLoader;
			this.schemesProvider = schemesProvider;

			this.refreshButton = new ManagerNavigationButton(str_Refresh, Properties.Resources.update_16xLG);
			this.refreshButton.Click += this.Refresh_Click;
			this.navigationButtons = new[] { this.refreshButton };
		}

		private void DataLoaderStartElement_Load(object sender, EventArgs e)
		{
			// Reassigns the caption so the button shows the current str_Refresh value rather than
			// the one read in the constructor.
			this.refreshButton.Text = this.str_Refresh;
			this.schemesGroup.Text = string.Format(this.str_SchemesOfUser, this.dataLoader?.Host);
			this.RefreshSchemeList();
			this.schemesScroll.EnableScrollOnMouseWheel();
		}

		private void Refresh_Click(object sender, EventArgs e)
		{
			this.RefreshSchemeList();
		}

		private void SchemeControlAction(object sender, ActionRequiredEventArgs e)
		{
			// A sender that is not a SchemeControl raises ArgumentNullException.
			if(!(sender is SchemeControl control))
				throw new ArgumentNullException(nameof(control));

			switch(e.Action)
			{
				case "Download":
					if(control.CanSynchronize)
					{
						var schemeLoader = this.dataLoader.GetSchemeLoader();
						// A null or empty reason means merging is possible; otherwise the text
						// explains why it is not.
						var notAvailableReason = new SchemesSynchronizer(
							control.SchemeInfo,
							(GlobalSettings)AppStartup.AppSettings,
							DryIoc.Resolver.Resolve<ISchemeItemsStorage>(GlobalSettings.Container)
						).IsSynchronizeAvailable(schemeLoader);
						if(string.IsNullOrEmpty(notAvailableReason))
						{
							// Swaps the active localizer only for this dialog so that Yes and No
							// read as Merge and Discard, then restores it. Yes downloads with
							// merge, No downloads without merging, and Cancel does nothing.
							var localizer = Localizer.Active;
							Localizer.Active = new XtraMessageBoxLocalizer(
								localizer,
								this.str_Merge,
								this.str_Discard
							);
							var result = DevExpress.XtraEditors.XtraMessageBox.Show(
								str_SchemeDownloadQuestion,
								str_Confirmation,
								MessageBoxButtons.YesNoCancel,
								MessageBoxIcon.Question
							);
							Localizer.Active = localizer;
							if(result == DialogResult.Yes)
								control.DownloadWithMerge();
							else if(result == DialogResult.Cancel)
								return;
							else if(result == DialogResult.No)
								control.Download();
						}
						else
						{
							// When merging is not possible, Yes downloads without merging and No
							// leaves the scheme untouched.
							if(DevExpress.XtraEditors.XtraMessageBox.Show(
								this.str_CantMerge + @": " + notAvailableReason + Environment.NewLine + this.str_ContinueWithDiscard,
								str_Confirmation,
								MessageBoxButtons.YesNo,
								MessageBoxIcon.Warning
							) == DialogResult.Yes)
								control.Download();
						}
					}
					else
						control.Download();
					break;

				case "Cancel":
					control.Cancel();
					break;
			}
		}

		private void IsSchemeControlsLoadingChanged(object sender, EventArgs e)
		{
			// For example, with three controls of which one is loading, CanGoBack becomes false
			// and the refresh button is disabled until that control stops loading.
			var isLoading = this.schemeControls.Any(c => c.IsLoading);
			this.CanGoBack = !isLoading;
		}

		/// <summary>
		/// Выполняет запрос для получения списка схем.
		/// </summary>
		public void RefreshSchemeList()
		{
			// The finally block re-enables the group and navigation even when loading fails.
			// Because Clear has already run, a failed fetch leaves the "no schemes" label visible.
			this.CanGoBack = false;
			List<SchemeInfo> schemeList;
			try
			{
				this.schemesGroup.Enabled = false;

				this.Clear();
				schemeList = this.LoadAvailableSchemes(this.dataLoader);
				this.FillSchemeControls(schemeList);
			}
			catch(Exception ex)
			{
				XtraMessageBox.Show(ex.Message, this.str_Error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
			finally
			{
				this.schemesGroup.Enabled = true;
				this.CanGoBack = true;
			}
		}

		private List<SchemeInfo> LoadAvailableSchemes(IDataLoader loader)
		{
			return loader.GetSchemeLoader().GetSchemeList(null).Schemes;
		}

		private void FillSchemeControls(IEnumerable<SchemeInfo> schemes)
		{
			this.schemesScroll.SuspendLayout();
			try
			{
				// The sort key is the caption in the locale resolved from the container's current
				// scope. A missing store info or caption gives a null key, which OrderBy places
				// first.
				this.schemesOrderedList = schemes.OrderBy(x => x.GetSchemeStoreInfo()?.Caption?.get(
					null,
					DryIoc.Resolver.Resolve<ILocale>(
						((IResolverContext)GlobalSettings.Container).WithCurrentScope(((IResolverContext)GlobalSettings.Container).CurrentScope)
					).Locale
				)).ToList();
				this.schemesGroup.Text = string.Format(str_SchemesOfUser, this.dataLoader.Host);
				// Clear also removes the designer-added schemesGroupControl from the scroll area.
				this.Clear();
				this.Fill(this.schemesOrderedList);
				foreach(var control in this.schemeControls)
				{
					// With Top docking, the control nearest the front of the z-order is docked
					// last. Bringing each new control to the front therefore stacks the controls
					// top to bottom in sorted order.
					control.Dock = DockStyle.Top;
					this.schemesScroll.Controls.Add(control);
					control.BringToFront();
				}
				this.schemesScroll.EnableScrollOnMouseWheel();
				this.AdjustView();
			}
			finally
			{
				this.schemesScroll.ResumeLayout();
			}
		}

		// Очищает список от предыдущих элементов
		private void Clear()
		{
			// Wheel scrolling is turned off before the children are removed; FillSchemeControls
			// turns it back on after adding the new ones.
			this.schemesScroll.DisableScrollOnMouseWheel();
			this.schemesScroll.Controls.Clear();
			this.schemeControls.Clear();
			this.AdjustView();
		}

		private void Fill(IList<SchemeInfo> schemes)
		{
			// A null list leaves schemeControls empty, so AdjustView then shows the "no schemes"
			// label.
			this.schemeControls.Clear();
			if(schemes == null)
				return;

			var schemeLoader = this.dataLoader.GetSchemeLoader();

			foreach(var scheme in schemes)
			{
				var control = new SchemeControl(this.connectionInfo, schemeLoader, this.schemesProvider, scheme);
				control.TranslateForm();
				this.schemeControls.Add(control);
				control.ActionRequired += this.SchemeControlAction;
				control.IsLoadingChanged += this.IsSchemeControlsLoadingChanged;
			}
		}

		private void AdjustView()
		{
			// Exactly one of the two layout items is visible: the label when there are no
			// controls, the scroll area otherwise.
			this.missingSchemesItem.Visibility = this.schemeControls.Any() ? LayoutVisibility.Never : LayoutVisibility.Always;
			this.scrollLayoutItem.Visibility = !this.schemeControls.Any() ? LayoutVisibility.Never : LayoutVisibility.Always;
		}

		protected override void Dispose(bool disposing)
		{
			// Disposes only the components container here; the base call handles the rest.
			if(disposing && (this.components != null))
				this.components.Dispose();
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the layout: schemesContainer holds schemesGroup, which holds the scroll-area item
		/// above the centered "no schemes" label item.
		/// </summary>
		private void InitializeComponent()
		{
			this.schemesScroll = new CustomXtraScrollableControl();
			this.schemesGroupControl = new LayoutControl();
			this.emptySpaceLayoutGroup = new LayoutControlGroup();
			this.missingSchemesLabel = new LabelControl();
			this.schemesContainer = new LayoutControl();
			this.containerLayoutGroup = new LayoutControlGroup();
			this.schemesGroup = new LayoutControlGroup();
			this.scrollLayoutItem = new LayoutControlItem();
			this.missingSchemesItem = new LayoutControlItem();
			this.schemesScroll.SuspendLayout();
			((ISupportInitialize)this.schemesGroupControl).BeginInit();
			((ISupportInitialize)this.emptySpaceLayoutGroup).BeginInit();
			((ISupportInitialize)this.schemesContainer).BeginInit();
			this.schemesContainer.SuspendLayout();
			((ISupportInitialize)this.containerLayoutGroup).BeginInit();
			((ISupportInitialize)this.schemesGroup).BeginInit();
			((ISupportInitialize)this.scrollLayoutItem).BeginInit();
			((ISupportInitialize)this.missingSchemesItem).BeginInit();
			this.SuspendLayout();
			// 
			// schemesScroll
			// 
			this.schemesScroll.Controls.Add(this.schemesGroupControl);
			this.schemesScroll.Location = new Point(5, 23);
			this.schemesScroll.Name = "schemesScroll";
			this.schemesScroll.Size = new Size(563, 325);
			this.schemesScroll.TabIndex = 1;
			// 
			// schemesGroupControl
			// 
			this.schemesGroupControl.AutoScroll = false;
			this.schemesGroupControl.AutoSize = true;
			this.schemesGroupControl.AutoSizeMode = AutoSizeMode.GrowOnly;
			this.schemesGroupControl.Dock = DockStyle.Top;
			this.schemesGroupControl.Location = new Point(0, 0);
			this.schemesGroupControl.Name = "schemesGroupControl";
			this.schemesGroupControl.Root = this.emptySpaceLayoutGroup;
			this.schemesGroupControl.Size = new Size(563, 3);
			this.schemesGroupControl.TabIndex = 0;
			// 
			// emptySpaceLayoutGroup
			// 
			this.emptySpaceLayoutGroup.CustomizationFormText = "emptySpaceLayoutGroup";
			this.emptySpaceLayoutGroup.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
			this.emptySpaceLayoutGroup.GroupBordersVisible = false;
			this.emptySpaceLayoutGroup.Name = "emptySpaceLayoutGroup";
			this.emptySpaceLayoutGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
			this.emptySpaceLayoutGroup.Size = new Size(563, 3);
			this.emptySpaceLayoutGroup.Text = "";
			this.emptySpaceLayoutGroup.TextVisible = false;
			// 
			// missingSchemesLabel
			// 
			this.missingSchemesLabel.Location = new Point(235, 352);
			this.missingSchemesLabel.Name = "missingSchemesLabel";
			this.missingSchemesLabel.Size = new Size(102, 13);
			this.missingSchemesLabel.StyleController = this.schemesContainer;
			this.missingSchemesLabel.TabIndex = 2;
			this.missingSchemesLabel.Text = "Схемы отсутствуют";
			// 
			// schemesContainer
			// 
			this.schemesContainer.AllowCustomization = false;
			this.schemesContainer.Controls.Add(this.schemesScroll);
			this.schemesContainer.Controls.Add(this.missingSchemesLabel);
			this.schemesContainer.Dock = DockStyle.Fill;
			this.schemesContainer.Location = new Point(0, 0);
			this.schemesContainer.Name = "schemesContainer";
			this.schemesContainer.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new Rectangle(849, 454, 650, 400);
			this.schemesContainer.Root = this.containerLayoutGroup;
			this.schemesContainer.Size = new Size(573, 370);
			this.schemesContainer.TabIndex = 3;
			this.schemesContainer.Text = "";
			// 
			// containerLayoutGroup
			// 
			this.containerLayoutGroup.CustomizationFormText = "containerLayoutGroup";
			this.containerLayoutGroup.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
			this.containerLayoutGroup.GroupBordersVisible = false;
			this.containerLayoutGroup.Items.AddRange(new BaseLayoutItem[] { this.schemesGroup });
			this.containerLayoutGroup.Name = "containerLayoutGroup";
			this.containerLayoutGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
			this.containerLayoutGroup.Size = new Size(573, 370);
			this.containerLayoutGroup.Text = "";
			this.containerLayoutGroup.TextVisible = false;
			// 
			// schemesGroup
			// 
			this.schemesGroup.CustomizationFormText = "schemesGroup";
			this.schemesGroup.Items.AddRange(new BaseLayoutItem[] { this.scrollLayoutItem, this.missingSchemesItem });
			this.schemesGroup.Location = new Point(0, 0);
			this.schemesGroup.Name = "schemesGroup";
			this.schemesGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
			this.schemesGroup.Size = new Size(573, 370);
			this.schemesGroup.Text = "Схемы";
			// 
			// scrollLayoutItem
			// 
			this.scrollLayoutItem.Control = this.schemesScroll;
			this.scrollLayoutItem.CustomizationFormText = "scrollLayoutItem";
			this.scrollLayoutItem.Location = new Point(0, 0);
			this.scrollLayoutItem.Name = "scrollLayoutItem";
			this.scrollLayoutItem.Size = new Size(567, 329);
			this.scrollLayoutItem.Text = "";
			this.scrollLayoutItem.TextSize = new Size(0, 0);
			this.scrollLayoutItem.TextVisible = false;
			// 
			// missingSchemesItem
			// 
			this.missingSchemesItem.Control = this.missingSchemesLabel;
			this.missingSchemesItem.ControlAlignment = ContentAlignment.MiddleCenter;
			this.missingSchemesItem.CustomizationFormText = "missingSchemesItem";
			this.missingSchemesItem.FillControlToClientArea = false;
			this.missingSchemesItem.Location = new Point(0, 329);
			this.missingSchemesItem.Name = "missingSchemesItem";
			this.missingSchemesItem.Size = new Size(567, 17);
			this.missingSchemesItem.Text = "";
			this.missingSchemesItem.TextSize = new Size(0, 0);
			this.missingSchemesItem.TextVisible = false;
			this.missingSchemesItem.TrimClientAreaToControl = false;
			// 
			// LoadSchemesStartElement
			// 
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(this.schemesContainer);
			this.Name = "LoadSchemesStartElement";
			this.Size = new Size(573, 370);
			this.Load += this.DataLoaderStartElement_Load;
			this.schemesScroll.ResumeLayout(false);
			this.schemesScroll.PerformLayout();
			((ISupportInitialize)this.schemesGroupControl).EndInit();
			((ISupportInitialize)this.emptySpaceLayoutGroup).EndInit();
			((ISupportInitialize)this.schemesContainer).EndInit();
			this.schemesContainer.ResumeLayout(false);
			((ISupportInitialize)this.containerLayoutGroup).EndInit();
			((ISupportInitialize)this.schemesGroup).EndInit();
			((ISupportInitialize)this.scrollLayoutItem).EndInit();
			((ISupportInitialize)this.missingSchemesItem).EndInit();
			this.ResumeLayout(false);
		}

		private System.ComponentModel.IContainer components;
		private CustomXtraScrollableControl schemesScroll;
		private LabelControl missingSchemesLabel;
		private LayoutControl schemesContainer;
		private LayoutControlGroup containerLayoutGroup;
		private LayoutControlGroup schemesGroup;
		private LayoutControlItem scrollLayoutItem;
		private LayoutControlItem missingSchemesItem;
		private LayoutControl schemesGroupControl;
		private LayoutControlGroup emptySpaceLayoutGroup;
	}
}
