/*
 * Text-box editor for a StringParameter. The constructor applies the parameter's length limit and
 * regex mask to a DevExpress TextEdit. Each edit is reported through a buffered change event that
 * revalidates the box first, and GetStringValue hands the text to the parameter for conversion.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using AutoGRAPHShell.Modules.DeviceCommandSender.Commands.Parameters;
using DevExpress.Utils.Controls;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;


namespace AutoGRAPHShell.UI.Modules.DeviceCommandSender.Controls.Parameters {
	public class StringParameterControl : ParameterControl {
		private readonly StringParameter stringParameter;
		private System.ComponentModel.IContainer components = null;
		private TextEdit textBox;
		protected override IXtraResizableControl XtraResizableControl => this.textBox;

		#region Constructors

		[System.Obsolete("Для переводов. Используй с параметрами", true)]
		public StringParameterControl() {
			InitializeComponent();
		}
		public StringParameterControl(StringParameter parameter) : base(parameter) {
			InitializeComponent();
			stringParameter = parameter;
			// A value of zero or less leaves the TextEdit's MaxLength at its default.
			if (stringParameter.MaxLength > 0) {
				textBox.Properties.MaxLength = stringParameter.MaxLength;
			}
			if (!string.IsNullOrEmpty(stringParameter.Mask)) {
				textBox.Properties.Mask.EditMask = stringParameter.Mask;
				textBox.Properties.Mask.MaskType = MaskType.RegEx;
			}
		}
		#endregion

		public override string GetStringValue() {
			return stringParameter.GetStringValue(textBox.Text);
		}


		/// <summary>
		/// The change event is buffered with a 300 ms delay, so this runs once typing pauses rather
		/// than on each keystroke, and validation runs before ValueChanged is raised.
		/// </summary>
		private void OnValueChanged(object sender, EventArgs e)
		{
			textBox.DoValidate();
			OnValueChanged();
		}


		private void OnTextBoxValidating(object sender, CancelEventArgs e) {
			// Empty text fails validation only when the parameter disallows empty values, and
			// cancelling marks that validation as failed.
			if (stringParameter.AllowEmpty || !string.IsNullOrEmpty(textBox.Text)) {
				return;
			}
			e.Cancel = true;
		}


		protected override void Dispose(bool disposing) {
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}


		private void InitializeComponent() {
			this.textBox = new DevExpress.XtraEditors.TextEdit();
			((System.ComponentModel.ISupportInitialize)(this.textBox.Properties)).BeginInit();
			this.SuspendLayout();
			this.textBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.textBox.Location = new System.Drawing.Point(0, 0);
			this.textBox.Name = "textBox";
			this.textBox.Properties.EditValueChangedDelay = 300;
			this.textBox.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Buffered;
			this.textBox.Properties.Mask.BeepOnError = true;
			this.textBox.Properties.Mask.UseMaskAsDisplayFormat = true;
			this.textBox.Size = new System.Drawing.Size(244, 20);
			this.textBox.TabIndex = 0;
			this.textBox.EditValueChanged += new System.EventHandler(this.OnValueChanged);
			this.textBox.Validating += new System.ComponentModel.CancelEventHandler(this.OnTextBoxValidating);
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.textBox);
			this.Name = "StringParameterControl";
			this.Size = new System.Drawing.Size(244, 66);
			((System.ComponentModel.ISupportInitialize)(this.textBox.Properties)).EndInit();
			this.ResumeLayout(false);
		}
	}
}
