/*
 * Edits a ModIndSettings object through three controls. GetControlSettings copies its Url,
 * ExactTime and CheckInterval into the URL box, the check box and the interval lookup, and
 * SetControlSettings writes the control values back. InitializeComponent wires both handlers and
 * Load. Load binds the lookup to CheckIntervalComboBoxItems and picks a default interval when the
 * lookup is still empty.
 */
using System;
using System.Windows.Forms;
using AGInterfaces;
using AGInterfaces.UI;

namespace AutoGRAPHRSSReader.UI
{
    public partial class RSSReaderModIndOptSheet : ModuleControl
    {
        public RSSReaderModIndOptSheet()
        {
            InitializeComponent();
        }
        
        private void RSSReaderModIndOptSheet_Load(object sender, EventArgs e)
        {
            lookUpEditCheckInterval.Properties.DataSource = CheckIntervalComboBoxItems;
            // Sizes the drop-down to the item count, so all seven intervals show without
            // scrolling.
            lookUpEditCheckInterval.Properties.DropDownRows = CheckIntervalComboBoxItems.Length;
            // Preselects the item at index 1 (7200) as the default interval, unless the stored
            // interval was read in before Load.
            if (lookUpEditCheckInterval.EditValue == null)
                lookUpEditCheckInterval.EditValue = lookUpEditCheckInterval.Properties.GetDataSourceValue(
                lookUpEditCheckInterval.Properties.ValueMember, 1);
        }
        
        /// <summary>
        /// Settings of another type are ignored. CheckInterval is read back into the lookup.
        /// </summary>
        private void RSSReaderModIndOptSheet_GetControlSettings(object sender, ControlSettingsEventArgs e)
        {
            ModIndSettings modIndSettings = e.SettingsObject as ModIndSettings;
            if (modIndSettings == null) 
                return; 
            textEditUrl.Text = modIndSettings.Url;
            checkEditExactTime.Checked = modIndSettings.ExactTime;
            lookUpEditCheckInterval.EditValue = modIndSettings.CheckInterval;
        }

        private void RSSReaderModIndOptSheet_SetControlSettings(object sender, ControlSettingsEventArgs e)
        {
            ModIndSettings modIndSettings = e.SettingsObject as ModIndSettings;
            // Uses the same type check as reading, so settings objects of another type are left
            // untouched.
            if (modIndSettings == null) 
                return;
            modIndSettings.Url = textEditUrl.Text;
            // EditValue holds the chosen item's Value from CheckIntervalComboBoxItems as a boxed
            // value, for example 7200 for "per 2 hours", and it is unboxed to int here.
            modIndSettings.CheckInterval = (int)lookUpEditCheckInterval.EditValue;
            modIndSettings.ExactTime = checkEditExactTime.Checked;
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if(disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        
    }
}
