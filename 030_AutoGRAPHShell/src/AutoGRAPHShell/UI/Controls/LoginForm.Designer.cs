using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraLayout;
using DevExpress.XtraWaitForm;

namespace AutoGRAPHShell.UI.Controls
{
	partial class LoginForm
	{
		protected override void Dispose(Boolean disposing)
		{
			if (disposing && components != null)
				components.Dispose();

			base.Dispose(disposing);
		}

		void InitializeComponent()
		{
			passwordTextEdit = new TextEdit();
			dataSourceParamsControl = new LayoutControl();
			progressPanel = new ProgressPanel();
			errorsTextEdit = new ButtonEdit();
			btnLoginSkip = new SimpleButton();
			hostTextEdit = new TextEdit();
			okButton = new SimpleButton();
			rememberPasswordCheckEdit = new CheckEdit();
			cancelButton = new SimpleButton();
			winCheckEdit = new CheckEdit();
			userNameEdit = new ComboBoxEdit();
			rootGroup = new LayoutControlGroup();
			mainGroup = new LayoutControlGroup();
			layoutControlItem11 = new LayoutControlItem();
			secondaryConnectionInfoGroup = new LayoutControlGroup();
			layoutControlItem15 = new LayoutControlItem();
			layoutControlItem5 = new LayoutControlItem();
			layoutControlItem14 = new LayoutControlItem();
			layoutControlItem7 = new LayoutControlItem();
			layoutControlItem6 = new LayoutControlItem();
			emptySpaceItem3 = new EmptySpaceItem();
			layoutControlItem9 = new LayoutControlItem();
			layoutControlItem1 = new LayoutControlItem();
			emptySpaceItem2 = new EmptySpaceItem();
			layoutControlItem3 = new LayoutControlItem();
			progressLayoutControlItem = new LayoutControlItem();
			((ISupportInitialize)DxErrorProvider).BeginInit();
			((ISupportInitialize)passwordTextEdit.Properties).BeginInit();
			((ISupportInitialize)dataSourceParamsControl).BeginInit();
			dataSourceParamsControl.SuspendLayout();
			((ISupportInitialize)errorsTextEdit.Properties).BeginInit();
			((ISupportInitialize)hostTextEdit.Properties).BeginInit();
			((ISupportInitialize)rememberPasswordCheckEdit.Properties).BeginInit();
			((ISupportInitialize)winCheckEdit.Properties).BeginInit();
			((ISupportInitialize)userNameEdit.Properties).BeginInit();
			((ISupportInitialize)rootGroup).BeginInit();
			((ISupportInitialize)mainGroup).BeginInit();
			((ISupportInitialize)layoutControlItem11).BeginInit();
			((ISupportInitialize)secondaryConnectionInfoGroup).BeginInit();
			((ISupportInitialize)layoutControlItem15).BeginInit();
			((ISupportInitialize)layoutControlItem5).BeginInit();
			((ISupportInitialize)layoutControlItem14).BeginInit();
			((ISupportInitialize)layoutControlItem7).BeginInit();
			((ISupportInitialize)layoutControlItem6).BeginInit();
			((ISupportInitialize)emptySpaceItem3).BeginInit();
			((ISupportInitialize)layoutControlItem9).BeginInit();
			((ISupportInitialize)layoutControlItem1).BeginInit();
			((ISupportInitialize)emptySpaceItem2).BeginInit();
			((ISupportInitialize)layoutControlItem3).BeginInit();
			((ISupportInitialize)progressLayoutControlItem).BeginInit();
			SuspendLayout();
			
		//
		// passwordTextEdit
		//
			DxErrorProvider.SetIconAlignment(passwordTextEdit, ErrorIconAlignment.MiddleRight);
			passwordTextEdit.Location = new Point(61, 96);
			passwordTextEdit.Name = "passwordTextEdit";
			passwordTextEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
			passwordTextEdit.Properties.EditValueChangedDelay = 400;
			passwordTextEdit.Properties.EditValueChangedFiringMode = EditValueChangedFiringMode.Buffered;
			passwordTextEdit.Properties.PasswordChar = '•';
			passwordTextEdit.Size = new Size(214, 20);
			passwordTextEdit.StyleController = dataSourceParamsControl;
			passwordTextEdit.TabIndex = 12;
			passwordTextEdit.EditValueChanged += TextEdit_EditValueChanged;
			
		//
		// dataSourceParamsControl
		//
			dataSourceParamsControl.AllowCustomization = false;
			dataSourceParamsControl.AutoScroll = false;
			dataSourceParamsControl.Controls.Add(progressPanel);
			dataSourceParamsControl.Controls.Add(errorsTextEdit);
			dataSourceParamsControl.Controls.Add(btnLoginSkip);
			dataSourceParamsControl.Controls.Add(hostTextEdit);
			dataSourceParamsControl.Controls.Add(passwordTextEdit);
			dataSourceParamsControl.Controls.Add(okButton);
			dataSourceParamsControl.Controls.Add(rememberPasswordCheckEdit);
			dataSourceParamsControl.Controls.Add(cancelButton);
			dataSourceParamsControl.Controls.Add(winCheckEdit);
			dataSourceParamsControl.Controls.Add(userNameEdit);
			dataSourceParamsControl.Dock = DockStyle.Fill;
			dataSourceParamsControl.Location = new Point(5, 5);
			dataSourceParamsControl.Name = "dataSourceParamsControl";
			dataSourceParamsControl.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new Rectangle(815, 562, 912, 524);
			dataSourceParamsControl.Root = rootGroup;
			dataSourceParamsControl.Size = new Size(283, 220);
			dataSourceParamsControl.TabIndex = 4;
			dataSourceParamsControl.Text = "";
			
		//
		// progressPanel1
		//
			progressPanel.Appearance.BackColor = Color.Transparent;
			progressPanel.Appearance.Options.UseBackColor = true;
			progressPanel.BarAnimationElementThickness = 2;
			progressPanel.Caption = "Пожалуйста, подождите...";
			progressPanel.ContentAlignment = ContentAlignment.MiddleCenter;
			progressPanel.Description = "Проверка подключения...";
			progressPanel.Location = new Point(2, 202);
			progressPanel.Name = "progressPanel1";
			progressPanel.Size = new Size(279, 16);
			progressPanel.StyleController = dataSourceParamsControl;
			progressPanel.TabIndex = 101;
			progressPanel.Click += RedirectToPortalLabel_Click;
			
		//
		// errorsTextEdit
		//
			errorsTextEdit.Location = new Point(8, 50);
			errorsTextEdit.Name = "errorsTextEdit";
			errorsTextEdit.Properties.AllowFocused = false;
			errorsTextEdit.Properties.Appearance.BackColor = Color.Transparent;
			errorsTextEdit.Properties.Appearance.Options.UseBackColor = true;
			errorsTextEdit.Properties.BorderStyle = BorderStyles.NoBorder;
			errorsTextEdit.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
			errorsTextEdit.Size = new Size(267, 18);
			errorsTextEdit.StyleController = dataSourceParamsControl;
			errorsTextEdit.TabIndex = 10;
			errorsTextEdit.TabStop = false;
			errorsTextEdit.TextChanged += LayoutControlItem_TextChanged;
			
		//
		// btnLoginSkip
		//
			btnLoginSkip.AutoWidthInLayoutControl = true;
			btnLoginSkip.Location = new Point(2, 176);
			btnLoginSkip.Name = "btnLoginSkip";
			btnLoginSkip.Padding = new Padding(7, 0, 7, 0);
			btnLoginSkip.Size = new Size(107, 22);
			btnLoginSkip.StyleController = dataSourceParamsControl;
			btnLoginSkip.TabIndex = 40;
			btnLoginSkip.Text = "Вход без учетных данных";
			btnLoginSkip.Click += BtnConnect_Click;
			
		//
		// hostTextEdit
		//
			hostTextEdit.Location = new Point(43, 2);
			hostTextEdit.Name = "hostTextEdit";
			hostTextEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
			hostTextEdit.Properties.EditValueChangedDelay = 400;
			hostTextEdit.Properties.EditValueChangedFiringMode = EditValueChangedFiringMode.Buffered;
			hostTextEdit.Properties.ReadOnly = true;
			hostTextEdit.Size = new Size(238, 20);
			hostTextEdit.StyleController = dataSourceParamsControl;
			hostTextEdit.TabIndex = 12;
			hostTextEdit.EditValueChanged += TextEdit_EditValueChanged;
			
		//
		// okButton
		//
			okButton.AutoWidthInLayoutControl = true;
			okButton.Location = new Point(185, 176);
			okButton.Name = "okButton";
			okButton.Padding = new Padding(7, 0, 7, 0);
			okButton.Size = new Size(37, 22);
			okButton.StyleController = dataSourceParamsControl;
			okButton.TabIndex = 49;
			okButton.Text = "OK";
			okButton.Click += BtnOk_Click;
			
		//
		// rememberPasswordCheckEdit
		//
			rememberPasswordCheckEdit.Location = new Point(8, 120);
			rememberPasswordCheckEdit.Name = "rememberPasswordCheckEdit";
			rememberPasswordCheckEdit.Properties.Caption = "Запомнить пароль";
			rememberPasswordCheckEdit.Size = new Size(267, 19);
			rememberPasswordCheckEdit.StyleController = dataSourceParamsControl;
			rememberPasswordCheckEdit.TabIndex = 13;
			
		//
		// cancelButton
		//
			cancelButton.AutoWidthInLayoutControl = true;
			cancelButton.DialogResult = DialogResult.Cancel;
			cancelButton.Location = new Point(226, 176);
			cancelButton.Name = "cancelButton";
			cancelButton.Padding = new Padding(7, 0, 7, 0);
			cancelButton.Size = new Size(55, 22);
			cancelButton.StyleController = dataSourceParamsControl;
			cancelButton.TabIndex = 50;
			cancelButton.Text = "Отмена";
			
		//
		// winCheckEdit
		//
			winCheckEdit.Location = new Point(8, 143);
			winCheckEdit.Name = "winCheckEdit";
			winCheckEdit.Properties.Caption = "Проверка подлинности Windows";
			winCheckEdit.Size = new Size(267, 19);
			winCheckEdit.StyleController = dataSourceParamsControl;
			winCheckEdit.TabIndex = 14;
			winCheckEdit.CheckedChanged += win_CheckedChanged;
			
		//
		// userNameEdit
		//
			DxErrorProvider.SetIconAlignment(userNameEdit, ErrorIconAlignment.MiddleRight);
			userNameEdit.Location = new Point(61, 72);
			userNameEdit.Name = "userNameEdit";
			userNameEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
			userNameEdit.Properties.Buttons.AddRange(new EditorButton[] {
				new EditorButton(ButtonPredefines.Combo)});
			userNameEdit.Properties.EditValueChangedDelay = 400;
			userNameEdit.Properties.EditValueChangedFiringMode = EditValueChangedFiringMode.Buffered;
			userNameEdit.Size = new Size(214, 20);
			userNameEdit.StyleController = dataSourceParamsControl;
			userNameEdit.TabIndex = 11;
			userNameEdit.EditValueChanged += UserNameEdit_EditValueChanged;
			
		//
		// Root
		//
			rootGroup.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
			rootGroup.GroupBordersVisible = false;
			rootGroup.Items.AddRange(new BaseLayoutItem[] {
				mainGroup,
				progressLayoutControlItem});
			rootGroup.Name = "Root";
			rootGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
			rootGroup.Size = new Size(283, 220);
			rootGroup.TextVisible = false;
			
		//
		// mainGroup
		//
			mainGroup.GroupBordersVisible = false;
			mainGroup.Items.AddRange(new BaseLayoutItem[] {
				layoutControlItem11,
				secondaryConnectionInfoGroup,
				emptySpaceItem3,
				layoutControlItem9,
				layoutControlItem1,
				emptySpaceItem2,
				layoutControlItem3});
			mainGroup.Location = new Point(0, 0);
			mainGroup.Name = "progressPanel1";
			mainGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
			mainGroup.Size = new Size(283, 200);
			mainGroup.Text = "";
			mainGroup.TextVisible = false;
			
		//
		// layoutControlItem11
		//
			layoutControlItem11.Control = cancelButton;
			layoutControlItem11.Location = new Point(224, 174);
			layoutControlItem11.Name = "layoutControlItem11";
			layoutControlItem11.Size = new Size(59, 26);
			layoutControlItem11.Text = "";
			layoutControlItem11.TextSize = new Size(0, 0);
			layoutControlItem11.TextVisible = false;
			
		//
		// secondaryConnectionInfoGroup
		//
			secondaryConnectionInfoGroup.Items.AddRange(new BaseLayoutItem[] {
				layoutControlItem15,
				layoutControlItem5,
				layoutControlItem14,
				layoutControlItem7,
				layoutControlItem6});
			secondaryConnectionInfoGroup.Location = new Point(0, 24);
			secondaryConnectionInfoGroup.Name = "secondaryConnectionInfoGroup";
			secondaryConnectionInfoGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(3, 3, 3, 3);
			secondaryConnectionInfoGroup.Size = new Size(283, 146);
			secondaryConnectionInfoGroup.Text = "Параметры доступа к серверу";
			
		//
		// layoutControlItem15
		//
			layoutControlItem15.Control = winCheckEdit;
			layoutControlItem15.Location = new Point(0, 93);
			layoutControlItem15.Name = "layoutControlItem15";
			layoutControlItem15.Size = new Size(271, 23);
			layoutControlItem15.Text = "";
			layoutControlItem15.TextSize = new Size(0, 0);
			layoutControlItem15.TextVisible = false;
			
		//
		// layoutControlItem5
		//
			layoutControlItem5.Control = userNameEdit;
			layoutControlItem5.Location = new Point(0, 22);
			layoutControlItem5.Name = "layoutControlItem5";
			layoutControlItem5.Size = new Size(271, 24);
			layoutControlItem5.Text = "Имя пользователя:";
			layoutControlItem5.TextSize = new Size(50, 13);
			
		//
		// layoutControlItem14
		//
			layoutControlItem14.Control = errorsTextEdit;
			layoutControlItem14.Location = new Point(0, 0);
			layoutControlItem14.Name = "layoutControlItem14";
			layoutControlItem14.Size = new Size(271, 22);
			layoutControlItem14.Text = "";
			layoutControlItem14.TextSize = new Size(0, 0);
			layoutControlItem14.TextVisible = false;
			
		//
		// layoutControlItem7
		//
			layoutControlItem7.Control = passwordTextEdit;
			layoutControlItem7.Location = new Point(0, 46);
			layoutControlItem7.Name = "layoutControlItem7";
			layoutControlItem7.Size = new Size(271, 24);
			layoutControlItem7.Text = "Пароль:";
			layoutControlItem7.TextSize = new Size(50, 13);
			
		//
		// layoutControlItem6
		//
			layoutControlItem6.Control = rememberPasswordCheckEdit;
			layoutControlItem6.Location = new Point(0, 70);
			layoutControlItem6.Name = "layoutControlItem6";
			layoutControlItem6.Size = new Size(271, 23);
			layoutControlItem6.Text = "";
			layoutControlItem6.TextSize = new Size(0, 0);
			layoutControlItem6.TextVisible = false;
			
		//
		// emptySpaceItem3
		//
			emptySpaceItem3.AllowHotTrack = false;
			emptySpaceItem3.Location = new Point(0, 170);
			emptySpaceItem3.MinSize = new Size(1, 1);
			emptySpaceItem3.Name = "emptySpaceItem3";
			emptySpaceItem3.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
			emptySpaceItem3.Size = new Size(283, 4);
			emptySpaceItem3.SizeConstraintsType = SizeConstraintsType.Custom;
			emptySpaceItem3.Text = "";
			emptySpaceItem3.TextSize = new Size(0, 0);
			
		//
		// layoutControlItem9
		//
			layoutControlItem9.Control = btnLoginSkip;
			layoutControlItem9.Location = new Point(0, 174);
			layoutControlItem9.Name = "layoutControlItem9";
			layoutControlItem9.Size = new Size(111, 26);
			layoutControlItem9.Text = "";
			layoutControlItem9.TextSize = new Size(0, 0);
			layoutControlItem9.TextVisible = false;
			
		//
		// layoutControlItem1
		//
			layoutControlItem1.Control = okButton;
			layoutControlItem1.Location = new Point(183, 174);
			layoutControlItem1.Name = "layoutControlItem1";
			layoutControlItem1.Size = new Size(41, 26);
			layoutControlItem1.Text = "";
			layoutControlItem1.TextSize = new Size(0, 0);
			layoutControlItem1.TextVisible = false;
			
		//
		// emptySpaceItem2
		//
			emptySpaceItem2.AllowHotTrack = false;
			emptySpaceItem2.Location = new Point(111, 174);
			emptySpaceItem2.MinSize = new Size(1, 1);
			emptySpaceItem2.Name = "emptySpaceItem2";
			emptySpaceItem2.Size = new Size(72, 26);
			emptySpaceItem2.SizeConstraintsType = SizeConstraintsType.Custom;
			emptySpaceItem2.Text = "";
			emptySpaceItem2.TextSize = new Size(0, 0);
			
		//
		// layoutControlItem3
		//
			layoutControlItem3.Control = hostTextEdit;
			layoutControlItem3.Location = new Point(0, 0);
			layoutControlItem3.Name = "layoutControlItem3";
			layoutControlItem3.Size = new Size(283, 24);
			layoutControlItem3.Text = "Сервер:";
			layoutControlItem3.TextAlignMode = TextAlignModeItem.CustomSize;
			layoutControlItem3.TextSize = new Size(36, 13);
			layoutControlItem3.TextToControlDistance = 5;
			
		//
		// progressLayoutControlItem
		//
			progressLayoutControlItem.Control = progressPanel;
			progressLayoutControlItem.Location = new Point(0, 200);
			progressLayoutControlItem.MinSize = new Size(54, 20);
			progressLayoutControlItem.Name = "progressLayoutControlItem";
			progressLayoutControlItem.Size = new Size(283, 20);
			progressLayoutControlItem.SizeConstraintsType = SizeConstraintsType.Custom;
			progressLayoutControlItem.Text = "";
			progressLayoutControlItem.TextSize = new Size(0, 0);
			progressLayoutControlItem.TextVisible = false;
			progressLayoutControlItem.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
			
		//
		// LoginForm
		//
			AcceptButton = okButton;
			AutoScaleDimensions = new SizeF(6F, 13F);
			AutoScaleMode = AutoScaleMode.Font;
			AutoValidate = AutoValidate.EnableAllowFocusChange;
			CancelButton = cancelButton;
			ClientSize = new Size(293, 230);
			Controls.Add(dataSourceParamsControl);
			FormBorderStyle = FormBorderStyle.FixedSingle;
			MaximizeBox = false;
			MaximumSize = new Size(309, 269);
			MinimizeBox = false;
			MinimumSize = new Size(309, 269);
			Name = "LoginForm";
			Padding = new Padding(5);
			ShowIcon = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			Text = "Подключение к серверу";
			Load += LoginForm_Load;
			Shown += LoginForm_Shown;
			TextChanged += LayoutControlItem_TextChanged;
			((ISupportInitialize)DxErrorProvider).EndInit();
			((ISupportInitialize)passwordTextEdit.Properties).EndInit();
			((ISupportInitialize)dataSourceParamsControl).EndInit();
			dataSourceParamsControl.ResumeLayout(false);
			((ISupportInitialize)errorsTextEdit.Properties).EndInit();
			((ISupportInitialize)hostTextEdit.Properties).EndInit();
			((ISupportInitialize)rememberPasswordCheckEdit.Properties).EndInit();
			((ISupportInitialize)winCheckEdit.Properties).EndInit();
			((ISupportInitialize)userNameEdit.Properties).EndInit();
			((ISupportInitialize)rootGroup).EndInit();
			((ISupportInitialize)mainGroup).EndInit();
			((ISupportInitialize)layoutControlItem11).EndInit();
			((ISupportInitialize)secondaryConnectionInfoGroup).EndInit();
			((ISupportInitialize)layoutControlItem15).EndInit();
			((ISupportInitialize)layoutControlItem5).EndInit();
			((ISupportInitialize)layoutControlItem14).EndInit();
			((ISupportInitialize)layoutControlItem7).EndInit();
			((ISupportInitialize)layoutControlItem6).EndInit();
			((ISupportInitialize)emptySpaceItem3).EndInit();
			((ISupportInitialize)layoutControlItem9).EndInit();
			((ISupportInitialize)layoutControlItem1).EndInit();
			((ISupportInitialize)emptySpaceItem2).EndInit();
			((ISupportInitialize)layoutControlItem3).EndInit();
			((ISupportInitialize)progressLayoutControlItem).EndInit();
			ResumeLayout(false);
		}

		IContainer components;
		TextEdit passwordTextEdit;
		SimpleButton okButton;
		SimpleButton cancelButton;
		LayoutControl dataSourceParamsControl;
		LayoutControlGroup rootGroup;
		LayoutControlItem layoutControlItem1;
		LayoutControlItem layoutControlItem11;
		CheckEdit rememberPasswordCheckEdit;
		SimpleButton btnLoginSkip;
		LayoutControlItem layoutControlItem9;
		CheckEdit winCheckEdit;
		EmptySpaceItem emptySpaceItem3;
		EmptySpaceItem emptySpaceItem2;
		ButtonEdit errorsTextEdit;
		LayoutControlGroup secondaryConnectionInfoGroup;
		LayoutControlItem layoutControlItem15;
		LayoutControlItem layoutControlItem5;
		LayoutControlItem layoutControlItem14;
		LayoutControlItem layoutControlItem7;
		LayoutControlItem layoutControlItem6;
		LayoutControlGroup mainGroup;
		ProgressPanel progressPanel;
		LayoutControlItem progressLayoutControlItem;
		ComboBoxEdit userNameEdit;
		TextEdit hostTextEdit;
		LayoutControlItem layoutControlItem3;
	}
}
