/*
 * Edits the four values of a DrivingQualityBooleanSettings object. The constructor builds the
 * designer controls and preselects true in the sensor combo, and Load fills that combo with its
 * two items. SetSettings copies a settings object into the editors, and GetSettings builds a new
 * object from their current values. SetCaption sets the title of the surrounding group box.
 */
using System;
using System.Windows.Forms;
using AGInterfaces;
using AutoGRAPHShell.Modules.DeviceDataHandler;
using DevExpress.XtraEditors.Controls;

namespace AutoGRAPHShell.UI.Modules.DeviceDataHandler.DesignerWizards {
    public partial class DrivingQualityBooleanUC : UserControl {
        [Translatable]
        public string str_On = "Вкл";
        [Translatable]
        public string str_Off = "Выкл";

        public DrivingQualityBooleanUC() {
            InitializeComponent();
            // Setting true before Load adds the items makes the true item the default when no
            // settings are applied.
            cmbSensorOn.EditValue = true;
        }

        private void DrivingQualityBooleanUC_Load(object sender, EventArgs e) {
            // The items are built at Load rather than in the constructor, so str_On and str_Off
            // are read at that point. Image indexes 0 and 1 pick the checked and unchecked
            // pictures in imageCollection1.
            cmbSensorOn.Properties.Items.AddRange(new ImageComboBoxItem[] {
                new ImageComboBoxItem(str_On, true, 0),
                new ImageComboBoxItem(str_Off, false, 1)
            });
        }

        public DrivingQualityBooleanSettings GetSettings() {
            // The spin editors hold boxed decimals, so each value is first unboxed to decimal and
            // then narrowed to int; unboxing a decimal straight to int would throw.
            return new DrivingQualityBooleanSettings(
                (int)(decimal)spTurnOnPeriodOfTime.EditValue,
                (int)(decimal)spMinSpeedLimit.EditValue,
                (bool)cmbSensorOn.EditValue,
                (int)(decimal)spPenaltyPoints.EditValue);
        }

        public void SetSettings(DrivingQualityBooleanSettings settings) {
            // A null argument leaves every editor unchanged.
            if (settings == null)
                return;
            spTurnOnPeriodOfTime.EditValue = settings.PeriodOfTime;
            spMinSpeedLimit.EditValue = settings.MinSpeedLimit;
            cmbSensorOn.EditValue = settings.SensorOn;
            spPenaltyPoints.EditValue = settings.PenaltyPoints;
        }

        public void SetCaption(string Caption) {
            tlbcDescription.Text = Caption;
        }
    }
}
