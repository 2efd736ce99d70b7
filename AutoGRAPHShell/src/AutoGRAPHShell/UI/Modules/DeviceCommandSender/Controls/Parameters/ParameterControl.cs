/*
 * Base WinForms control for editing one command parameter, plus a factory that picks the concrete
 * editor from the parameter's runtime type. Create walks the BasedOn table and builds the control
 * for the first key type the parameter is an instance of. Subclasses pass the parameter to the
 * protected constructor and expose their inner DevExpress editor through XtraResizableControl, to
 * which the size, caption and Changed members forward. Subclasses raise ValueChanged through
 * OnValueChanged and override GetStringValue to return the edited value as text.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using AutoGRAPHShell.Modules.DeviceCommandSender.Commands.Parameters;
using DevExpress.Utils.Controls;


namespace AutoGRAPHShell.UI.Modules.DeviceCommandSender.Controls.Parameters {
	public class ParameterControl : UserControl, IXtraResizableControl {
		protected readonly ParameterBase Parameter;

		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Keys are matched with IsInstanceOfType, so a type derived from a key, such as any
		/// CoordinatesParameterBase subclass, also maps to that key's control.
		/// </summary>
		private static readonly Dictionary<Type, Func<ParameterBase, ParameterControl>> BasedOn =
			new Dictionary<Type, Func<ParameterBase, ParameterControl>>{
				{typeof(IntParameter), p => new IntParameterControl((IntParameter) p)},
				{typeof(StringParameter), p => new StringParameterControl((StringParameter) p)},
				{typeof(CoordinatesParameterBase), p => new CoordinatesParameterControl((CoordinatesParameterBase) p)},
				{typeof(StringEnumParameter), p => new StringEnumParameterControl((StringEnumParameter) p)},
				{typeof(CheckBoxesParameter), p => new CheckBoxesParameterControl((CheckBoxesParameter) p)}
			};

		public virtual string ParameterName {
			get { return Parameter.Name; }
		}

		public virtual string ParameterDescription {
			get { return Parameter.Description; }
		}

		[DefaultValue(false)]
		public override bool AutoSize {
			get { return base.AutoSize; }
			set { base.AutoSize = value; }
		}


		public event EventHandler Changed {
			add { XtraResizableControl.Changed += value; }
			remove { XtraResizableControl.Changed -= value; }
		}


		/// <summary>
		/// This returns null here, and each subclass returns its editor instead; MinSize, MaxSize,
		/// IsCaptionVisible and Changed all depend on that override.
		/// </summary>
		protected virtual IXtraResizableControl XtraResizableControl {
			get { return null; }
		}


		public Size MinSize {
			get { return XtraResizableControl.MinSize; }
		}


		public Size MaxSize {
			get { return XtraResizableControl.MaxSize; }
		}


		public bool IsCaptionVisible {
			get { return XtraResizableControl.IsCaptionVisible; }
		}


		#region ValueChanged

		public event EventHandler ValueChanged;

		#endregion

		[Obsolete("Для дизайнера и переводов. Используй статичный ParameterControl.Create(parameter)", true)]
		public ParameterControl() {
			InitializeComponent();
		}


		protected ParameterControl(ParameterBase parameter) {
			if (parameter == null) {
				throw new ArgumentNullException("Пустой аргумент");
			}
			// GrowOnly lets the control enlarge to fit its editor but never shrink below its
			// designed size.
			AutoSize = true;
			AutoSizeMode = AutoSizeMode.GrowOnly;
			InitializeComponent();
			Parameter = parameter;
		}


		/// <summary>
		/// A null parameter matches no key, so it ends in the ArgumentException rather than an
		/// ArgumentNullException.
		/// </summary>
		public static ParameterControl Create(ParameterBase parameter) {
			foreach (var key in BasedOn.Keys) {
				if (key.IsInstanceOfType(parameter)) {
					return BasedOn[key].Invoke(parameter);
				}
			}
			throw new ArgumentException("Добавить");
		}


		/// <summary>
		/// This is wired to Load, so the child editors are validated once as soon as the control is
		/// loaded.
		/// </summary>
		private void OnValidating(object sender, EventArgs e) {
			ValidateChildren();
		}


		public virtual string GetStringValue() {
			return string.Empty;
		}


		protected virtual void OnValueChanged() {
			var handler = ValueChanged;
			if (handler == null) {
				return;
			}
			handler(this, EventArgs.Empty);
		}


		protected override void Dispose(bool disposing) {
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}


		private void InitializeComponent() {
			this.SuspendLayout();
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
			this.Name = "ParameterControl";
			this.Size = new System.Drawing.Size(244, 135);
			this.Load += new System.EventHandler(this.OnValidating);
			this.ResumeLayout(false);
		}
	}
}
