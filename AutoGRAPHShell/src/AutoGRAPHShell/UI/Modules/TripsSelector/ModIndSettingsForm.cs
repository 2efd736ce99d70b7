/*
 * Provides a settings panel where the start position is picked from a four-entry lookup, plus a
 * ColorItem record pairing a group and description with a colour type. The lookup's EditValue is
 * bound to StartPosition on bs, and its item list is attached only when the panel loads.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraLayout;

using AutoGRAPHShell.Modules.TripsSelector;
using AGInterfaces.UI;
using AGInterfaces;

namespace AutoGRAPHShell.UI.Modules.TripsSelector
{
    public sealed class ColorItem
    {
        [Translatable]
        public string Group { get; set; }
        [Translatable]
        public string Description { get; set; }
        public ModComSettings.ColorType Value;
        /// <summary>
        /// The constructor does not set Color, so it stays 0 until assigned.
        /// </summary>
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
        private IContainer components;
        private LookUpEdit startPositionComboBox;
        private LabelControl startPositionLabel;

        /// <summary>
        /// Each entry's Value becomes the bound StartPosition, while its Description is the text
        /// the list shows.
        /// </summary>
        [Translatable]
        public LookUpEditItem[] startPositionComboBoxItems = new LookUpEditItem[] {
            new LookUpEditItem(ModIndSettings.Position.Left, "Left"),
            new LookUpEditItem(ModIndSettings.Position.Middle, "Middle"),
            new LookUpEditItem(ModIndSettings.Position.Right, "Right"),
            new LookUpEditItem(ModIndSettings.Position.Centered, "Match Method Width")
            };

        public TripsSelectorModIndOptSheet()
        {
            InitializeComponent();
        }

        private void TripsSelectorModIndOptSheet_Load(object sender, EventArgs e)
        {
            startPositionComboBox.Properties.DataSource = startPositionComboBoxItems;
            // Setting the row count to the item count shows all four positions without scrolling.
            startPositionComboBox.Properties.DropDownRows = startPositionComboBoxItems.Length;
        }

        protected override void Dispose(bool disposing)
        {
            // Components are released only on an explicit Dispose, not from a finalizer.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The BeginInit/EndInit pairs hold off bs and the editor's properties from applying
        /// settings until all of them are in place.
        /// </summary>
        private void InitializeComponent()
        {
            startPositionComboBox = new LookUpEdit();
            startPositionLabel = new LabelControl();
            ((ISupportInitialize)bs).BeginInit();
            ((ISupportInitialize)startPositionComboBox.Properties).BeginInit();
            SuspendLayout();
            //
            // startPositionComboBox
            //
            startPositionComboBox.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            startPositionComboBox.DataBindings.Add(new Binding("EditValue", bs, "StartPosition", true));
            startPositionComboBox.Location = new Point(148, 0);
            startPositionComboBox.Margin = new Padding(0);
            startPositionComboBox.Name = "startPositionComboBox";
            startPositionComboBox.Properties.Buttons.AddRange(new EditorButton[] {
                new EditorButton(ButtonPredefines.Combo)});
            startPositionComboBox.Properties.Columns.AddRange(new LookUpColumnInfo[] {
                new LookUpColumnInfo("Description", "Description")});
            startPositionComboBox.Properties.DisplayMember = "Description";
            startPositionComboBox.Properties.NullText = "";
            startPositionComboBox.Properties.PopupFormMinSize = new Size(20, 0);
            startPositionComboBox.Properties.ShowFooter = false;
            startPositionComboBox.Properties.ShowHeader = false;
            startPositionComboBox.Properties.ValueMember = "Value";
            startPositionComboBox.Size = new Size(212, 20);
            startPositionComboBox.TabIndex = 1;
            //
            // startPositionLabel
            //
            startPositionLabel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            startPositionLabel.AutoSizeMode = LabelAutoSizeMode.None;
            startPositionLabel.Location = new Point(0, 0);
            startPositionLabel.Margin = new Padding(0);
            startPositionLabel.Name = "startPositionLabel";
            startPositionLabel.Size = new Size(148, 20);
            startPositionLabel.TabIndex = 0;
            startPositionLabel.Text = "Start position:";
            //
            // TripsSelectorModIndOptSheet
            //
            AutoScaleDimensions = new SizeF(6f, 13f);
            Controls.Add(startPositionComboBox);
            Controls.Add(startPositionLabel);
            Name = "TripsSelectorModIndOptSheet";
            Size = new Size(360, 41);
            Text = "Trips selector";
            Load += new EventHandler(TripsSelectorModIndOptSheet_Load);
            ((ISupportInitialize)bs).EndInit();
            ((ISupportInitialize)startPositionComboBox.Properties).EndInit();
            ResumeLayout(false);
        }
    }
}
