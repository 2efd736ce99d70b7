/*
 * Edits a StringParameter through a single TextEdit. The constructor applies the parameter's
 * length limit and regular-expression mask to the editor, and the base class's size, caption and
 * Changed members read through that editor. Validating blocks leaving an empty field when empties
 * are disallowed, and Validated raises ValueChanged so the form can reread GetStringValue.
 */
using System;
using System.ComponentModel;
using AutoGRAPHShell.Modules.DeviceCommandSender.Commands.Parameters;
using DevExpress.Utils.Controls;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Mask;

namespace AutoGRAPHShell.UI.Modules.DeviceCommandSender.Controls.Parameters
{
    public partial class StringParameterControl : ParameterControl
    {
        private readonly StringParameter _parameter;

        private IContainer components;

        private TextEdit _edit;

        /// <summary>
        /// Base MinSize, MaxSize, IsCaptionVisible and Changed all dereference this, so _edit must
        /// exist before any of them is used.
        /// </summary>
        protected override IXtraResizableControl XtraResizableControl => _edit;

        /// <summary>
        /// Конструктор требуется для поддержки дизайнера и переводов
        /// </summary>
        [Obsolete("Для переводов. Используй с параметрами", true)]
        public StringParameterControl()
        {
            InitializeComponent();
        }

        public StringParameterControl(StringParameter parameter)
            : base(parameter)
        {
            // Creates _edit, which the following lines configure, so it must run first.
            InitializeComponent();
            _parameter = parameter;
            // A MaxLength of zero or less leaves the editor's own limit unchanged.
            if (_parameter.MaxLength > 0)
            {
                _edit.Properties.MaxLength = _parameter.MaxLength;
            }

            if (!string.IsNullOrEmpty(_parameter.Mask))
            {
                // A null or empty Mask leaves input unmasked.
                _edit.Properties.Mask.EditMask = _parameter.Mask;
                _edit.Properties.Mask.MaskType = MaskType.RegEx;
            }
        }

        public override string GetStringValue()
        {
            // The raw text is passed to the parameter, so StringParameter decides the final string
            // form.
            return _parameter.GetStringValue(_edit.Text);
        }

        /// <summary>
        /// Касание элемента для ввода изменяет значение
        /// </summary>
        private void StringParameterControl_Validated(object sender, EventArgs e)
        {
            // Validates the editor's own value before listeners are told it changed.
            _edit.DoValidate();
            OnValueChanged();
        }

        private void StringParameterControl_Validating(object sender, CancelEventArgs e)
        {
            if (!_parameter.AllowEmpty)
            {
                if (string.IsNullOrEmpty(_edit.Text))
                {
                    // Cancelling keeps focus here; whitespace-only text is not empty by this check
                    // and passes.
                    e.Cancel = true;
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }
    }
}
