using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using AutoGRAPHShell.Modules.DeviceCommandSender.Commands;
using AutoGRAPHShell.UI.Modules.DeviceCommandSender.Controls.Parameters;

namespace AutoGRAPHShell.UI.Modules.DeviceCommandSender.Controls
{
    /// <summary>
    /// The command wizard's command: a row for each parameter of the chosen command (its name and its control), the text
    /// the values make, and whether every value is valid.
    /// </summary>
    public class CommandControl : UserControl
    {
        private readonly TableLayoutPanel _table;
        private readonly List<ParameterControl> _parameterControls = new List<ParameterControl>();
        private Command _command;

        public event EventHandler CommandTextChanged;

        public CommandControl()
        {
            _table = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, AutoScroll = true };
            _table.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            _table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            Controls.Add(_table);
        }

        public Command Command
        {
            get => _command;
            set
            {
                _command = value;
                _table.SuspendLayout();
                _table.Controls.Clear();
                _parameterControls.Clear();
                if (value != null)
                {
                    _table.RowCount = value.Parameters.Count;
                    for (int i = 0; i < value.Parameters.Count; i++)
                    {
                        ParameterControl control = ParameterControl.Create(value.Parameters[i]);
                        control.Dock = DockStyle.Fill;
                        control.ValueChanged += (_, __) => OnCommandTextChanged();
                        _parameterControls.Add(control);
                        var label = new Label { Text = control.ParameterName, AutoSize = true, Anchor = AnchorStyles.Left };
                        new ToolTip().SetToolTip(label, control.ParameterDescription);
                        _table.Controls.Add(label, 0, i);
                        _table.Controls.Add(control, 1, i);
                    }
                }
                _table.ResumeLayout();
                OnCommandTextChanged();
            }
        }

        /// <summary>A command is chosen and each of its parameters' controls holds a valid value.</summary>
        public bool IsCorrect => _command != null && _parameterControls.All(c => c.ValidateChildren());

        public string GetCommandText()
        {
            return _command == null ? string.Empty : _command.GetCommandText(_parameterControls.Select(c => c.GetStringValue()));
        }

        protected virtual void OnCommandTextChanged()
        {
            CommandTextChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}
