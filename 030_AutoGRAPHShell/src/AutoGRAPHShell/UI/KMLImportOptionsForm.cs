/*
 * Shows a KMLImportOptions object in a dialog and writes the user's edits back to that same object
 * when OK is pressed. The two mapping rows, the colors, the line width and the fill opacity are
 * loaded in the constructor. OK copies them back and then saves them to the entry executable's
 * appSettings. The two checkboxes switch the mapping grid and the line and fill groups on or off.
 * The opacity track bar (0 to 255) and the percent spin edit (0 to 100) keep each other in step.
 */
using System;
using System.ComponentModel;
using System.Configuration;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AutoGRAPH;
using AutoGRAPHShell.Classes;
using DevExpress.XtraEditors;


namespace AutoGRAPHShell.UI {
	public partial class KMLImportOptionsForm : XtraForm {
		/// <summary>
		/// Grid rows: one for "name" and one for "description", matched by PropAG. The PropKML
		/// column holds the KML field picked for each row.
		/// </summary>
		private BindingList<KMLImportOptionsItem> mappingItems;
		private const string NameProperty = "Name";

		private const string AddressProperty = "Address";

		/// <summary>
		/// Changed in place by OkButton_Click, so the caller reads the results from this same
		/// instance after the dialog closes.
		/// </summary>
		public KMLImportOptions ImportOptions;
		public KMLImportOptionsForm() {
			InitializeComponent();
		}
		public KMLImportOptionsForm(KMLImportOptions importOptions) {
			InitializeComponent();
			ImportOptions = importOptions;
			mappingItems = new BindingList<KMLImportOptionsItem>();
			mappingItems.Add(new KMLImportOptionsItem("name",
					ImportOptions.FieldName));
			mappingItems.Add(new KMLImportOptionsItem("description",
					ImportOptions.FieldAddress));
			propertyMappingGrid.DataSource = mappingItems;
			useDefaultPropMappingCheckBox.Checked = importOptions.UseDefaultProps;
			propertyMappingGrid.Enabled = !importOptions.UseDefaultProps;
			lineColorEdit.EditValue = importOptions.LineColor;
			lineWidthSpinEdit.Value = Convert.ToDecimal(importOptions.LineWidth);
			fillColorEdit.EditValue = importOptions.FillColor;
			// This assignment raises FillAlfaTrackBar_EditValueChanged, which fills the percent
			// box. For example, 128 becomes 128 * 100 / 255, which is about 50.2.
			fillAlfaTrackBar.Value = importOptions.FillAlfa;
			useDefaultColorStyleCheckBox.Checked = importOptions.UseDefaultColors;
			// The line group and the fill group are always enabled or disabled together, opposite
			// to the default-colors checkbox.
			fillGroup.Enabled = lineGroup.Enabled = !importOptions.UseDefaultColors;
		}
		private void OkButton_Click(object sender, EventArgs e) {
			// Each row is found by its PropAG key, not by its position. If a row is missing, the
			// field becomes null.
			ImportOptions.FieldName = mappingItems.FirstOrDefault(item => "name" == item.PropAG)?.PropKML;
			ImportOptions.FieldAddress = mappingItems.FirstOrDefault(item => "description" == item.PropAG)?.PropKML;
			ImportOptions.UseDefaultProps = useDefaultPropMappingCheckBox.Checked;
			ImportOptions.FillColor = (Color)fillColorEdit.EditValue;
			ImportOptions.UseDefaultColors = useDefaultColorStyleCheckBox.Checked;
			ImportOptions.LineWidth = Convert.ToInt32(lineWidthSpinEdit.Value);
			ImportOptions.LineColor = (Color)lineColorEdit.EditValue;
			// Stored on the 0 to 255 scale taken from the track bar, not as the percent shown in
			// the spin edit.
			ImportOptions.FillAlfa = fillAlfaTrackBar.Value;
			try {
				// Every setting below follows the same pattern: add the key if it is absent, or
				// overwrite its value if it exists. Save then writes all of them in one call.
				var exeConfiguration = ConfigurationManager.OpenExeConfiguration(
					Assembly.GetEntryAssembly().Location);
				var keyValueConfigurationElement = exeConfiguration.AppSettings.Settings["KMLFieldName"];

				if (keyValueConfigurationElement == null) {
					exeConfiguration.AppSettings.Settings.Add("KMLFieldName", ImportOptions.FieldName);
				} else {
					keyValueConfigurationElement.Value = ImportOptions.FieldName;
				}
				keyValueConfigurationElement = exeConfiguration.AppSettings.Settings["KMLFieldAddress"];
				if (keyValueConfigurationElement == null) {
					exeConfiguration.AppSettings.Settings.Add("KMLFieldAddress", ImportOptions.FieldAddress);
				} else {
					keyValueConfigurationElement.Value = ImportOptions.FieldAddress;
				}
				keyValueConfigurationElement = exeConfiguration.AppSettings.Settings["KMLUseDefaultColors"];
				if (keyValueConfigurationElement == null) {
					exeConfiguration.AppSettings.Settings.Add("KMLUseDefaultColors",
						ImportOptions.UseDefaultColors.ToString());
				} else {
					keyValueConfigurationElement.Value = ImportOptions.UseDefaultColors.ToString();
				}
				keyValueConfigurationElement = exeConfiguration.AppSettings.Settings["KMLUseDefaultProps"];
				if (keyValueConfigurationElement == null) {
					exeConfiguration.AppSettings.Settings.Add("KMLUseDefaultProps",
						ImportOptions.UseDefaultProps.ToString());
				} else {
					keyValueConfigurationElement.Value = ImportOptions.UseDefaultProps.ToString();
				}
				keyValueConfigurationElement = exeConfiguration.AppSettings.Settings["KMLLineWidth"];
				if (keyValueConfigurationElement == null) {
					exeConfiguration.AppSettings.Settings.Add("KMLLineWidth",
						ImportOptions.LineWidth.ToString());
				} else {
					keyValueConfigurationElement.Value = ImportOptions.LineWidth.ToString();
				}

				keyValueConfigurationElement = exeConfiguration.AppSettings.Settings["KMLFillAlfa"];
				if (keyValueConfigurationElement == null) {
					exeConfiguration.AppSettings.Settings.Add("KMLFillAlfa",
						ImportOptions.FillAlfa.ToString());
				} else {
					keyValueConfigurationElement.Value = ImportOptions.FillAlfa.ToString();
				}

				// Colors are stored as the signed ARGB integer in text form. For example, opaque
				// black is stored as -16777216.
				keyValueConfigurationElement = exeConfiguration.AppSettings.Settings["KMLFillColor"];
				if (keyValueConfigurationElement == null) {
					exeConfiguration.AppSettings.Settings.Add("KMLFillColor",
						ImportOptions.FillColor.ToArgb().ToString());
				} else {
					keyValueConfigurationElement.Value = ImportOptions.FillColor.ToArgb().ToString();
				}
				keyValueConfigurationElement = exeConfiguration.AppSettings.Settings["KMLLineColor"];
				if (keyValueConfigurationElement == null) {
					exeConfiguration.AppSettings.Settings.Add("KMLLineColor",
						ImportOptions.LineColor.ToArgb().ToString());
				} else {
					keyValueConfigurationElement.Value = ImportOptions.LineColor.ToArgb().ToString();
				}
				exeConfiguration.Save();
			} catch (Exception value) {
				GlobalSettings.LogError("Save KMLImportOptions failed..", value);
			} finally {
				// Runs whether or not the save succeeded, so that later reads of
				// ConfigurationManager.AppSettings reload the section from disk.
				ConfigurationManager.RefreshSection("appSettings");
			}
			Close();
		}

