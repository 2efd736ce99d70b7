/*
 * Edits two parameter conditions for the group device data handler: grid row 0 maps to
 * settings.alineTrack and row 1 to settings.registerMovement, each holding a parameter name, an
 * operator and a value. On load, the grid is bound to the fixed conditionItems array and the
 * operator lookup to operatorLookUpEditItems. GetControlSettings copies the stored conditions into
 * the rows and fills the parameter drop-down, while SetControlSettings writes the rows back. The
 * activation check box enables or disables the minimum-number spin editor.
 */
namespace AutoGRAPHShell.UI.Modules.DeviceDataHandler {
	using System.Linq;
	using System.Windows.Forms;

	using AGInterfaces;
	using AGInterfaces.UI;

	using AutoGRAPHShell.Modules.DeviceDataHandler;

	public partial class DeviceDataHandlerGrpComOptCorrByPrmsSheet : ModuleControl {
		public DeviceDataHandlerGrpComOptCorrByPrmsSheet() {
			this.InitializeComponent();
		}

		private void DeviceDataHandlerGroupCorrectOperationByParametersSheet_Load(object sender, System.EventArgs e) {
			this.repositoryItemLookUpEditOperator.DataSource = this.operatorLookUpEditItems;
			// Sizing the drop-down to the item count shows all six operators without a scroll bar.
			this.repositoryItemLookUpEditOperator.DropDownRows = this.operatorLookUpEditItems.Length;
			this.gridControlConditionItems.DataSource = this.conditionItems;
		}

		private void DeviceDataHandlerGroupCorrectOperationByParametersSheet_GetControlSettings(object sender, ControlSettingsEventArgs e) {
			// Any other settings type leaves both the rows and the parameter list unchanged.
			if(!(e.SettingsObject is CorrByPrmsSettings settings)) {
				return;
			}

			var trackCondition = settings.alineTrack;
			// A null condition keeps that row's defaults from the conditionItems initializer.
			if(trackCondition != null) {
				this.conditionItems[0].oper = settings.alineTrack.oper;
				this.conditionItems[0].parameter = settings.alineTrack.parameter;
				this.conditionItems[0].value = settings.alineTrack.value;
			}

			if(settings.registerMovement != null) {
				this.conditionItems[1].parameter = settings.registerMovement.parameter;
				this.conditionItems[1].oper = settings.registerMovement.oper;
				this.conditionItems[1].value = settings.registerMovement.value;
			}

			// The sheet needs the first group settings object returned for this handler to be a
			// CalcPrmsSettings.
			var calcPrmsSettings = (CalcPrmsSettings)e.ShellProvider.GetMySettings(SettingsType.Group, ElementType.DeviceDataHandler, e.Guid, InheritType.Inherit)[0];

			// Only parameter-list entries with a numeric return type are offered, as names sorted
			// alphabetically, matching the numeric spin editor in the value column.
			this.repositoryItemComboBoxParameter.Items.AddRange((from x in calcPrmsSettings.parameters.OfType<DeviceParameter>()
																 where x.list == DevPrmsType.Parameter
																	 && (x.returnType == ReturnType.Int
																		 || x.returnType == ReturnType.UInt
																		 || x.returnType == ReturnType.Short
																		 || x.returnType == ReturnType.UShort
																		 || x.returnType == ReturnType.Byte
																		 || x.returnType == ReturnType.Float
																		 || x.returnType == ReturnType.Double
																		 || x.returnType == ReturnType.Long
																		 || x.returnType == ReturnType.ULong)
																 select x.name).OrderBy(x => x).ToArray());
		}

		private void DeviceDataHandlerGroupCorrectOperationByParametersSheet_SetControlSettings(object sender, ControlSettingsEventArgs e) {
			if(!(e.SettingsObject is CorrByPrmsSettings settings)) {
				return;
			}

			// Missing conditions are created here so that both rows are always stored.
			if(settings.alineTrack == null) {
				settings.alineTrack = new ConditionProps();
			}

			settings.alineTrack.parameter = this.conditionItems[0].parameter;
			settings.alineTrack.oper = this.conditionItems[0].oper;
			settings.alineTrack.value = this.conditionItems[0].value;

			if(settings.registerMovement == null) {
				settings.registerMovement = new ConditionProps();
			}

			settings.registerMovement.parameter = this.conditionItems[1].parameter;
			settings.registerMovement.oper = this.conditionItems[1].oper;
			settings.registerMovement.value = this.conditionItems[1].value;
		}

		private void CheckEditIsActivated_CheckedChanged(object sender, System.EventArgs e) {
			this.spinEditMinNumberToStart.Enabled = this.checkEditIsActivated.Checked;
		}
	}
}
