/*
 * Control for enum parameters with string values; the ParameterControl.Create factory builds it
 * for StringEnumParameter, and all behaviour comes from the EnumParameterControl<string> base.
 */
using System;
using AutoGRAPHShell.Modules.DeviceCommandSender.Commands.Parameters;

namespace AutoGRAPHShell.UI.Modules.DeviceCommandSender.Controls.Parameters
{
    public class StringEnumParameterControl : EnumParameterControl<string>
    {
        /// <summary>
        /// Конструктор требуется для поддержки дизайнера и переводов
        /// </summary>
        [Obsolete("Для переводов. Используй с параметрами", true)]
        public StringEnumParameterControl()
        {
        }

        /// <summary>
        /// Only this constructor is for code use; the parameterless one is marked obsolete as an
        /// error.
        /// </summary>
        public StringEnumParameterControl(EnumParameter<string> parameter)
            : base(parameter)
        {
        }
    }
}
