/*
 * Binds the tagged editors inside ScrollControl to properties in the shell's properties registry
 * and lets the user change and save them. GetControlSettings registers each editor whose Tag is
 * non-blank as a registry property named by that Tag. When IsReadOnly is set, it also loads values
 * for the given element and id, locks inherited values and wires the key, value and button
 * handlers. Otherwise Load locks every editor and hides its button, so the sheet only displays
 * values. Save, reached from the button, the field menu or SetControlSettings, writes each
 * unlocked editor back as a user value under the parent found by FindDefaultParent.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using DevExpress.XtraEditors;
using AGInterfaces;
using AGInterfaces.UI;
using AGInterfaces.ModuleProviders;
using IAutoGRAPHShell = AGInterfaces.IAutoGRAPHShell;

namespace AutoGRAPHVehicleCard.UI
{
	public partial class VehicleCardElmDevComOptCertSheet : ModuleControl
	{
		/// <summary>
		/// Filled only by GetControlSettings; a second run would add the same editors again, and
		/// Dictionary.Add throws on a duplicate key.
		/// </summary>
		private Dictionary<BaseEdit, RegistryProperty> entries = new Dictionary<BaseEdit, RegistryProperty>();
		private IAutoGRAPHShell Shell;
		private ElementType Elem;
		private Guid Target;
		/// <summary>
		/// Written as ParentID on every property that Save sends.
		/// </summary>
		private Guid DefaultParent;
		private const string PropBase = "VehicleCard";
		internal bool IsReadOnly;
		internal bool IsSaved;
		private bool mousedown;

		/// <summary>
		/// Editor whose Tag matches the name in the settings object; Load focuses it once and then
		/// clears it.
		/// </summary>
		private BaseEdit ValueControl = null;
		/// <summary>
		/// Editor last typed in or whose button was pressed; Reset and Full Reset act on it.
		/// </summary>
		private BaseEdit LastControl = null;
		internal Guid CurrentGroupId;
		[TranslatableAttribute] public string str_SaveChanges = "Change properties at the current level or pull down from the parent level?";

		public VehicleCardElmDevComOptCertSheet()
		{
			InitializeComponent();
		}

		private void VehicleCardElmDevComOptCertSheet_Load(object sender, EventArgs e)
		{
			// Hide all bottom Control row
			panelControl1.Visible = !IsSaved;

			Padding = new Padding(IsReadOnly ? 0 : 8);
			if (IsReadOnly)
			{
				if (ValueControl != null)
				{
					ValueControl.Focus();
					ValueControl = null;
				}
				return;
			}

			// In this mode every registered editor is locked and its first button hidden, so
			// nothing on the sheet can be edited.
			foreach (KeyValuePair<BaseEdit, RegistryProperty> currEntry in entries)
			{
				currEntry.Key.Properties.ReadOnly = true;
				if (currEntry.Key is ButtonEdit)
					((ButtonEdit)currEntry.Key).Properties.Buttons[0].Visible = false;
			}
		}

		private void VehicleCardElmDevComOptCertSheet_SetControlSettings(object sender, ControlSettingsEventArgs e)
		{
			if (!IsReadOnly)
				return;

			ElmDevComSettings o = e.SettingsObject as ElmDevComSettings;
			if (o != null)
				o.name = ValueControl != null ? (string)ValueControl.Tag : null;
			ValueControl = null;

			// The save button is enabled only by ValueChanged, so the prompt below appears only
			// after an edit.
			if (btn_SaveChanges.Enabled == false) return;
			if (IsSaved)
			{
				Save(null);
				return;
			}

			DialogResult Result = MessageBox.Show(str_SaveChanges, Text, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
			// Throwing aborts the caller's settings pass, leaving the edits unsaved.
			if (Result == DialogResult.Cancel)
				throw new Exception(string.Empty);
			if (Result == DialogResult.Yes)
				Save(null);
		}

		private void VehicleCardElmDevComOptCertSheet_GetControlSettings(object sender, ControlSettingsEventArgs e)
		{
			string valueProp = null;
			ElmDevComSettings o = e.SettingsObject as ElmDevComSettings;
			if (o != null)
				valueProp = o.name;

			// Add Control Fields to Dictionary based on the Tag.
			foreach (Control currCtlr in ScrollControl.Controls)
			{
				if (!(currCtlr is BaseEdit))
					continue;

				// Check for the Tag value for the control
				if (string.IsNullOrWhiteSpace(currCtlr.Tag as string))
					continue;
				// The Tag string becomes the registry property name, so an editor without a Tag is
				// never loaded or saved.
				entries.Add((BaseEdit)currCtlr, new RegistryProperty((string)currCtlr.Tag));
				if (valueProp == (string)currCtlr.Tag)
					ValueControl = (BaseEdit)currCtlr;
			}

			if (IsReadOnly)
			{
				Shell = e.ShellProvider;
				Elem = e.Element;
				Target = e.Guid;
				DefaultParent = FindDefaultParent(Target);

				// The loop below reads value and inherited from these same objects, so GetProps
				// must fill them in place.
				Shell.PropertiesRegistry.GetProps(Elem, Target, true, entries.Values.ToArray(), new DateTime());

				foreach (KeyValuePair<BaseEdit, RegistryProperty> currEntry in entries)
				{
					currEntry.Key.EditValue = currEntry.Value.value;
					// Inherited values start locked; the first key typed into one unlocks it
					// through Reset.
					currEntry.Key.Properties.ReadOnly = currEntry.Value.inherited;
				}

				foreach (KeyValuePair<BaseEdit, RegistryProperty> currEntry in entries)
				{
					currEntry.Key.KeyPress += VehicleCardElmDevComOptCertSheet_KeyPress;
					currEntry.Key.EditValueChanged += new EventHandler(VehicleCardElmDevComOptCertSheet_ValueChanged);
					if (currEntry.Key is ButtonEdit)
						((ButtonEdit)currEntry.Key).ButtonPressed += VehicleCardElmDevComOptCertSheet_ButtonPressed;
				}
			}
			else
			{
				Elem = ElementType.Device;
			}

			foreach (KeyValuePair<BaseEdit, RegistryProperty> currEntry in entries)
				currEntry.Key.KeyDown += VehicleCardElmDevComOptCertSheet_KeyDown;
		}

		void VehicleCardElmDevComOptCertSheet_KeyPress(object sender, KeyPressEventArgs e)
		{
			// Typed characters are stored upper-case.
			e.KeyChar = char.ToUpper(e.KeyChar);
			if (mousedown)
				e.Handled = true;
			LastControl = (BaseEdit)sender;
			if (!LastControl.Properties.ReadOnly)
				return;

			// Only the first keypress in a read-only field resets it. The mousedown flag
			// swallows that key and any key raised while the reset runs.
			mousedown = true;
			bbReset.PerformClick();
			e.Handled = true;
			mousedown = false;
		}

		void VehicleCardElmDevComOptCertSheet_ValueChanged(object sender, EventArgs e)
		{
			btn_SaveChanges.Enabled = true;
		}

		void VehicleCardElmDevComOptCertSheet_KeyDown(object sender, KeyEventArgs e)
		{
			// Enter and Down move to the next editor of the sheet, Up to the previous one.
			bool forward;
			if (e.KeyCode == Keys.Enter || e.KeyCode == Keys.Down)
				forward = true;
			else if (e.KeyCode == Keys.Up)
				forward = false;
			else
				return;

			// The base call gives the next control in tab order, and the helper skips anything
			// that is not a tab-stop editor; at the end of the sheet it returns null and the key
			// is left unhandled.
			Control next = GetNextControl(base.GetNextControl((Control)sender, forward), forward);
			if (next != null)
			{
				next.Focus();
				e.Handled = true;
			}
		}

		void VehicleCardElmDevComOptCertSheet_ButtonPressed(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
		{
			// The editor's button opens the field menu (Full Reset, Reset, Save) for that editor.
			LastControl = (BaseEdit)sender;
			bm_TableMenu.ShowPopup(Control.MousePosition);
		}

		void bbFromParent_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			ValueControl = LastControl;
			btn_SaveChanges.Enabled = false;
			// The control is flagged inherited only if it is unlocked; Save skips locked editors,
			// so a locked one is not sent at all.
			Save(LastControl);
		}

		void bbReset_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			if (LastControl == null)
				return;
			ValueControl = LastControl;
			// Unlocking first makes Save include this editor, sending its current text as a user
			// value.
			LastControl.Properties.ReadOnly = false;
			btn_SaveChanges.Enabled = false;
			Save(null);
		}

		void btn_SaveChanges_Click(object sender, EventArgs e)
		{
			btn_SaveChanges.Enabled = false;
			Save(null);
		}

		private void Save(BaseEdit inheritedControl)
		{
			List<RegistryProperty> props = new List<RegistryProperty>();

			foreach (KeyValuePair<BaseEdit, RegistryProperty> currEntry in entries)
			{
				if (currEntry.Key.Properties.ReadOnly)
					continue;
				// Empty text is sent as null. Example: editor A unlocked with "ABC" and editor B
				// locked gives one property, A = "ABC", inherited false unless A is the control
				// passed in.
				props.Add(new RegistryProperty((string)currEntry.Key.Tag) { type = PropType.AsUser, value = string.IsNullOrEmpty(currEntry.Key.Text) ? null : currEntry.Key.Text, inherited = currEntry.Key == inheritedControl, ParentID = DefaultParent });
			}

			// When every editor is locked, no call is made to the registry.
			if (props.Count > 0)
				Shell.PropertiesRegistry.SetProps(Elem, Target, props.ToArray(), false, new DateTime());
		}

		private Guid FindDefaultParent(Guid dev_group_id)
		{
			RegistryProperty self = new RegistryProperty("DefaultParentID");
			Shell.PropertiesRegistry.GetProps(ElementType.Device, dev_group_id, true, self, new DateTime());
			// An existing directory entry is reused; otherwise a read-only directory entry is
			// created and stored on this device, and its ID returned.
			if (!self.IsEmpty && self.IsDirectory)
				return self.ID;

			self = RegistryProperty.CreateDirectory("DefaultParentID", Guid.Empty);
			self.IsReadOnly = true;
			self.value = "DefaultParentID";
			Shell.PropertiesRegistry.SetProps(ElementType.Device, dev_group_id, self, false, new DateTime());
			return self.ID;
		}

		private Control GetNextControl(Control ctl, bool forward)
		{
			while (ctl != null)
			{
				if (ctl is BaseEdit )
					if(((BaseEdit)ctl).TabStop)
						return ctl;
				ctl = base.GetNextControl(ctl, forward);
			}
			return null;
		}

		internal void LoadFromShell(IAutoGRAPHShell shell)
		{
			CurrentGroupId = ((AGInterfaces.UI.ModuleProviders.IViewerProvider)shell.Viewer).GetCurrentDSGroupOrDevice();
			// Uses Elem as set by GetControlSettings, so that must run first for the right element
			// type and for entries to hold any editors.
			shell.PropertiesRegistry.GetProps(Elem, CurrentGroupId, true, entries.Values.ToArray(), new DateTime());

			// Populate All Controls
			foreach (KeyValuePair<BaseEdit, RegistryProperty> currEntry in entries)
				currEntry.Key.EditValue = currEntry.Value.value;
		}
	}
}
