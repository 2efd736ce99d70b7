/*
 * Shows a fixed-size, centred dialog where the user types a card PIN, with the card's details in
 * read-only fields above it. The caller fills those fields, shows the dialog modally, and after it
 * closes reads Value and the remember check box. The PIN box masks input with '*' and accepts up
 * to 80 characters.
 */
using System;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;
using DevExpress.XtraEditors;
using DialogResult = System.Windows.Forms.DialogResult;
using System.Drawing;

namespace AutoGRAPHTacho.UI
{
	/// <summary>
	/// Modal PIN dialog with no control box; only OK or Cancel, via Enter or Escape, closes it.
	/// </summary>
	public class EnterPinCode : XtraForm
    {
		public EnterPinCode()
		{
			// Creates every editor, so the public fields and Value are null until this has run.
			InitializeComponent();
		}

		protected override void Dispose(bool disposing)
		{
			// Frees the component container only on an explicit Dispose, not from the finalizer,
			// and skips it when null.
			if (disposing && null != components)
				components.Dispose();
			base.Dispose(disposing);
		}

		/// <summary>
		/// Focus goes to the PIN box on load because the card fields above it are read-only and
		/// skipped by Tab.
		/// </summary>
		private void EnterPinCode_Load(object sender, EventArgs e) => ActiveControl = txPIN;