		private void UseDefaultPropMappingCheckBox_CheckedChanged(object sender, EventArgs e) {
			propertyMappingGrid.Enabled = !useDefaultPropMappingCheckBox.Checked;
		}

		private void UseDefaultColorStyleCheckBox_CheckedChanged(object sender, EventArgs e) {
			fillGroup.Enabled = lineGroup.Enabled = !useDefaultColorStyleCheckBox.Checked;
		}

		private void FillAlfaTrackBar_EditValueChanged(object sender, EventArgs e) {
			// The other control's handler is detached first so the two handlers don't keep
			// triggering each other. For example, a value of 255 gives 100 percent.
			fillAlfaSpinEdit.EditValueChanged -= FillAlfaSpinEdit_EditValueChanged;
			fillAlfaSpinEdit.Value = Convert.ToDecimal((int)fillAlfaTrackBar.Value * 100.0 / 255.0);
			fillAlfaSpinEdit.EditValueChanged += FillAlfaSpinEdit_EditValueChanged;
		}

		private void FillAlfaSpinEdit_EditValueChanged(object sender, EventArgs e) {
			fillAlfaTrackBar.EditValueChanged -= FillAlfaTrackBar_EditValueChanged;
			// Integer arithmetic truncates the result. For example, 50 percent becomes 12750 / 100
			// = 127, not 128.
			fillAlfaTrackBar.Value = Convert.ToInt32(fillAlfaSpinEdit.Value) * 255 / 100;
			fillAlfaTrackBar.EditValueChanged += FillAlfaTrackBar_EditValueChanged;
		}

		/// <summary>
		/// KeyPreview lets the form see Alt+F4 before its controls, and marking the key handled
		/// stops the close. With the control box hidden, OK is the visible way to close the dialog.
		/// </summary>
		private void KMLImportOptionsForm_KeyDown(object sender, KeyEventArgs e) {
			if (e.Alt) {
				if (e.KeyCode == Keys.F4) {
					e.Handled = true;
				}
			}
		}
	}
}
