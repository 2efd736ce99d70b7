/*
 * Find panel that adds a lookup beside the search box for choosing a notification filter.
 * InitializeComponent builds the lookup and its layout item inside the base panel's layout. When
 * the lookup's value changes, FilterImageChanged raises FilterItemChanged with this panel as
 * sender, and CurrentFilter reads the chosen NotificationFilter from the lookup's EditValue.
 */
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Controls;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraLayout.Utils;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using AGInterfaces;
using DevExpress.XtraLayout;

namespace AutoGRAPHShell.UI.Modules.TechControl.CustomGridControl
{
    public partial class CustomFindControl : FindControl
    {
        private LayoutControlItem filterImageContainer;
        private LookUpEdit filterImage;
        public event EventHandler<EventArgs> FilterItemChanged;

        /// <summary>
        /// Binds to whichever CustomGridView was constructed last, because every view constructor
        /// overwrites the static Instance.
        /// </summary>
        public CustomFindControl() : this((ColumnView)CustomGridView.Instance, null)
        {
        }

        /// <summary>
        /// Display and Value match the lookup's DisplayMember and ValueMember, so these items show
        /// their text and supply their NotificationFilter as the edit value.
        /// </summary>
        [Translatable]
        public NotificationFilterItem[] FilterItems = new NotificationFilterItem[]
        {
            new NotificationFilterItem("All", NotificationFilter.All),
            new NotificationFilterItem("Alert", NotificationFilter.Alert),
            new NotificationFilterItem("Reminder", NotificationFilter.Reminder),
            new NotificationFilterItem("Without Notice", NotificationFilter.WithoutNotice)
        };

        public CustomFindControl(ColumnView view, object properties) : base(view, properties)
        {
            InitializeComponent(); 
        }


