/*
 * Extends a grid find panel with a drop-down for choosing a notification filter. The constructor
 * builds the extra lookup editor and resizes the inherited find-panel items around it. On Load the
 * editor is bound to FilterItems and set to All, and the first button of the search box is hidden.
 * Each change of the selected value raises FilterItemChanged, and subscribers then read
 * CurrentFilter to get the chosen NotificationFilter.
 */
namespace AutoGRAPHShell.UI.Modules.TechControl.CustomGridControl
{
	using AGInterfaces;
	using AGInterfaces.UI;
	using DevExpress.Utils;
	using DevExpress.XtraEditors;
	using DevExpress.XtraEditors.Controls;
	using DevExpress.XtraEditors.Repository;
	using DevExpress.XtraGrid;
	using DevExpress.XtraGrid.Controls;
	using DevExpress.XtraGrid.Views.Base;
	using DevExpress.XtraLayout;
	using DevExpress.XtraLayout.Utils;
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Threading;
	using System.Windows.Forms;

	public class CustomFindControl : FindControl
	{
        private EventHandler<EventArgs> filterItemChanged;

        public event EventHandler<EventArgs> FilterItemChanged
        {
            // Swaps the delegate with compare-exchange and retries if another thread replaced it
            // between the read and the swap, so concurrent subscriptions are not lost; remove
            // works the same way.
            add
            {
                var prevHandler = this.filterItemChanged;
                EventHandler<EventArgs> currHandler;
                do
                {
                    currHandler = prevHandler;
                    EventHandler<EventArgs> newValue = (EventHandler<EventArgs>)Delegate.Combine(currHandler, value);
                    prevHandler = Interlocked.CompareExchange(ref this.filterItemChanged, newValue, currHandler);
                } while (prevHandler != currHandler);
            }
            remove
            {
                var prevHandler = this.filterItemChanged;
                EventHandler<EventArgs> currHandler;
                do
                {
                    currHandler = prevHandler;
                    EventHandler<EventArgs> newValue = (EventHandler<EventArgs>)Delegate.Remove(currHandler, value);
                    prevHandler = Interlocked.CompareExchange(ref this.filterItemChanged, newValue, currHandler);
                } while (prevHandler != currHandler);
            }
        }

        private LayoutControlItem lciFilter;

        private LookUpEdit _filterItemEdit;

        /// <summary>
        /// Entries appear in the drop-down in this order, and DropDownRows is set to 4 to match
        /// these four items.
        /// </summary>
        [Translatable]
        public NotificationFilterItem[] FilterItems = new NotificationFilterItem[]
        {
            new NotificationFilterItem("Все", NotificationFilter.All),
            new NotificationFilterItem("Только оповещения", NotificationFilter.Alert),
            new NotificationFilterItem("Только напоминания", NotificationFilter.Reminder),
            new NotificationFilterItem("Без уведомлений", NotificationFilter.WithoutNotice),
        };

		public CustomFindControl()
		: this(CustomGridView.Instance, null)
		{
        }

		public CustomFindControl(ColumnView view, object properties)
        : base(view, properties)
		{
			this.InitializeComponent();
		}