		/// <summary>The PIN entered.</summary>
		public string Value => txPIN.Text;

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
		{
			this.layoutControl = new LayoutControl();
			this.txPRODUCER = new TextEdit();
			this.txDATEEXPIRE = new TextEdit();
			this.btnCancel = new SimpleButton();
			this.btnOk = new SimpleButton();
			this.ceSAVEME = new CheckEdit();
			this.txOWNER = new TextEdit();
			this.txPIN = new TextEdit();
			this.txCARDID = new TextEdit();
			this.layoutControlGroupRoot = new LayoutControlGroup();
			this.itemCardId = new LayoutControlItem();
			this.itemPin = new LayoutControlItem();
			this.itemOwner = new LayoutControlItem();
			this.itemPicture = new EmptySpaceItem();
			this.itemOk = new LayoutControlItem();
			this.itemCancel = new LayoutControlItem();
			this.itemSaveMe = new LayoutControlItem();
			this.itemDateExpire = new LayoutControlItem();
			this.itemProducer = new LayoutControlItem();
			this.emptySpaceItem1 = new EmptySpaceItem();
			((System.ComponentModel.ISupportInitialize)(this.layoutControl)).BeginInit();
			this.layoutControl.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.txPRODUCER.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txDATEEXPIRE.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ceSAVEME.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txOWNER.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txPIN.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txCARDID.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupRoot)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.itemCardId)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.itemPin)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.itemOwner)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.itemPicture)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.itemOk)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.itemCancel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.itemSaveMe)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.itemDateExpire)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.itemProducer)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
			this.SuspendLayout();
			// 
			// layoutControl
			// 
			this.layoutControl.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
				| AnchorStyles.Right)));
			this.layoutControl.Controls.Add(this.txPRODUCER);
			this.layoutControl.Controls.Add(this.txDATEEXPIRE);
			this.layoutControl.Controls.Add(this.btnCancel);
			this.layoutControl.Controls.Add(this.btnOk);
			this.layoutControl.Controls.Add(this.ceSAVEME);
			this.layoutControl.Controls.Add(this.txOWNER);
			this.layoutControl.Controls.Add(this.txPIN);
			this.layoutControl.Controls.Add(this.txCARDID);
			this.layoutControl.Location = new System.Drawing.Point(0, 0);
			this.layoutControl.Name = "lc";
			this.layoutControl.Root = this.layoutControlGroupRoot;
			this.layoutControl.Size = new System.Drawing.Size(329, 177);
			this.layoutControl.TabIndex = 2;
			// 
			// txPRODUCER
			// 
			this.txPRODUCER.Location = new System.Drawing.Point(155, 82);
			this.txPRODUCER.Name = "tePRODUCER";
			this.txPRODUCER.Properties.ReadOnly = true;
			this.txPRODUCER.Size = new System.Drawing.Size(164, 20);
			this.txPRODUCER.StyleController = this.layoutControl;
			this.txPRODUCER.TabIndex = 5;
			this.txPRODUCER.TabStop = false;
			// 
			// txDATEEXPIRE
			// 
			this.txDATEEXPIRE.Location = new System.Drawing.Point(155, 58);
			this.txDATEEXPIRE.Name = "teDATEEXPIRE";
			this.txDATEEXPIRE.Properties.ReadOnly = true;
			this.txDATEEXPIRE.Size = new System.Drawing.Size(164, 20);
			this.txDATEEXPIRE.StyleController = this.layoutControl;
			this.txDATEEXPIRE.TabIndex = 4;
			this.txDATEEXPIRE.TabStop = false;
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
			this.btnCancel.DialogResult = DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(236, 142);
			this.btnCancel.Name = "bentCANCEL";
			this.btnCancel.Size = new System.Drawing.Size(83, 22);
			this.btnCancel.StyleController = this.layoutControl;
			this.btnCancel.TabIndex = 1;
			this.btnCancel.Text = "Отмена";
			// 
			// btnOk
			// 
			this.btnOk.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
			this.btnOk.DialogResult = DialogResult.OK;
			this.btnOk.Location = new System.Drawing.Point(154, 142);
			this.btnOk.Name = "bentOK";
			this.btnOk.Size = new System.Drawing.Size(78, 22);
			this.btnOk.StyleController = this.layoutControl;
			this.btnOk.TabIndex = 0;
			this.btnOk.Text = "OK";
			// 
			// ceSAVEME
			// 
			this.ceSAVEME.Location = new System.Drawing.Point(10, 142);
			this.ceSAVEME.Name = "checkSAVEME";
			this.ceSAVEME.Properties.Caption = "Запомнить пароль";
			this.ceSAVEME.Size = new System.Drawing.Size(140, 19);
			this.ceSAVEME.StyleController = this.layoutControl;
			this.ceSAVEME.TabIndex = 3;
			// 
			// txOWNER
			// 
			this.txOWNER.Location = new System.Drawing.Point(155, 10);
			this.txOWNER.Name = "tePROVIDERNAME";
			this.txOWNER.Properties.ReadOnly = true;
			this.txOWNER.Size = new System.Drawing.Size(164, 20);
			this.txOWNER.StyleController = this.layoutControl;
			this.txOWNER.TabIndex = 0;
			this.txOWNER.TabStop = false;
			// 
			// txPIN
			// 
			this.txPIN.EditValue = "";
			this.txPIN.Location = new System.Drawing.Point(155, 106);
			this.txPIN.Name = "teREQUESTPIN";
			this.txPIN.Properties.Appearance.Font = new System.Drawing.Font("Consolas", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 204);
			this.txPIN.Properties.Appearance.Options.UseFont = true;
			this.txPIN.Properties.MaxLength = 80;
			this.txPIN.Properties.PasswordChar = '*';
			this.txPIN.Size = new System.Drawing.Size(60, 32);
			this.txPIN.StyleController = this.layoutControl;
			this.txPIN.TabIndex = 2;
			// 
			// txCARDID
			// 
			this.txCARDID.Location = new System.Drawing.Point(155, 34);
			this.txCARDID.Name = "teCARDID";
			this.txCARDID.Properties.MaxLength = 80;
			this.txCARDID.Properties.ReadOnly = true;
			this.txCARDID.Size = new System.Drawing.Size(164, 20);
			this.txCARDID.StyleController = this.layoutControl;
			this.txCARDID.TabIndex = 1;
			this.txCARDID.TabStop = false;
			// 
			// layoutControlGroupRoot
			// 
			this.layoutControlGroupRoot.CustomizationFormText = "Root";
			this.layoutControlGroupRoot.EnableIndentsWithoutBorders = DefaultBoolean.False;
			this.layoutControlGroupRoot.GroupBordersVisible = false;
			this.layoutControlGroupRoot.Items.AddRange(new BaseLayoutItem[] {
            this.itemCardId,
            this.itemPin,
            this.itemOwner,
            this.itemPicture,
            this.itemOk,
            this.itemCancel,
            this.itemSaveMe,
            this.itemDateExpire,
            this.itemProducer,
            this.emptySpaceItem1});
			this.layoutControlGroupRoot.Location = new System.Drawing.Point(0, 0);
			this.layoutControlGroupRoot.Name = "Root";
			this.layoutControlGroupRoot.Padding = new DevExpress.XtraLayout.Utils.Padding(8, 8, 8, 8);
			this.layoutControlGroupRoot.Size = new System.Drawing.Size(329, 177);
			this.layoutControlGroupRoot.TextVisible = false;
			// 
			// itemCardId
			// 
			this.itemCardId.Control = this.txCARDID;
			this.itemCardId.CustomizationFormText = "ID карточки:";
			this.itemCardId.Location = new System.Drawing.Point(68, 24);
			this.itemCardId.Name = "itemCARDID";
			this.itemCardId.Size = new System.Drawing.Size(245, 24);
			this.itemCardId.Text = "ID карточки:";
			this.itemCardId.TextSize = new System.Drawing.Size(74, 13);
			// 
			// itemPin
			// 
			this.itemPin.Control = this.txPIN;
			this.itemPin.CustomizationFormText = "PIN-code:";
			this.itemPin.Location = new System.Drawing.Point(68, 96);
			this.itemPin.Name = "itemREQUESTPIN";
			this.itemPin.Size = new System.Drawing.Size(141, 36);
			this.itemPin.Text = "Пин-код:";
			this.itemPin.TextSize = new System.Drawing.Size(74, 13);
			// 
			// itemOwner
			// 
			this.itemOwner.Control = this.txOWNER;
			this.itemOwner.CustomizationFormText = "Производитель";
			this.itemOwner.Location = new System.Drawing.Point(68, 0);
			this.itemOwner.Name = "itemOWNER";
			this.itemOwner.Size = new System.Drawing.Size(245, 24);
			this.itemOwner.Text = "Производитель";
			this.itemOwner.TextSize = new System.Drawing.Size(74, 13);
			// 
			// itemPicture
			// 
			this.itemPicture.AllowHotTrack = false;
			this.itemPicture.CustomizationFormText = "lciPic";
			this.itemPicture.Image = global::AutoGRAPHTacho.UI.Properties.Resources.uv;
			this.itemPicture.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
			this.itemPicture.Location = new System.Drawing.Point(0, 0);
			this.itemPicture.MaxSize = new System.Drawing.Size(68, 0);
			this.itemPicture.MinSize = new System.Drawing.Size(68, 10);
			this.itemPicture.Name = "lciPic";
			this.itemPicture.Size = new System.Drawing.Size(68, 132);
			this.itemPicture.SizeConstraintsType = SizeConstraintsType.Custom;
			this.itemPicture.Text = "lciPic";
			this.itemPicture.TextSize = new System.Drawing.Size(74, 0);
			this.itemPicture.TextVisible = true;
			// 
			// itemOk
			// 
			this.itemOk.Control = this.btnOk;
			this.itemOk.CustomizationFormText = "itemOK";
			this.itemOk.Location = new System.Drawing.Point(144, 132);
			this.itemOk.MaxSize = new System.Drawing.Size(82, 26);
			this.itemOk.MinSize = new System.Drawing.Size(82, 26);
			this.itemOk.Name = "itemOK";
			this.itemOk.Size = new System.Drawing.Size(82, 29);
			this.itemOk.SizeConstraintsType = SizeConstraintsType.Custom;
			this.itemOk.TextSize = new System.Drawing.Size(0, 0);
			this.itemOk.TextVisible = false;
			// 
			// itemCancel
			// 
			this.itemCancel.Control = this.btnCancel;
			this.itemCancel.CustomizationFormText = "itemCANCEL";
			this.itemCancel.Location = new System.Drawing.Point(226, 132);
			this.itemCancel.MaxSize = new System.Drawing.Size(87, 26);
			this.itemCancel.MinSize = new System.Drawing.Size(87, 26);
			this.itemCancel.Name = "itemCANCEL";
			this.itemCancel.Size = new System.Drawing.Size(87, 29);
			this.itemCancel.SizeConstraintsType = SizeConstraintsType.Custom;
			this.itemCancel.TextSize = new System.Drawing.Size(0, 0);
			this.itemCancel.TextVisible = false;
			// 
			// itemSaveMe
			// 
			this.itemSaveMe.Control = this.ceSAVEME;
			this.itemSaveMe.CustomizationFormText = "Save Pin";
			this.itemSaveMe.Location = new System.Drawing.Point(0, 132);
			this.itemSaveMe.Name = "itemSAVEME";
			this.itemSaveMe.Size = new System.Drawing.Size(144, 29);
			this.itemSaveMe.TextSize = new System.Drawing.Size(0, 0);
			this.itemSaveMe.TextVisible = false;
			// 
			// itemDateExpire
			// 
			this.itemDateExpire.Control = this.txDATEEXPIRE;
			this.itemDateExpire.Location = new System.Drawing.Point(68, 48);
			this.itemDateExpire.Name = "itemDATEEXPIRE";
			this.itemDateExpire.Size = new System.Drawing.Size(245, 24);
			this.itemDateExpire.Text = "Дата окончания";
			this.itemDateExpire.TextSize = new System.Drawing.Size(74, 13);
			// 
			// itemProducer
			// 
			this.itemProducer.Control = this.txPRODUCER;
			this.itemProducer.Location = new System.Drawing.Point(68, 72);
			this.itemProducer.Name = "itemPRODUCER";
			this.itemProducer.Size = new System.Drawing.Size(245, 24);
			this.itemProducer.Text = "Разработчик";
			this.itemProducer.TextSize = new System.Drawing.Size(74, 13);
			// 
			// emptySpaceItem1
			// 
			this.emptySpaceItem1.AllowHotTrack = false;
			this.emptySpaceItem1.Location = new System.Drawing.Point(209, 96);
			this.emptySpaceItem1.Name = "emptySpaceItem1";
			this.emptySpaceItem1.Size = new System.Drawing.Size(104, 36);
			this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
			// 
			// EnterPinCode
			// 
			this.AcceptButton = this.btnOk;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(327, 175);
			this.ControlBox = false;
			this.Controls.Add(this.layoutControl);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "EnterPinCodeForm";
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "Авторизация на карточке водителя";
			this.Load += new System.EventHandler(this.EnterPinCode_Load);
			((System.ComponentModel.ISupportInitialize)(this.layoutControl)).EndInit();
			this.layoutControl.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.txPRODUCER.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txDATEEXPIRE.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ceSAVEME.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txOWNER.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txPIN.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txCARDID.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupRoot)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.itemCardId)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.itemPin)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.itemOwner)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.itemPicture)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.itemOk)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.itemCancel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.itemSaveMe)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.itemDateExpire)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.itemProducer)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion
        private System.ComponentModel.IContainer components;
        private LayoutControl layoutControl;
        private SimpleButton btnCancel;
        /// <summary>
        /// Carries DialogResult.OK and is the AcceptButton, so pressing Enter closes the form with
        /// OK.
        /// </summary>
        private SimpleButton btnOk;
        /// <summary>
        /// These editors are public so the caller can fill in the card details before showing the
        /// dialog and read the PIN and remember choice after it closes.
        /// </summary>
        public CheckEdit ceSAVEME;
        public TextEdit txOWNER;
        public TextEdit txPIN;
        public TextEdit txCARDID;
        private LayoutControlGroup layoutControlGroupRoot;
        private LayoutControlItem itemCardId;
        private LayoutControlItem itemPin;
        private LayoutControlItem itemOwner;
        private LayoutControlItem itemSaveMe;
        private EmptySpaceItem itemPicture;
        private LayoutControlItem itemOk;
        private LayoutControlItem itemCancel;
        private LayoutControlItem itemDateExpire;
        private LayoutControlItem itemProducer;
        private EmptySpaceItem emptySpaceItem1;
        /// <summary>
        /// Internal, so only code in this assembly can fill the producer and expiry fields.
        /// </summary>
        internal TextEdit txPRODUCER;
        internal TextEdit txDATEEXPIRE;
    }
}