        /// <summary>
        /// The BeginInit and SuspendLayout calls before the settings, and the EndInit and
        /// ResumeLayout calls after them, apply all the changes as one batch.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(CustomFindControl));
            filterImageContainer = new LayoutControlItem();
            filterImage = new LookUpEdit();
            ((ISupportInitialize)(lciCloseButton)).BeginInit();
            ((ISupportInitialize)(FindEdit.Properties)).BeginInit();
            ((ISupportInitialize)(lciFind)).BeginInit();
            ((ISupportInitialize)(layoutControl1)).BeginInit();
            layoutControl1.SuspendLayout();
            ((ISupportInitialize)(lciFindButton)).BeginInit();
            ((ISupportInitialize)(lciClearButton)).BeginInit();
            ((ISupportInitialize)(lcGroupMain)).BeginInit();
            ((ISupportInitialize)(filterImageContainer)).BeginInit();
            ((ISupportInitialize)(filterImage.Properties)).BeginInit();
            SuspendLayout();
            // 
            // ClearButton
            // 
            ClearButton.Location = new System.Drawing.Point(2, 52);
            // 
            // lciCloseButton
            // 
            lciCloseButton.Size = new System.Drawing.Size(20, 50);
            // 
            // CloseButton
            // 
            CloseButton.Location = new System.Drawing.Point(2, 17);
            // 
            // FindEdit
            // 
            FindEdit.Location = new System.Drawing.Point(22, 15);
            FindEdit.Properties.Appearance.Options.UseTextOptions = true;
            FindEdit.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Near;
            FindEdit.Properties.ContextImage = ((Image)(resources.GetObject("FindEdit.Properties.ContextImage")));
            FindEdit.Size = new System.Drawing.Size(350, 20);
            // 
            // lciFind
            // 
            lciFind.Size = new System.Drawing.Size(354, 50);
            // 
            // layoutControl1
            // 
            layoutControl1.Controls.Add(filterImage);
            layoutControl1.Margin = new System.Windows.Forms.Padding(0);
            layoutControl1.OptionsView.UseDefaultDragAndDropRendering = false;
            layoutControl1.OptionsView.UseSkinIndents = false;
            layoutControl1.Size = new System.Drawing.Size(643, 26);
            layoutControl1.Controls.SetChildIndex(filterImage, 0);
            layoutControl1.Controls.SetChildIndex(CloseButton, 0);
            layoutControl1.Controls.SetChildIndex(FindButton, 0);
            layoutControl1.Controls.SetChildIndex(FindEdit, 0);
            layoutControl1.Controls.SetChildIndex(ClearButton, 0);
            // 
            // FindButton
            // 
            FindButton.Location = new System.Drawing.Point(376, 26);
            // 
            // lciFindButton
            // 
            lciFindButton.Location = new System.Drawing.Point(374, 24);
            lciFindButton.Size = new System.Drawing.Size(252, 26);
            // 
            // lciClearButton
            // 
            lciClearButton.Location = new System.Drawing.Point(0, 50);
            lciClearButton.Size = new System.Drawing.Size(626, 26);
            // 
            // lcGroupMain
            // 
            lcGroupMain.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.False;
            lcGroupMain.Items.AddRange(new BaseLayoutItem[] {
            filterImageContainer});
            lcGroupMain.OptionsItemText.TextToControlDistance = 5;
            lcGroupMain.Size = new System.Drawing.Size(626, 76);
            // 
            // filterImageContainer
            // 
            filterImageContainer.Control = filterImage;
            filterImageContainer.Location = new System.Drawing.Point(374, 0);
            filterImageContainer.Name = "filterImageContainer";
            filterImageContainer.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 2, 2);
            filterImageContainer.Size = new System.Drawing.Size(252, 24);
            filterImageContainer.TextSize = new System.Drawing.Size(0, 0);
            filterImageContainer.TextVisible = false;
            // 
            // filterImage
            // 
            filterImage.Location = new System.Drawing.Point(376, 2);
            filterImage.MaximumSize = new System.Drawing.Size(135, 20);
            filterImage.MinimumSize = new System.Drawing.Size(135, 20);
            filterImage.Name = "filterImage";
            filterImage.Properties.Buttons.AddRange(new EditorButton[] {
            new EditorButton(ButtonPredefines.Combo)});
            filterImage.Properties.Columns.AddRange(new LookUpColumnInfo[] {
            new LookUpColumnInfo("Display")});
            filterImage.Properties.ContextImage = ((Image)(resources.GetObject("filterImage.Properties.ContextImage")));
            filterImage.Properties.DisplayMember = "Display";
            filterImage.Properties.DropDownRows = 4;
            filterImage.Properties.NullText = "";
            filterImage.Properties.PopupFormMinSize = new System.Drawing.Size(10, 10);
            filterImage.Properties.PopupSizeable = false;
            filterImage.Properties.ShowFooter = false;
            filterImage.Properties.ShowHeader = false;
            filterImage.Properties.ValueMember = "Value";
            filterImage.Size = new System.Drawing.Size(135, 20);
            filterImage.StyleController = layoutControl1;
            filterImage.TabIndex = 8;
            filterImage.EditValueChanged += FilterImageChanged;
            // 
            // CustomFindControl
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            Name = "CustomFindControl";
            Size = new System.Drawing.Size(643, 26);
            Load += CustomFindControl_Load;
            ((ISupportInitialize)(lciCloseButton)).EndInit();
            ((ISupportInitialize)(FindEdit.Properties)).EndInit();
            ((ISupportInitialize)(lciFind)).EndInit();
            ((ISupportInitialize)(layoutControl1)).EndInit();
            layoutControl1.ResumeLayout(false);
            ((ISupportInitialize)(lciFindButton)).EndInit();
            ((ISupportInitialize)(lciClearButton)).EndInit();
            ((ISupportInitialize)(lcGroupMain)).EndInit();
            ((ISupportInitialize)(filterImageContainer)).EndInit();
            ((ISupportInitialize)(filterImage.Properties)).EndInit();
            ResumeLayout(false);



        }

        private void FilterImageChanged(object sender, EventArgs args)
        {
            FilterItemChanged?.Invoke(this, args);
        }

        public NotificationFilter CurrentFilter
        {
            get
            {
                return (NotificationFilter) filterImage.EditValue;
            }
        }
    }

    public class NotificationFilterItem
    {
        private string displayText;
        private NotificationFilter filterValue;

        [Translatable]
        public string Display
        {
            get => displayText;
            set => displayText = value;
        }

        public NotificationFilter Value
        {
            get => filterValue;
            set => filterValue = value;
        }

        public NotificationFilterItem(string display, NotificationFilter value)
        {
            Display = display;
            Value = value;
        }
    }
}
