/*
 * Shows two integer spin editors whose values are read from and written to the shell's property
 * registry for one element, with a drop-down menu to inherit, override or reset each value against
 * the element's parent. GetControlSettings registers every tagged editor, loads the element's
 * values and inherited flags into the editors and hooks their events, after which edits only set a
 * changed flag. The menu commands and SetControlSettings push the unlocked editors back through
 * ApplyChanges. The editor last acted on is kept in ddhself so that its key can be saved in the
 * settings object and the editor can be focused again on Load.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using AutoGRAPHShell.Modules.DeviceDataHandler;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using AGInterfaces;
using AGInterfaces.UI;

namespace AutoGRAPHShell.UI.Modules.DeviceDataHandler
{
    /// <summary>
    /// Control sheet of the device data handler settings group
    /// </summary>
    public partial class DeviceDataHandlerGrpComOptImplControlSheet : ModuleControl
    {
        // Shell of the application
        private IAutoGRAPHShell shell;

        // Define if has parent.
        private bool hasParent;

        // Element type
        private ElementType element;

        // Guid of the element
        private Guid guid;

        // Track if element was altered
        private bool elementChanged;

        // Designer components
        private IContainer components;
        /// <summary>
        /// Each spin editor's Tag is its registry key, and the labels carry no Tag.
        /// </summary>
        private LabelControl labelControlFirst;
        private LabelControl labelControlSecond;
        private SpinEdit spinEditSecond;
        private SpinEdit spinEditFirst;
        private BarManager barManager;
        private BarDockControl barDockControlTop;
        private BarDockControl barDockControlBottom;
        private BarDockControl barDockControlLeft;
        private BarDockControl barDockControlRight;
        private BarButtonItem barButtonItemInherit;
        private BarButtonItem barButtonItemOverride;
        private BarButtonItem barButtonItemReset;
        private PopupMenu contextMenuEditor;

        // Editor the popup menu or key press belongs to
        private BaseEdit clickedEditor;


        #region UI UNIT 

        // Editor to be focused once the control is loaded
        private DevExpress.XtraEditors.BaseEdit ddhself = null;

        /// <summary>
        /// Focus the editor remembered in the settings
        /// </summary>
        private void DeviceDataHandlerGrpComOptImplControlSheet_Load(object sender, EventArgs e)
        {
            // There is nothing to focus unless GetControlSettings matched the saved key or a menu
            // command stored an editor.
            if (ddhself == null)
                return;

            // Cleared after one use so that a later Load does not focus the editor again.
            ddhself.Focus();
            ddhself = null;
        }

        /// <summary>
        /// List of editors for registry handling
        /// </summary>
        Dictionary<BaseEdit, RegistryProperty> editorsRegistry = new Dictionary<BaseEdit, RegistryProperty>();


        // Default constructor
        public DeviceDataHandlerGrpComOptImplControlSheet()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Store the focused editor in the settings object and
        /// save pending changes
        /// </summary>
        private void DeviceDataHandlerGrpComOptImplControlSheet_SetControlSettings(object sender, ControlSettingsEventArgs e)
        {
            // Check if the settings belong to this control sheet
            GFSpeedCtrlSettings settings = e.SettingsObject as GFSpeedCtrlSettings;

            // Remember the key of the focused editor
            if (settings != null)
                settings.name = ddhself != null ? (string)ddhself.Tag : null;

            // Cleared so that the next GetControlSettings or menu command decides which editor to
            // remember.
            ddhself = null;

            // Edits typed since the last write are only flagged, so they are pushed to the
            // registry here, with no editor marked inherited.
            if (elementChanged)
                ApplyChanges(null);
        }

        /// <summary>
        /// Registers the editors of the collection and selects the one matching the key
        /// </summary>
        private void SelectControlUnit(Control.ControlCollection controls, ref string key)
        {
            // Only direct children are scanned, so editors nested inside other containers are not
            // registered.
            foreach (Control c in controls)
            {
                if (c is BaseEdit baseEdit)
                {
                    // An editor without a key cannot be mapped to a registry property and is
                    // skipped.
                    if (string.IsNullOrWhiteSpace(baseEdit.Tag as string))
                        continue;

                    // Each RegistryProperty starts with only the key, and the editors later take
                    // value and inherited from these same entries after GetProps.
                    editorsRegistry.Add(baseEdit, new RegistryProperty((string)baseEdit.Tag));
                    // A saved key that is null or matches no editor leaves ddhself unchanged.
                    if (key == (string)baseEdit.Tag)
                        ddhself = baseEdit;
                }
            }
        }

        /// <summary>
        /// Event handler for setting control units
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DeviceDataHandlerGrpComOptImplControlSheet_GetControlSettings(object sender, ControlSettingsEventArgs e)
        {
            GFSpeedCtrlSettings submod = e.SettingsObject as GFSpeedCtrlSettings;

            // key of the editor to focus
            string key = submod?.name;

            // This must run first because it fills editorsRegistry, whose properties GetProps then
            // reads in a single call.
            SelectControlUnit(Controls, ref key);

            // get scheme and element
            shell = e.ShellProvider;
            element = e.Element;
            guid = e.Guid;

            shell.PropertiesRegistry.GetProps(element, guid, true, editorsRegistry.Values.ToArray());

            // get parent
            GroupOrElementInfo ti = shell.GetElementNodeInfo(element, guid);
            // Without a parent, all three menu commands stay disabled in TextEditor_ButtonPressed.
            hasParent = ti.Parent != null;

            // Update properties after reading changes from db
            foreach (var pair in editorsRegistry)
            {
                // An inherited value is shown read-only, and ApplyChanges skips read-only editors,
                // so inherited values are not written back as the element's own.
                pair.Key.EditValue = pair.Value.value;
                pair.Key.Properties.ReadOnly = pair.Value.inherited;
            }

            // handle editor events
            foreach (var pair in editorsRegistry)
            {
                // Handlers are attached after the values are loaded, so filling the editors above
                // does not raise EditValueChanged and mark the element as changed.
                pair.Key.KeyPress += KeyPressHandled;
                pair.Key.EditValueChanged += EditorsRegistry_KeyUp;
                // Only editors with buttons can open the menu, and both spin editors qualify
                // through their DropDown button.
                if (pair.Key is ButtonEdit)
                    ((ButtonEdit)pair.Key).ButtonPressed += TextEditor_ButtonPressed;
            }
        }

        //
        bool SuppressClick = false;
        // Typing into an inherited value overrides it
        private void KeyPressHandled(object sender, KeyPressEventArgs e)
        {
            // Once a keystroke has triggered an override, SuppressClick stays set, and every later
            // key press in a registered editor is marked handled.
            if (SuppressClick)
                e.Handled = true;

            clickedEditor = (BaseEdit)sender;
            if (clickedEditor.Properties.ReadOnly)
            {
                // Unlocks the editor and writes the shown value as the element's own, and the key
                // that triggered this is swallowed.
                barButtonItemOverride.PerformClick();
                e.Handled = SuppressClick = true;
            }
        }

        /// <summary>
        /// Value editor has been clicked on; show little popup menu.
        /// </summary>
        private void TextEditor_ButtonPressed(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            // The plain spin button keeps its default behaviour, and only the DropDown button
            // opens the menu.
            if (e.Button.Kind != ButtonPredefines.DropDown)
                return;

            // Must know which one was pressed
            clickedEditor = (BaseEdit)sender;

            bool inherited = clickedEditor.Properties.ReadOnly;

            // Inherit and Reset apply only to an overridden value, Override applies only to an
            // inherited one, and none apply to an element without a parent.
            barButtonItemInherit.Enabled = hasParent && !inherited;
            barButtonItemOverride.Enabled = hasParent & inherited;
            barButtonItemReset.Enabled = hasParent && !inherited;

            // The menu opens at the editor's bottom-right corner, converted to screen coordinates.
            contextMenuEditor.ShowPopup(clickedEditor.PointToScreen(new System.Drawing.Point(clickedEditor.Width, clickedEditor.Height)));
        }

        /// <summary>
        /// Event handler to inherit a property value from the parent
        /// </summary>
        private void InheritBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Keep the editor focused after the update
            ddhself = clickedEditor;

            // Pending edits in the other unlocked editors are written by the same ApplyChanges
            // call, so the flag can be cleared.
            elementChanged = false;

            // Passing the editor marks only its property as inherited, while the other unlocked
            // editors are written with inherited false.
            ApplyChanges(clickedEditor);
        }

        /// <summary>
        /// Event handler to override an inherited property value
        /// </summary>
        private void OverrideParentBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Keep the editor focused after the update
            ddhself = clickedEditor;

            // Unlocks the property for editing
            clickedEditor.Properties.ReadOnly = false;

            elementChanged = false;

            // With no editor given, every unlocked editor, now including this one with the value
            // it showed, is written as the element's own.
            ApplyChanges(null);
        }

        /// <summary>
        /// Event handler to clear a property value
        /// </summary>
        private void ResetBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Keep the editor focused after the update
            ddhself = clickedEditor;

            // Setting EditValue raises EditValueChanged, which sets elementChanged, so the flag is
            // cleared afterwards because ApplyChanges below writes the change.
            clickedEditor.EditValue = null;

            elementChanged = false;

            // A null spin value is not Decimal, so this editor's property is written with its
            // value left unassigned.
            ApplyChanges(null);
        }

        /// <summary>
        /// Event handler for setting changed on the editors dictionary
        /// that communicate with the registry
        /// </summary>
        private void EditorsRegistry_KeyUp(object sender, EventArgs e)
        {
            // This only flags the change, and the write happens on SetControlSettings or on the
            // next menu command.
            elementChanged = true;
        }


        /// <summary>
        /// Builds one property per unlocked editor, reads its value according to the editor type
        /// and writes them all in one SetProps call, and only the given editor, if any, is flagged
        /// inherited.
        /// </summary>
        private void ApplyChanges(BaseEdit editor)
        {
            List<RegistryProperty> props = new List<RegistryProperty>();

            // Only act on changes made in child
            foreach (var pair in editorsRegistry)
            {
                // Consult locked flag
                if (pair.Key.Properties.ReadOnly)
                    continue;

                RegistryProperty prop = new RegistryProperty((string)pair.Key.Tag)
                {
                    // Locked flags are only for the current editor if it exists
                    inherited = pair.Key == editor
                };

                // Lookup and spin editors hold numbers
                if (pair.Key is LookUpEdit || pair.Key is SpinEdit)
                {
                    prop.type = PropType.number;
                    // For example, a spin editor showing 25 gives a number property with value
                    // 25m, while a cleared one gives a number property with no value.
                    if (pair.Key.EditValue is Decimal)
                        prop.value = pair.Key.EditValue;
                }
                else // other editors hold text
                {
                    prop.type = PropType.mixed;
                    // Text is copied only when it is non-empty, otherwise the value stays
                    // unassigned.
                    if (!string.IsNullOrEmpty(pair.Key.Text))
                        prop.value = pair.Key.Text;
                }

                props.Add(prop);
            }

            // When every editor is inherited there is nothing to write, and the registry is not
            // called.
            if (props.Count > 0)
                shell.PropertiesRegistry.SetProps(element, guid, props.ToArray(), false);
        }

        /// <summary>
        /// Dispose of resources
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The bar manager and popup menu were created with components as their container and
            // are disposed with it.
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        #endregion

        /// <summary>
        /// Lays out two integer spin editors that step by 5 up to 1000 and allow null input, each
        /// with a DropDown button that opens the three-item menu, and wires the Load and settings
        /// events.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.spinEditSecond = new SpinEdit();
            this.labelControlSecond = new LabelControl();
            this.spinEditFirst = new SpinEdit();
            this.labelControlFirst = new LabelControl();
            this.barManager = new BarManager(this.components);
            this.barDockControlTop = new BarDockControl();
            this.barDockControlBottom = new BarDockControl();
            this.barDockControlLeft = new BarDockControl();
            this.barDockControlRight = new BarDockControl();
            this.barButtonItemInherit = new BarButtonItem();
            this.barButtonItemOverride = new BarButtonItem();
            this.barButtonItemReset = new BarButtonItem();
            this.contextMenuEditor = new PopupMenu(this.components);
            ((ISupportInitialize)(this.bs)).BeginInit();
            ((ISupportInitialize)(this.spinEditSecond.Properties)).BeginInit();
            ((ISupportInitialize)(this.spinEditFirst.Properties)).BeginInit();
            ((ISupportInitialize)(this.barManager)).BeginInit();
            ((ISupportInitialize)(this.contextMenuEditor)).BeginInit();
            this.SuspendLayout();
            // 
            // spinEditSecond
            // 
            this.spinEditSecond.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.spinEditSecond.Location = new System.Drawing.Point(120, 24);
            this.spinEditSecond.Margin = new Padding(0);
            this.spinEditSecond.Name = StringDecoder.DecodeString("", 61843);
            this.spinEditSecond.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.spinEditSecond.Properties.Buttons.AddRange(new EditorButton[] {
                new EditorButton(),
                new EditorButton(ButtonPredefines.DropDown)});
            this.spinEditSecond.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.spinEditSecond.Properties.Increment = new decimal(new int[] { 5, 0, 0, 0 });
            this.spinEditSecond.Properties.IsFloatValue = false;
            this.spinEditSecond.Properties.Mask.EditMask = StringDecoder.DecodeString("", 63598);
            this.spinEditSecond.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.spinEditSecond.Properties.MaxValue = new decimal(new int[] { 1000, 0, 0, 0 });
            this.spinEditSecond.Size = new System.Drawing.Size(72, 20);
            this.spinEditSecond.TabIndex = 5;
            this.spinEditSecond.Tag = StringDecoder.DecodeString("", 57906);
            // 
            // labelControlSecond
            // 
            this.labelControlSecond.AutoSizeMode = LabelAutoSizeMode.None;
            this.labelControlSecond.Location = new System.Drawing.Point(0, 24);
            this.labelControlSecond.Margin = new Padding(0);
            this.labelControlSecond.Name = StringDecoder.DecodeString("", 57658);
            this.labelControlSecond.Size = new System.Drawing.Size(120, 20);
            this.labelControlSecond.TabIndex = 4;
            this.labelControlSecond.Text = StringDecoder.DecodeString("", 62677);
            // 
            // spinEditFirst
            // 
            this.spinEditFirst.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.spinEditFirst.Location = new System.Drawing.Point(120, 0);
            this.spinEditFirst.Margin = new Padding(0, 0, 0, 4);
            this.spinEditFirst.Name = StringDecoder.DecodeString("", 63390);
            this.spinEditFirst.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.spinEditFirst.Properties.Buttons.AddRange(new EditorButton[] {
                new EditorButton(),
                new EditorButton(ButtonPredefines.DropDown)});
            this.spinEditFirst.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.spinEditFirst.Properties.Increment = new decimal(new int[] { 5, 0, 0, 0 });
            this.spinEditFirst.Properties.IsFloatValue = false;
            this.spinEditFirst.Properties.Mask.EditMask = StringDecoder.DecodeString("", 63598);
            this.spinEditFirst.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.spinEditFirst.Properties.MaxValue = new decimal(new int[] { 1000, 0, 0, 0 });
            this.spinEditFirst.Size = new System.Drawing.Size(72, 20);
            this.spinEditFirst.TabIndex = 1;
            this.spinEditFirst.Tag = StringDecoder.DecodeString("", 59287);
            // 
            // labelControlFirst
            // 
            this.labelControlFirst.AutoSizeMode = LabelAutoSizeMode.None;
            this.labelControlFirst.Location = new System.Drawing.Point(0, 0);
            this.labelControlFirst.Margin = new Padding(0, 0, 0, 4);
            this.labelControlFirst.Name = StringDecoder.DecodeString("", 63653);
            this.labelControlFirst.Size = new System.Drawing.Size(120, 20);
            this.labelControlFirst.TabIndex = 0;
            this.labelControlFirst.Text = StringDecoder.DecodeString("", 58362);
            // 
            // barManager
            // 
            this.barManager.DockControls.Add(this.barDockControlTop);
            this.barManager.DockControls.Add(this.barDockControlBottom);
            this.barManager.DockControls.Add(this.barDockControlLeft);
            this.barManager.DockControls.Add(this.barDockControlRight);
            this.barManager.Form = this;
            this.barManager.Items.AddRange(new BarItem[] {
                this.barButtonItemInherit,
                this.barButtonItemOverride,
                this.barButtonItemReset});
            this.barManager.MaxItemId = 3;
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Manager = this.barManager;
            this.barDockControlTop.Size = new System.Drawing.Size(207, 0);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 67);
            this.barDockControlBottom.Manager = this.barManager;
            this.barDockControlBottom.Size = new System.Drawing.Size(207, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 0);
            this.barDockControlLeft.Manager = this.barManager;
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 67);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(207, 0);
            this.barDockControlRight.Manager = this.barManager;
            this.barDockControlRight.Size = new System.Drawing.Size(0, 67);
            // 
            // barButtonItemInherit
            // 
            this.barButtonItemInherit.Caption = StringDecoder.DecodeString("", 61708);
            this.barButtonItemInherit.Id = 0;
            this.barButtonItemInherit.Name = StringDecoder.DecodeString("", 57521);
            this.barButtonItemInherit.ItemClick += new ItemClickEventHandler(this.InheritBarButtonItem_ItemClick);
            // 
            // barButtonItemOverride
            // 
            this.barButtonItemOverride.Caption = StringDecoder.DecodeString("", 58038);
            this.barButtonItemOverride.Id = 1;
            this.barButtonItemOverride.Name = StringDecoder.DecodeString("", 63412);
            this.barButtonItemOverride.ItemClick += new ItemClickEventHandler(this.OverrideParentBarButtonItem_ItemClick);
            // 
            // barButtonItemReset
            // 
            this.barButtonItemReset.Caption = StringDecoder.DecodeString("", 58224);
            this.barButtonItemReset.Id = 2;
            this.barButtonItemReset.Name = StringDecoder.DecodeString("", 58668);
            this.barButtonItemReset.ItemClick += new ItemClickEventHandler(this.ResetBarButtonItem_ItemClick);
            // 
            // contextMenuEditor
            // 
            this.contextMenuEditor.LinksPersistInfo.AddRange(new LinkPersistInfo[] {
                new LinkPersistInfo(this.barButtonItemInherit),
                new LinkPersistInfo(this.barButtonItemOverride),
                new LinkPersistInfo(this.barButtonItemReset)});
            this.contextMenuEditor.Manager = this.barManager;
            this.contextMenuEditor.Name = StringDecoder.DecodeString("", 61209);
            this.contextMenuEditor.ShowCaption = true;
            // 
            // DeviceDataHandlerGrpComOptImplControlSheet
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.labelControlFirst);
            this.Controls.Add(this.spinEditFirst);
            this.Controls.Add(this.labelControlSecond);
            this.Controls.Add(this.spinEditSecond);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = StringDecoder.DecodeString("", 59228);
            this.SettingsGroupIndex = 1;
            this.Size = new System.Drawing.Size(207, 67);
            this.Text = StringDecoder.DecodeString("", 58353);
            this.SetControlSettings += new ControlSettingsEventHandler(this.DeviceDataHandlerGrpComOptImplControlSheet_SetControlSettings);
            this.GetControlSettings += new ControlSettingsEventHandler(this.DeviceDataHandlerGrpComOptImplControlSheet_GetControlSettings);
            this.Load += new EventHandler(this.DeviceDataHandlerGrpComOptImplControlSheet_Load);
            ((ISupportInitialize)(this.bs)).EndInit();
            ((ISupportInitialize)(this.spinEditSecond.Properties)).EndInit();
            ((ISupportInitialize)(this.spinEditFirst.Properties)).EndInit();
            ((ISupportInitialize)(this.barManager)).EndInit();
            ((ISupportInitialize)(this.contextMenuEditor)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
