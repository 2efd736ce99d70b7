using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using System.Windows.Forms;
namespace AutoGRAPHShell.UI.Modules.TripsSelector
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using AGInterfaces;
    using AGInterfaces.UI;
    using AutoGRAPHShell;
    using AutoGRAPHShell.Modules;
    using AutoGRAPHShell.Modules.TripsSelector;
    using DevExpress.Utils;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Repository;

    public sealed class ColorItem
	{
		[Translatable]
		public string Group { get; set; }

		[Translatable]
		public string Description { get; set; }

		public ModComSettings.ColorType Value;
		public int Color { get; set; }


		public ColorItem(string Group, string Description, ModComSettings.ColorType Value)
		{
			this.Group = Group;
			this.Description = Description;
			this.Value = Value;
		}		
	}



    public class TripsSelectorModIndOptSheet : ModuleControl, IWebLookups
    {
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.LookUpEdit LookUpEdit;
        private DevExpress.XtraEditors.LabelControl StartPositionLabel;

        [Translatable]
        public LookUpEditItem[] startPositionComboBoxItems = new LookUpEditItem[]{
			new LookUpEditItem(ModIndSettings.Position.Label, "Индикаторный бланк"),
			new LookUpEditItem(ModIndSettings.Position.Start, "Стартовая метка"),
			new LookUpEditItem(ModIndSettings.Position.Cards, "Карты после стартовой метки"),
			new LookUpEditItem(ModIndSettings.Position.Lines, "Линии после карт")
		};

        public TripsSelectorModIndOptSheet()
        {
            InitializeComponent();
        }

        void OnLoad(object sender, EventArgs e)
        {
            LookUpEdit.Properties.DataSource = startPositionComboBoxItems;
            LookUpEdit.Properties.DropDownRows = startPositionComboBoxItems.Length;
        }

        #region Component Designer generated code
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designer
        private void InitializeComponent()
        {
            this.LookUpEdit = new DevExpress.XtraEditors.LookUpEdit();
            this.StartPositionLabel = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.bs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LookUpEdit.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // LookUpEdit
            // 
            this.LookUpEdit.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
            this.LookUpEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, "startPosition", true));
            this.LookUpEdit.Location = new System.Drawing.Point(148, 0);
            this.LookUpEdit.Margin = new Padding(0);
            this.LookUpEdit.Name = "LookUpEdit";
            this.LookUpEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.LookUpEdit.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
			new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Caption", "Text")});
            this.LookUpEdit.Properties.DisplayMember = "Caption";
            this.LookUpEdit.Properties.NullText = "";
            this.LookUpEdit.Properties.PopupFormMinSize = new System.Drawing.Size(20, 0);
            this.LookUpEdit.Properties.ShowFooter = false;
            this.LookUpEdit.Properties.ShowHeader = false;
            this.LookUpEdit.Properties.ValueMember = "Value";
            this.LookUpEdit.Size = new System.Drawing.Size(212, 20);
            this.LookUpEdit.TabIndex = 1;
            // 
            // StartPositionLabel
            // 
            this.StartPositionLabel.Anchor = ((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right);
            this.StartPositionLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.StartPositionLabel.Location = new System.Drawing.Point(0, 0);
            this.StartPositionLabel.Margin = new Padding(0);
            this.StartPositionLabel.Name = "StartPositionLabel";
            this.StartPositionLabel.Size = new System.Drawing.Size(148, 20);
            this.StartPositionLabel.TabIndex = 0;
            this.StartPositionLabel.Text = "Стартовая позиция";
            // 
            // TripsSelectorModIndOptSheet
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.LookUpEdit);
            this.Controls.Add(this.StartPositionLabel);
            this.Name = "TripsSelectorModIndOptSheet";
            this.Size = new System.Drawing.Size(360, 41);
            this.Text = "Sheet";
            this.Load += new System.EventHandler(this.OnLoad);
            ((System.ComponentModel.ISupportInitialize)(this.bs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.LookUpEdit.Properties)).EndInit();
            this.ResumeLayout(false);

        }
		#endregion
		#endregion
	}
}
