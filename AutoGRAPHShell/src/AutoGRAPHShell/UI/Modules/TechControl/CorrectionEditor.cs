/*
 * Modal dialog that asks for a time and a whole-number count. The Add and Cancel buttons close it
 * with OK or Cancel, and so do the Enter and Esc keys. After the dialog closes, the caller reads
 * the entered values through GetDate and GetValue.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
namespace AutoGRAPHShell.UI.Modules.TechControl
{
	public class CorrectionEditor : DevExpress.XtraEditors.XtraForm
	{
		private IContainer components=null;

		private DevExpress.XtraLayout.LayoutControl layoutControl;

		private DevExpress.XtraLayout.LayoutControlGroup layoutRoot;

		private SimpleButton cancelButton;

		private SimpleButton addButton;

		private SpinEdit countSpinEdit;

		private DateEdit dateEdit;

		private DevExpress.XtraLayout.LayoutControlItem dateItem;

		private DevExpress.XtraLayout.LayoutControlItem countItem;

		private DevExpress.XtraLayout.LayoutControlItem addButtonItem;

		private DevExpress.XtraLayout.LayoutControlItem cancelButtonItem;

		private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem;

		public CorrectionEditor()
		{
			InitializeComponent();
			// The time starts at the moment the form is built, and that moment is also the upper
			// limit, so a later time cannot be picked.
			this.dateEdit.Properties.MaxValue = this.dateEdit.DateTime = DateTime.Now;
		}

		public DateTime GetDate()
		{
			return this.dateEdit.DateTime;
		}

		public int GetValue()
		{
			// The spin editor holds a decimal from 0 to 10,000,000 with fractions disabled, so the
			// conversion fits in an int.
			return Convert.ToInt32(this.countSpinEdit.EditValue);
		}

		private void OnCountChanged(object sender, EventArgs e)
		{
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// All setup runs between the BeginInit/SuspendLayout calls and the EndInit/ResumeLayout
		/// calls, so the layout is computed once rather than after every property change.
		/// </summary>
		private void InitializeComponent()
		{
			this.layoutControl = new DevExpress.XtraLayout.LayoutControl();

			this.cancelButton = new SimpleButton();

			this.addButton = new SimpleButton();

			this.countSpinEdit = new SpinEdit();

			this.dateEdit = new DateEdit();

			this.layoutRoot = new DevExpress.XtraLayout.LayoutControlGroup();

			this.dateItem = new DevExpress.XtraLayout.LayoutControlItem();

			this.countItem = new DevExpress.XtraLayout.LayoutControlItem();

			this.addButtonItem = new DevExpress.XtraLayout.LayoutControlItem();

			this.cancelButtonItem = new DevExpress.XtraLayout.LayoutControlItem();

			this.emptySpaceItem = new DevExpress.XtraLayout.EmptySpaceItem();
			((ISupportInitialize)this.layoutControl).BeginInit();

			this.layoutControl.SuspendLayout();
			((ISupportInitialize)this.countSpinEdit.Properties).BeginInit();
			((ISupportInitialize)this.dateEdit.Properties.CalendarTimeProperties).BeginInit();
			((ISupportInitialize)this.dateEdit.Properties).BeginInit();
			((ISupportInitialize)this.layoutRoot).BeginInit();
			((ISupportInitialize)this.dateItem).BeginInit();
			((ISupportInitialize)this.countItem).BeginInit();
			((ISupportInitialize)this.addButtonItem).BeginInit();
			((ISupportInitialize)this.cancelButtonItem).BeginInit();
			((ISupportInitialize)this.emptySpaceItem).BeginInit();
			base.SuspendLayout();

			this.layoutControl.AllowCustomization = false;

			this.layoutControl.Controls.Add(this.cancelButton);

			this.layoutControl.Controls.Add(this.addButton);

			this.layoutControl.Controls.Add(this.countSpinEdit);

			this.layoutControl.Controls.Add(this.dateEdit);

			this.layoutControl.Dock = DockStyle.Fill;

			this.layoutControl.Location = new Point(0, 0);

			this.layoutControl.Name = global::StringDecoder.DecodeString("", 57396);

			this.layoutControl.Root = this.layoutRoot;

			this.layoutControl.Size = new Size(260, 74);

			this.layoutControl.TabIndex = 0;

			this.cancelButton.DialogResult = DialogResult.Cancel;

			this.cancelButton.Location = new Point(169, 50);

			this.cancelButton.Name = global::StringDecoder.DecodeString("", 60265);

			this.cancelButton.Size = new Size(89, 22);

			this.cancelButton.StyleController = this.layoutControl;

			this.cancelButton.TabIndex = 7;

			this.cancelButton.Text = "Отмена";

			this.addButton.DialogResult = DialogResult.OK;

			this.addButton.Location = new Point(80, 50);

			this.addButton.Name = global::StringDecoder.DecodeString("", 61407);

			this.addButton.Size = new Size(85, 22);

			this.addButton.StyleController = this.layoutControl;

			this.addButton.TabIndex = 6;

			this.addButton.Text = "Добавить";

			this.countSpinEdit.EditValue = new decimal(new int[]
			{
				0,
				0,
				0,
				0
			});

			this.countSpinEdit.Location = new Point(76, 26);

			this.countSpinEdit.Name = global::StringDecoder.DecodeString("", 59274);

			this.countSpinEdit.Properties.Buttons.AddRange(new EditorButton[]
			{
				new EditorButton(ButtonPredefines.Combo)
			});

			this.countSpinEdit.Properties.DisplayFormat.FormatString = "n0";

			this.countSpinEdit.Properties.DisplayFormat.FormatType = global::DevExpress.Utils.FormatType.Numeric;

			this.countSpinEdit.Properties.EditFormat.FormatString = "n0";

			this.countSpinEdit.Properties.EditFormat.FormatType = global::DevExpress.Utils.FormatType.Numeric;

			this.countSpinEdit.Properties.IsFloatValue = false;

			this.countSpinEdit.Properties.Mask.EditMask = "n0";

			this.countSpinEdit.Properties.MaxValue = new decimal(new int[]
			{
				10000000,
				0,
				0,
				0
			});

			this.countSpinEdit.Size = new Size(182, 20);

			this.countSpinEdit.StyleController = this.layoutControl;

			this.countSpinEdit.TabIndex = 5;

			this.countSpinEdit.EditValueChanged += new EventHandler(this.OnCountChanged);

			this.dateEdit.EditValue = null;

			this.dateEdit.Location = new Point(76, 2);

			this.dateEdit.Name = global::StringDecoder.DecodeString("", 57939);

			this.dateEdit.Properties.Appearance.Options.UseTextOptions = true;

			this.dateEdit.Properties.Appearance.TextOptions.HAlignment = global::DevExpress.Utils.HorzAlignment.Far;

			this.dateEdit.Properties.Buttons.AddRange(new EditorButton[]
			{
				new EditorButton(ButtonPredefines.Combo)
			});

			this.dateEdit.Properties.CalendarTimeEditing = global::DevExpress.Utils.DefaultBoolean.True;

			this.dateEdit.Properties.CalendarTimeProperties.Buttons.AddRange(new EditorButton[]
			{
				new EditorButton(ButtonPredefines.Combo)
			});

			this.dateEdit.Properties.DisplayFormat.FormatString = "g";

			this.dateEdit.Properties.DisplayFormat.FormatType = global::DevExpress.Utils.FormatType.DateTime;

			this.dateEdit.Properties.EditFormat.FormatString = "g";

			this.dateEdit.Properties.EditFormat.FormatType = global::DevExpress.Utils.FormatType.DateTime;

			this.dateEdit.Properties.Mask.EditMask = "g";

			this.dateEdit.Size = new Size(182, 20);

			this.dateEdit.StyleController = this.layoutControl;

			this.dateEdit.TabIndex = 4;

			this.layoutRoot.EnableIndentsWithoutBorders = global::DevExpress.Utils.DefaultBoolean.True;

			this.layoutRoot.GroupBordersVisible = false;

			this.layoutRoot.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[]
			{
				this.dateItem,
				this.countItem,
				this.addButtonItem,
				this.cancelButtonItem,
				this.emptySpaceItem
			});

			this.layoutRoot.Location = new Point(0, 0);

			this.layoutRoot.Name = "Root";

			this.layoutRoot.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);

			this.layoutRoot.Size = new Size(260, 74);

			this.layoutRoot.TextVisible = false;

			this.dateItem.Control = this.dateEdit;

			this.dateItem.Location = new Point(0, 0);

			this.dateItem.Name = "layoutControlItem1";

			this.dateItem.Size = new Size(260, 24);

			this.dateItem.Text = "Время:";

			this.dateItem.TextSize = new Size(71, 13);

			this.countItem.Control = this.countSpinEdit;

			this.countItem.Location = new Point(0, 24);

			this.countItem.Name = "layoutControlItem2";

			this.countItem.Size = new Size(260, 24);

			this.countItem.Text = "Количество отсчётов прибора:";

			this.countItem.TextSize = new Size(71, 13);

			this.addButtonItem.Control = this.addButton;

			this.addButtonItem.Location = new Point(78, 48);

			this.addButtonItem.Name = "layoutControlItem3";

			this.addButtonItem.Size = new Size(89, 26);

			this.addButtonItem.TextSize = new Size(0, 0);

			this.addButtonItem.TextVisible = false;

			this.cancelButtonItem.Control = this.cancelButton;

			this.cancelButtonItem.Location = new Point(167, 48);

			this.cancelButtonItem.Name = "layoutControlItem4";

			this.cancelButtonItem.Size = new Size(93, 26);

			this.cancelButtonItem.TextSize = new Size(0, 0);

			this.cancelButtonItem.TextVisible = false;

			this.emptySpaceItem.AllowHotTrack = false;

			this.emptySpaceItem.Location = new Point(0, 48);

			this.emptySpaceItem.Name = "emptySpaceItem1";

			this.emptySpaceItem.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);

			this.emptySpaceItem.Size = new Size(78, 26);

			this.emptySpaceItem.TextSize = new Size(0, 0);
			base.AcceptButton = this.addButton;
			base.AutoScaleDimensions = new SizeF(6f, 13f);

			base.AutoScaleMode = AutoScaleMode.Font;

			base.CancelButton = this.cancelButton;
			base.ClientSize = new Size(260, 74);

			base.Controls.Add(this.layoutControl);

			base.FormBorderStyle = FormBorderStyle.FixedToolWindow;

			base.MaximizeBox = false;

			base.MinimizeBox = false;

			base.Name = "CorrectionEditor";

			base.ShowInTaskbar = false;

			base.StartPosition = FormStartPosition.CenterParent;

			this.Text = global::StringDecoder.DecodeString("", 60069);
			((ISupportInitialize)this.layoutControl).EndInit();

			this.layoutControl.ResumeLayout(false);
			((ISupportInitialize)this.countSpinEdit.Properties).EndInit();
			((ISupportInitialize)this.dateEdit.Properties.CalendarTimeProperties).EndInit();
			((ISupportInitialize)this.dateEdit.Properties).EndInit();
			((ISupportInitialize)this.layoutRoot).EndInit();
			((ISupportInitialize)this.dateItem).EndInit();
			((ISupportInitialize)this.countItem).EndInit();
			((ISupportInitialize)this.addButtonItem).EndInit();
			((ISupportInitialize)this.cancelButtonItem).EndInit();
			((ISupportInitialize)this.emptySpaceItem).EndInit();
			base.ResumeLayout(false);
		}
	}
}
