/*
 * An enum parameter editor for string-valued options whose behaviour all comes from
 * EnumParameterControl<string>; its parameterless constructor is marked obsolete as an error, so
 * code must pass a parameter.
 */
using AutoGRAPHShell.Modules.DeviceCommandSender.Commands.Parameters;


namespace AutoGRAPHShell.UI.Modules.DeviceCommandSender.Controls.Parameters {
	public class StringEnumParameterControl : EnumParameterControl<string> {
		[System.Obsolete("Для переводов. Используй с параметрами", true)]
		public StringEnumParameterControl() {
		}


		public StringEnumParameterControl(EnumParameter<string> parameter) : base(parameter) {
		}
	}
}
