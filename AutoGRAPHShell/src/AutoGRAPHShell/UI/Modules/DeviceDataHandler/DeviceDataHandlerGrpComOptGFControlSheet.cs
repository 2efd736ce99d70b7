using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using AGInterfaces;
using AGInterfaces.UI;
using System.Drawing;
using AutoGRAPHShell.Modules.DeviceDataHandler;
using DevExpress.XtraEditors.Mask;

namespace AutoGRAPHShell.UI.Modules.DeviceDataHandler
{
	/// <summary>
	/// Окно свойств группового опроса.
	/// </summary>
	public partial class DeviceDataHandlerGrpComOptGFControlSheet : ModuleControl
	{
		private IAutoGRAPHShell _shellProvider;
		private ElementType _element;
		private Guid _guid;
		bool _inheritEnabled;
		bool _haveBasicEdited;
		// Edit box to be focused when the control is loaded.
		private BaseEdit _focusEdit;
		// Basic properties.
		private Dictionary<BaseEdit, RegistryProperty> _basicProps = new Dictionary<BaseEdit, RegistryProperty>();
		bool _typingStarted;
		// Edit box the context menu was opened for.
		private BaseEdit _selEdit;
		// Error provider the designer initializes.
		private DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider errorProvider = new DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider();

		public DeviceDataHandlerGrpComOptGFControlSheet()
		{
			InitializeComponent();
		}

		// Focus the remembered edit box.
		private void OnLoad(object sender, EventArgs e)
		{
			if (_focusEdit != null)
			{
				_focusEdit.Focus();
				_focusEdit = null;
			}
		}

		// Main control settings event handler.
		private void OnSetControlSettings(object sender, ControlSettingsEventArgs e)
		{
			// Get available data
			GFSpeedCtrlSettings data = e.SettingsObject as GFSpeedCtrlSettings;
			// Highlight obtained data
			if (data != null)
			{
				data.name = (_focusEdit != null) ? (string)_focusEdit.Tag : null;
			}
			_focusEdit = null;				// Disable selector

			if (!_haveBasicEdited) return;		// Return if nothing was edited
			// Save modified values
			SaveModification(null);
		}

		// Search for an edit box with specified name.
		private void SelectEditBoxForName(Control.ControlCollection col, ref string name)
		{
			foreach (Control tempCtrl in col)
			{
				// Check if control contains value with sought for name (only for datatypes which directly correspond to device controls)
				BaseEdit ctrl = tempCtrl as BaseEdit;
				if (ctrl != null)
				{
					if (String.IsNullOrWhiteSpace(ctrl.Tag as string)) continue;		// Skip controls with empty Tag
					// Register edit box and associated property
					_basicProps.Add(ctrl, new RegistryProperty((string)ctrl.Tag));
					if (name == (string)ctrl.Tag)
					{
						_focusEdit = ctrl;
					}
				}
			}
		}

		// Main control fill in event handler.
		private void OnGetControlSettings(object sender, ControlSettingsEventArgs e)
		{
			string name = null;
			// Get highlighted data
			GFSpeedCtrlSettings data = e.SettingsObject as GFSpeedCtrlSettings;
			if (data != null)
			{
				name = data.name;
			}
			// Search for a control with specified name
			SelectEditBoxForName(Controls, ref name);

			_shellProvider = e.ShellProvider;
			_element = e.Element;
			_guid = e.Guid;

			// Fill basic edit boxes.
			_shellProvider.PropertiesRegistry.GetProps(_element, _guid, true, _basicProps.Values.ToArray());

			// Get some element properties
			GroupOrElementInfo info = _shellProvider.GetElementNodeInfo(_element, _guid);
			// Enable or disable inherit functions in linked edits context menus.
			_inheritEnabled = (info.Parent != null);

			foreach (var item in _basicProps) 
			{
				// Setup edit value & disabled state
				item.Key.EditValue = item.Value.value;
				item.Key.Properties.ReadOnly = item.Value.inherited;
			}

			foreach (var item in _basicProps) 
			{
				// Register edits keypress event handler
				item.Key.KeyPress += OnBasicEditKeyPress;
				// For regular edits - register value change event handler
				item.Key.EditValueChanged += OnBasicEditValueChanged;

				// Register edits side button event handlers
				if (item.Key is ButtonEdit)
				{
					((ButtonEdit)item.Key).ButtonPressed += OnBasicEditButtonPressed;
				}
			}
		}