		/// <summary>
		/// Every BeginInit and SuspendLayout below is paired with an EndInit or ResumeLayout at the
		/// end, so layout runs once after all inherited items are resized and the filter item is
		/// added.
		/// </summary>
		private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CustomFindControl));
            this.lciFilter = new DevExpress.XtraLayout.LayoutControlItem();
            this._filterItemEdit = new DevExpress.XtraEditors.LookUpEdit();

            ((System.ComponentModel.ISupportInitialize)(this.lciCloseButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.FindEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciFind)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lciFindButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciClearButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcGroupMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciFilter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._filterItemEdit.Properties)).BeginInit();
            this.SuspendLayout();

            // 
            // ClearButton
            //
            this.ClearButton.Location = new System.Drawing.Point(2, 52);

            // 
            // lciCloseButton
            //
            this.lciCloseButton.Size = new System.Drawing.Size(20, 50);
            this.CloseButton.Location = new System.Drawing.Point(2, 17);

            // 
            // FindEdit
            // 
            this.FindEdit.Location = new System.Drawing.Point(22, 15);
            this.FindEdit.Properties.Appearance.Options.UseTextOptions = true;
            this.FindEdit.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.FindEdit.Properties.ContextImage = ((System.Drawing.Image)(resources.GetObject("FindEdit.Properties.ContextImage")));
            this.FindEdit.Size = new System.Drawing.Size(350, 20);

            // 
            // lciFind
            // 
            this.lciFind.Size = new System.Drawing.Size(354, 50);

            // 
            // layoutControl1
            // 
            this.layoutControl1.Controls.Add(this._filterItemEdit);
            this.layoutControl1.Margin = new System.Windows.Forms.Padding(0);
            this.layoutControl1.OptionsView.UseDefaultDragAndDropRendering = false;
            this.layoutControl1.OptionsView.UseSkinIndents = false;
            this.layoutControl1.Size = new System.Drawing.Size(643, 26);
            this.layoutControl1.Controls.SetChildIndex(this._filterItemEdit, 0);
            this.layoutControl1.Controls.SetChildIndex(this.CloseButton, 0);
            this.layoutControl1.Controls.SetChildIndex(this.FindButton, 0);
            this.layoutControl1.Controls.SetChildIndex(this.FindEdit, 0);
            this.layoutControl1.Controls.SetChildIndex(this.ClearButton, 0);

            // 
            // lciFindButton
            //
            this.FindButton.Location = new System.Drawing.Point(376, 26);
            this.lciFindButton.Location = new System.Drawing.Point(374, 24);
            this.lciFindButton.Size = new System.Drawing.Size(252, 26);

            // 
            // lciClearButton
            //
            this.lciClearButton.Location = new System.Drawing.Point(0, 50);
            this.lciClearButton.Size = new System.Drawing.Size(626, 26);

            // 
            // lcGroupMain
            //
            this.lcGroupMain.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.False;
            this.lcGroupMain.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lciFilter});
            this.lcGroupMain.OptionsItemText.TextToControlDistance = 5;
            this.lcGroupMain.Size = new System.Drawing.Size(626, 76);

            // 
            // lciFilter
            // 
            this.lciFilter.Control = this._filterItemEdit;
            this.lciFilter.Location = new System.Drawing.Point(374, 0);
            this.lciFilter.Name = "lciFilter";
            this.lciFilter.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 2, 2);
            this.lciFilter.Size = new System.Drawing.Size(252, 24);
            this.lciFilter.TextSize = new System.Drawing.Size(0, 0);
            this.lciFilter.TextVisible = false;

            // 
            // _filterItemEdit
            // 
            this._filterItemEdit.Location = new System.Drawing.Point(376, 2);
            this._filterItemEdit.MaximumSize = new System.Drawing.Size(135, 20);
            this._filterItemEdit.MinimumSize = new System.Drawing.Size(135, 20);
            this._filterItemEdit.Name = "_filterItemEdit";
            this._filterItemEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this._filterItemEdit.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Display")});
            this._filterItemEdit.Properties.ContextImage = ((System.Drawing.Image)(resources.GetObject("_filterItemEdit.Properties.ContextImage")));
            this._filterItemEdit.Properties.DisplayMember = "Display";
            this._filterItemEdit.Properties.DropDownRows = 4;
            _filterItemEdit.Properties.NullText = "";
            _filterItemEdit.Properties.PopupFormMinSize = new System.Drawing.Size(10, 10);
            ((DevExpress.XtraEditors.Repository.RepositoryItemPopupBaseAutoSearchEdit)(this._filterItemEdit.Properties)).PopupSizeable = false;
            this._filterItemEdit.Properties.ShowFooter = false;
            this._filterItemEdit.Properties.ShowHeader = false;
            this._filterItemEdit.Properties.ValueMember = "Value";
            this._filterItemEdit.Size = new System.Drawing.Size(135, 20);
            this._filterItemEdit.StyleController = this.layoutControl1;
            this._filterItemEdit.TabIndex = 8;
            this._filterItemEdit.EditValueChanged += _filterItemEdit_EditValueChanged;

            // 
            // CustomFindControl
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Name = "CustomFindControl";
            this.Size = new System.Drawing.Size(643, 26);
            this.Load += CustomFindControl_Load;
            ((System.ComponentModel.ISupportInitialize)(this.lciCloseButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.FindEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciFind)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.lciFindButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciClearButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcGroupMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciFilter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._filterItemEdit.Properties)).EndInit();
            this.ResumeLayout(false);
        }



        /// <summary>
        /// Setting EditValue from null to All raises EditValueChanged, so handlers subscribed
        /// before Load are notified once here.
        /// </summary>
        void CustomFindControl_Load(object sender, EventArgs e)
        {
            ((RepositoryItemButtonEdit)this.FindEdit.Properties).Buttons[0].Visible = false;
            _filterItemEdit.Properties.DataSource = FilterItems;
            _filterItemEdit.EditValue = NotificationFilter.All;
        }

        /// <summary>
        /// Forwards the editor's EventArgs with this control as the sender.
        /// </summary>
        private void _filterItemEdit_EditValueChanged(object sender, EventArgs e)
        {
            if (this.filterItemChanged != null)
            {
                this.filterItemChanged(this, e);
            }
        }

        /// <summary>
        /// Before Load, EditValue is null and unboxing it to the enum throws a
        /// NullReferenceException, so this property should be read only after the control has
        /// loaded.
        /// </summary>
        public NotificationFilter CurrentFilter
        {
            get { return (NotificationFilter)_filterItemEdit.EditValue; }
        }
    }

    /// <summary>
    /// Display and Value must keep these names, because the lookup binds to them through
    /// DisplayMember and ValueMember.
    /// </summary>
    public class NotificationFilterItem
    {
        private string _display;

        [Translatable]
        public string Display
        {
            get { return _display; }
            set { _display = value; }
        }

        private NotificationFilter _value;

        public NotificationFilter Value
        {
            get { return _value; }
            set { _value = value; }
        }

        public NotificationFilterItem(string display, NotificationFilter value)
        {
            this.Display = display;
            this.Value = value;
        }
    }
}
