/*
 * Edits an element's registry properties through the sheet's editors, each keyed by its Tag.
 * GetControlSettings registers the tagged child editors, loads their values and inherited flags
 * from the shell's properties registry, and then hooks change, key and button events; a read-only
 * editor shows a value inherited from the parent element. The combo button opens a context menu
 * whose Reset and Unlink items write back through SaveSettings, which stores every editable
 * control. SetControlSettings saves pending edits and records the last used editor's Tag so the
 * next load can focus it again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using AGInterfaces;
using AGInterfaces.UI;
using AutoGRAPHShell.Modules.DeviceDataHandler;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

namespace AutoGRAPHShell.UI.Modules.DeviceDataHandler
{
    public partial class DeviceDataHandlerGrpComOptImplControlSheet : ModuleControl
    {
        public DeviceDataHandlerGrpComOptImplControlSheet()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Set in GetControlSettings and used by every save, so SaveSettings depends on that event
        /// having run first.
        /// </summary>
        IAutoGRAPHShell provider;
        ElementType composedType;
        Guid guid;
        /// <summary>
        /// hasParent gates the context menu items; changed is set by any value change after
        /// loading; handled, once set by the keypress unlink path, makes later key presses be
        /// marked handled.
        /// </summary>
        bool hasParent, changed, handled;
        /// <summary>
        /// loadingControl is the editor to focus on Load and whose Tag is stored in the settings;
        /// contextControl is the editor that last opened the menu or received a key.
        /// </summary>
        BaseEdit loadingControl;
        BaseEdit contextControl;

        /// <summary>
        /// Each value is the RegistryProperty named by its editor's Tag, and these same objects are
        /// passed to GetProps.
        /// </summary>
        Dictionary<BaseEdit, RegistryProperty> _editControls = new Dictionary<BaseEdit, RegistryProperty>();

        private void DeviceDataHandlerGrpComOptImplControlSheet_Load(object sender, EventArgs e)
        {
            // Focuses the editor matched from the saved name once, then clears it so later loads
            // do not reuse it.
            if (loadingControl != null)
            {
                loadingControl.Focus();
                loadingControl = null;
            }
        }

        private void DeviceDataHandlerGrpComOptImplControlSheet_SetControlSettings(object sender, ControlSettingsEventArgs e)
        {
            GFSpeedCtrlSettings control = e.SettingsObject as GFSpeedCtrlSettings;

            if (control != null)
            {
                // Remember the control that was last used so it can be focused again
                control.name = loadingControl == null ? null : (string)loadingControl.Tag;
            }

            // Cleared after its Tag is recorded so a stale editor is not focused later.
            loadingControl = null;

            // Writes only when an edit happened since loading or the last menu action.
            if (changed)
                SaveSettings(null);
        }

        // Get settings to populate control components corresponding to RegistryProperties
        private void GetControlValues(Control.ControlCollection children, ref string name)
        {
            // Only direct children are scanned, so an editor nested in a container is not
            // registered.
            foreach (Control c in children)
            {
                BaseEdit editControl = c as BaseEdit;
                if (editControl != null)
                {
                    if (!string.IsNullOrWhiteSpace(c.Tag as string))
                    {
                        _editControls.Add(editControl, new RegistryProperty((string)c.Tag));
                        // For example, a saved name "MFC_COM_Create/Rigid Band Margin" selects
                        // editRigidBandMargin for focusing on Load.
                        if (name == (string)c.Tag)
                            loadingControl = editControl;
                    }
                }
            }
        }

        private void DeviceDataHandlerGrpComOptImplControlSheet_GetControlSettings(object sender, ControlSettingsEventArgs e)
        {
            GroupOrElementInfo info;
            string controlName = null;

            GFSpeedCtrlSettings settings = e.SettingsObject as GFSpeedCtrlSettings;
            if (settings != null)
                controlName = settings.name;

            GetControlValues(base.Controls, ref controlName);

            this.provider = e.ShellProvider;
            this.composedType = e.Element;
            this.guid = e.Guid;
            // The loop below reads value and inherited from the same RegistryProperty objects
            // passed here.
            this.provider.PropertiesRegistry.GetProps(composedType, guid, true, this._editControls.Values.ToArray(), default(DateTime));

            hasParent = (info = this.provider.GetElementNodeInfo(this.composedType, this.guid)).Parent != null;

            foreach (KeyValuePair<BaseEdit, RegistryProperty> kvp in _editControls)
            {
                kvp.Key.EditValue = kvp.Value.value;
                // An inherited value is locked; it becomes editable only through the Unlink
                // action.
                kvp.Key.Properties.ReadOnly = kvp.Value.inherited;
            }

            // Handlers are attached after the values are set, so loading does not mark the sheet
            // as changed.
            foreach (KeyValuePair<BaseEdit, RegistryProperty> kvp in this._editControls)
            {
                kvp.Key.EditValueChanged += this.ControlEditValueChanged;
                // ButtonEdit editors, which include SpinEdit, get the context menu button instead
                // of the key handler.
                if (kvp.Key is ButtonEdit)
                {
                    ((ButtonEdit)kvp.Key).ButtonPressed += this.ButtonEdit_ButtonPressed;
                    continue;
                }
                kvp.Key.KeyPress += this.ControlKeyPress;
            }
        }

        private void ControlKeyPress(object sender, KeyPressEventArgs e)
        {
            if (handled)
                e.Handled = true;

            contextControl = (BaseEdit)sender;
            // Typing into an inherited value unlinks it first and discards the key.
            if (contextControl.Properties.ReadOnly)
            {
                barButtonItemUnlinkFromParent.PerformClick();
                e.Handled = handled = true;
            }
        }

        private void ButtonEdit_ButtonPressed(object sender, ButtonPressedEventArgs e)
        {
            // Any button other than Combo is ignored here.
            if (e.Button.Kind != ButtonPredefines.Combo)
                return;

            contextControl = (BaseEdit)sender;

            bool isReadOnly = contextControl.Properties.ReadOnly;

            // With a parent, an inherited editor enables only Unlink, and an own value enables
            // Reset and Revert; without a parent all three are disabled.
            barButtonItemResetValue.Enabled = hasParent && !isReadOnly;
            barButtonItemUnlinkFromParent.Enabled = hasParent & isReadOnly;
            barButtonItemRevertToParent.Enabled = hasParent && !isReadOnly;

            // The menu opens at the editor's bottom-right corner, converted to screen coordinates.
            popupMenuECOMOffChangeTheshold.ShowPopup(contextControl.PointToScreen(new System.Drawing.Point(contextControl.Width, contextControl.Height)));
        }

        private void barButtonItemResetValue_ItemClick(object sender, ItemClickEventArgs e)
        {
            loadingControl = contextControl;
            changed = false;
            // Passing the editor marks its property as inherited, so the parent's value applies
            // again.
            SaveSettings(contextControl);
        }

        private void barButtonItemUnlinkFromParent_ItemClick(object sender, ItemClickEventArgs e)
        {
            loadingControl = contextControl;
            // Must become editable before SaveSettings, which skips read-only editors; its current
            // value is then written as the element's own.
            contextControl.Properties.ReadOnly = false;
            SaveSettings(null);
            changed = false;
        }

        private void ControlEditValueChanged(object sender, EventArgs e)
        {
            changed = true;
        }

        #region Saving Text Control Changes

        private void SaveSettings(BaseEdit controlClicked)
        {
            // Populate a list with RegistryProperty objects corresponding to the updated values
            // of each control component on the control sheet
            List<RegistryProperty> propertyList = new List<RegistryProperty>();

            foreach (KeyValuePair<BaseEdit, RegistryProperty> kvp in _editControls)
            {
                if (kvp.Key.Properties.ReadOnly) // If the control is linked to parent, its value should not be changed
                    continue;

                RegistryProperty tempProperty = new RegistryProperty((string)kvp.Key.Tag);

                // Mark as inherited when this control is being reset
                tempProperty.inherited = kvp.Key == controlClicked;

                if (kvp.Key is LookUpEdit || kvp.Key is SpinEdit)
                {
                    tempProperty.type = PropType.Scalar;

                    // A null EditValue, allowed by AllowNullInput, leaves the property's value
                    // unset.
                    if (kvp.Key.EditValue is decimal)
                        tempProperty.value = kvp.Key.EditValue;
                }
                else // TextEdit and descendants
                {
                    tempProperty.type = PropType.IndexedValue;

                    if (!string.IsNullOrEmpty(kvp.Key.Text))
                        tempProperty.value = kvp.Key.Text;
                }

                propertyList.Add(tempProperty);
            }

            // For example, if every editor is inherited the list is empty and nothing is written;
            // with only spinEditMesAcqTime editable at 25, one Scalar property with value 25 is
            // sent.
            if (propertyList.Count > 0)
                provider.PropertiesRegistry.SetProps(composedType, guid, propertyList.ToArray<RegistryProperty>(), false, default(DateTime));
        }

        #endregion
    }
}