		// Test if user is typing some text.
		private void OnBasicEditKeyPress(object sender, KeyPressEventArgs e)
		{
			if (_typingStarted)
			{
				e.Handled = true;
			}

			_selEdit = (BaseEdit)sender;
			// Override inherited value if user is typing something
			if (_selEdit.Properties.ReadOnly)
			{
				menuItemOverride.PerformClick();
				e.Handled = _typingStarted = true;
			}
		}

		// Open edit box context menu if corresponding button was pressed
		private void OnBasicEditButtonPressed(object sender, ButtonPressedEventArgs eb)
		{
			if (eb.Button.Kind == ButtonPredefines.Glyph)
			{
				_selEdit = ((BaseEdit)sender);

				bool readOnly = _selEdit.Properties.ReadOnly;
				menuItemInherit.Enabled = _inheritEnabled && !readOnly;
				menuItemOverride.Enabled = _inheritEnabled & readOnly;
				menuItemRevert.Enabled = _inheritEnabled && !readOnly;
				linkPopupMenu.ShowPopup(_selEdit.PointToScreen(new Point(_selEdit.Width, _selEdit.Height)));
			}
		}

		// Menu item inheriting value.
		private void OnContextMenuItemInheritClick(object sender, ItemClickEventArgs e)
		{
			_focusEdit = _selEdit;
			_haveBasicEdited = false;
			SaveModification(_selEdit);
		}

		// Menu item overriding value.
		private void OnContextMenuItemOverrideClick(object sender, ItemClickEventArgs e)
		{
			_focusEdit = _selEdit;
			_selEdit.Properties.ReadOnly = false;
			_haveBasicEdited = false;
			SaveModification(null);
		}

		// Menu item reverting the edit to the value stored in the registry.
		private void OnContextMenuItemRevertClick(object sender, ItemClickEventArgs e)
		{
			_focusEdit = _selEdit;
			RegistryProperty prop = _basicProps[_selEdit];
			_shellProvider.PropertiesRegistry.GetProps(_element, _guid, true, prop);
			_selEdit.EditValue = prop.value;
			_selEdit.Properties.ReadOnly = prop.inherited;
			_haveBasicEdited = false;
		}

		// User value change event handler.
		private void OnBasicEditValueChanged(object sender, EventArgs e)
		{
			// Mark basic values as modified.
			_haveBasicEdited = true;
		}

		/// <summary>
		/// Saves all the basic values into module element settings.
		/// </summary>
		private void SaveModification(BaseEdit inheritedEdit)
		{
			// Collect all modified values.
			List<RegistryProperty> modified = new List<RegistryProperty>();
			foreach (var item in _basicProps) 
			{
				// Skip inherited edits.
				bool inherited = item.Key.Properties.ReadOnly;
				if (!inherited)
				{
					RegistryProperty prop = new RegistryProperty((string)item.Key.Tag);
					prop.inherited = item.Key == inheritedEdit;
					// Get edit value & write it to the registry.
					if (item.Key is LookUpEdit || item.Key is SpinEdit)
					{
						prop.type = PropType.Integer;
						if (item.Key.EditValue is decimal)
						{
							prop.value = item.Key.EditValue;
						}
					}
					else
					{
						prop.type = PropType.String;
						if (!String.IsNullOrEmpty(item.Key.Text))
						{
							prop.value = item.Key.Text;
						}
					}
					modified.Add(prop);
				}
			}

			// Save modified values.
			if (modified.Count > 0)
			{
				_shellProvider.PropertiesRegistry.SetProps(_element, _guid, modified.ToArray(), false);
			}
		}
	}
}
