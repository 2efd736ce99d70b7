/*
 * A property sheet that shows one element's registry properties in tagged editor fields. Each
 * value is either inherited from the element's group or overridden for the element itself, and the
 * sheet writes changes back to the registry. The host raises GetControlSettings first, which
 * registers the fields, reads their values and inheritance state and wires the edit events. Load
 * then fills the type look-up and restores focus. Typing marks the sheet changed, and the
 * plus-button menu saves at once. SetControlSettings records the focused field and saves only when
 * something changed since the last save.
 */
using AGInterfaces;
using AGInterfaces.UI;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;

using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using AutoGRAPHShell.Modules.DeviceDataHandler;
using AutoGRAPHShell.Extenders;
using System.Windows.Forms;

namespace AutoGRAPHShell.UI.Modules.DeviceDataHandler
{
    public class DeviceDataHandlerGrpComOptGFPropsSheet : ModuleControl, IWebLookups
    {
        #region Vars
        internal IAutoGRAPHShell ShellHost;
        /// <summary>
        /// Read in Load to build the type look-up; nothing in this class assigns it, so it must be
        /// set before the sheet loads.
        /// </summary>
        internal GFTypeDescription[] GFTypeDescriptions;
        private ElementType elementType;
        private Guid elementGuid;
        /// <summary>
        /// True when the element's node has a parent; without one, every item in the plus-button
        /// menu is disabled.
        /// </summary>
        private bool hasParent;
        /// <summary>
        /// Set by any value change and cleared by each menu item before its own save, so
        /// SetControlSettings does not write the same state a second time.
        /// </summary>
        private bool isChanged;
        /// <summary>
        /// Serves two roles: the field to focus on the next Load, and the field whose tag
        /// SetControlSettings stores.
        /// </summary>
        private BaseEdit focusedEdit;
        /// <summary>
        /// Set when a key press triggered an override, so the following key press is swallowed
        /// once.
        /// </summary>
        private bool keyHandled;
        /// <summary>
        /// The field the popup menu acts on, taken from the last button press or key press.
        /// </summary>
        private BaseEdit popupEdit;
        internal AGInterfaces.UI.IDeviceDataHandler DataHandler;
        /// <summary>
        /// Keys are the tagged edits and values are registry properties named by each tag. Its
        /// values are what GetProps fills in.
        /// </summary>
        private Dictionary<BaseEdit, RegistryProperty> editProperties = new Dictionary<BaseEdit, RegistryProperty>();

        private IContainer components;
        private LabelControl typeLabel;
        private LookUpEdit typeLookUpEdit;
        private LabelControl propertyLabel;
        private BarManager barManager;
        private BarDockControl barDockControlTop;
        private BarDockControl barDockControlBottom;
        private BarDockControl barDockControlLeft;
        private BarDockControl barDockControlRight;
        private BarButtonItem inheritItem;
        private BarButtonItem overrideItem;
        private BarButtonItem clearItem;
        private PopupMenu popupMenu;
        private ButtonEdit propertyButtonEdit;
        #endregion // Vars

        #region SetAndGet
        /// <summary>
        /// Gets look-ups for web-client
        /// </summary>
        /// <returns>Object with key pairs of lookup for objects</returns>
        public Dictionary<string, object[]> GetLookups()
        {
            Dictionary<string, object[]> docs = new Dictionary<string, object[]>();
            // The web client reads the type list under this fixed key.
            docs.Add("aInspGFTypeDescriptions", DataHandler.GetGFTypeDescriptions(ShellHost).ToNameItems());
            return docs;
        }

        /// <summary>
        /// Reads the element from the settings, loads its properties into the fields and subscribes to field events
        /// </summary>
        /// <param name="e">Sender</param>
        /// <param name="f">Arguments: Shell provider, element, uuid, settings</param>
        private void DeviceDataHandlerGrpComOptGFPropsSheet_GetControlSettings(object e, ControlSettingsEventArgs f)
        {
            // Stays null without settings, and since untagged fields are skipped, a null name
            // matches no field and nothing gets focus.
            string name = null;
            GFPropsSettings settings = f.SettingsObject as GFPropsSettings;
            if (settings != null)
            {
                name = settings.name;
            }

            // Must run before GetProps, because the registry is read into the RegistryProperty
            // objects held in editProperties.
            CollectEdits(Controls, ref name);

            ShellHost = f.ShellProvider;
            elementType = f.Element;
            elementGuid = f.Guid;
            ShellHost.PropertiesRegistry.GetProps(elementType, elementGuid, true, editProperties.Values.ToArray(), new DateTime());

            GroupOrElementInfo g = ShellHost.GetElementNodeInfo(elementType, elementGuid);
            // Depends on the element info reached through ShellHost, so ShellHost and the element
            // keys are assigned first.
            hasParent = g.Parent != null;

            foreach (var h in editProperties)
            {
                h.Key.EditValue = h.Value.value;
                // A read-only field means "inherited" throughout this class: the menu, KeyPress
                // and SaveProperties all test ReadOnly for that state.
                h.Key.Properties.ReadOnly = h.Value.inherited;
            }

            // Handlers are attached only after the values are loaded, so filling the fields does
            // not set isChanged.
            foreach (var i in editProperties)
            {
                i.Key.KeyPress += Edit_KeyPress;

                i.Key.EditValueChanged += Edit_EditValueChanged;

                // LookUpEdit derives from ButtonEdit in DevExpress, so the type look-up and its
                // plus button are wired here too.
                if (i.Key is ButtonEdit)
                {
                    ((ButtonEdit)i.Key).ButtonPressed += Edit_ButtonPressed;
                }
            }
        }

        /// <summary>
        /// Registers every tagged field of the control and finds the field to focus
        /// </summary>
        /// <param name="e">Controls of the sheet</param>
        /// <param name="f">Tag of the field to focus</param>
        private void CollectEdits(ControlCollection e, ref string f)
        {
            // Only direct children are visited; editors placed inside nested containers are not
            // collected.
            foreach (Control g in e)
            {
                BaseEdit edit = g as BaseEdit;
                // Labels, dock controls and editors without a text tag are skipped.
                if (edit == null || string.IsNullOrWhiteSpace(g.Tag as string))
                {
                    continue;
                }

                editProperties.Add(edit, new RegistryProperty((string)g.Tag));

                // If two editors share a tag, the last one visited becomes the focus target.
                if (f == (string)g.Tag)
                {
                    focusedEdit = edit;
                }
            }
        }

        /// <summary>
        /// Stores the focused field in the settings object and saves changed properties
        /// </summary>
        /// <param name="e">Sender</param>
        /// <param name="f">Arguments: Settings object, element, uuid</param>
        private void DeviceDataHandlerGrpComOptGFPropsSheet_SetControlSettings(object e, ControlSettingsEventArgs f)
        {
            GFPropsSettings g = f.SettingsObject as GFPropsSettings;
            if (g != null)
            {
                // Stores the focused field's tag, or null, for the next GetControlSettings.
                g.name = focusedEdit != null ? (string)focusedEdit.Tag : null;
            }

            focusedEdit = null;
            if (isChanged == false)
            {
                return;
            }

            // Passing null marks no field as inherited, so every editable field is written as an
            // override.
            SaveProperties((BaseEdit)null);
        }
        #endregion // SetAndGet

        #region Background
        public DeviceDataHandlerGrpComOptGFPropsSheet()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Fills the type look-up and focuses the stored field
        /// </summary>
        /// <param name="e">Sender</param>
        /// <param name="f">Arguments</param>
        private void DeviceDataHandlerGrpComOptGFPropsSheet_Load(object e, EventArgs f)
        {
            var g = global::AutoGRAPHShell.Modules.DeviceDataHandler.DeviceDataHandler.getGFTypeDescriptions(GFTypeDescriptions);

            typeLookUpEdit.Properties.DataSource = g;
            // Caps the dropdown height: 35 types show 20 rows, 7 types show 7.
            typeLookUpEdit.Properties.DropDownRows = g.Length <= 20 ? g.Length : 20;
            if (focusedEdit != null)
            {
                this.focusedEdit.Focus();
                // Cleared so that focus is restored only once per settings load.
                focusedEdit = null;
            }
        }

        /// <summary>
        /// Calculates position for popup and shows it
        /// </summary>
        /// <param name="e">Sender</param>
        /// <param name="f">Arguments</param>
        private void Edit_ButtonPressed(object e, ButtonPressedEventArgs f)
        {

            // Only the plus button opens the menu; the look-up's combo button keeps its normal
            // dropdown.
            if (f.Button.Kind != ButtonPredefines.Plus)
            {
                return;
            }

            popupEdit = (BaseEdit)e;
            bool g = popupEdit.Properties.ReadOnly;
            // An inherited (read-only) field can only be overridden; an editable one can be set
            // back to inherited or cleared.
            inheritItem.Enabled = hasParent && g == false;
            overrideItem.Enabled = hasParent && g;
            clearItem.Enabled = hasParent && g == false;
            // The menu opens at the field's bottom-right corner, converted to screen coordinates.
            popupMenu.ShowPopup(popupEdit.PointToScreen(new System.Drawing.Point(popupEdit.Width, popupEdit.Height)));
        }

        /// <summary>
        /// Makes the field inherit its value from the group
        /// </summary>
        /// <param name="e">Sender</param>
        /// <param name="f">Arguments</param>
        private void inheritItem_ItemClick(object e, ItemClickEventArgs f)
        {
            focusedEdit = popupEdit;
            isChanged = false;
            // Passing this field saves it with inherited true, while the other editable fields are
            // saved with their current values.
            SaveProperties(popupEdit);
        }

        /// <summary>
        /// Makes the inherited field editable for the element
        /// </summary>
        /// <param name="e">Sender</param>
        /// <param name="f">Arguments</param>
        private void overrideItem_ItemClick(object e, ItemClickEventArgs f)
        {
            focusedEdit = popupEdit;
            // Made editable before saving so that SaveProperties includes this field as an
            // override.
            popupEdit.Properties.ReadOnly = false;
            isChanged = false;
            SaveProperties((BaseEdit)null);
        }

        /// <summary>
        /// Clears the value of the field
        /// </summary>
        /// <param name="e">Sender</param>
        /// <param name="f">Arguments</param>
        private void clearItem_ItemClick(object e, ItemClickEventArgs f)
        {
            focusedEdit = popupEdit;
            // A null value leaves the saved property's value unset: for numeric fields it is no
            // longer a decimal, and for text fields the text is empty.
            popupEdit.EditValue = null;
            isChanged = false;
            SaveProperties((BaseEdit)null);
        }

        /// <summary>
        /// Sets is changed true
        /// </summary>
        /// <param name="e">Sended</param>
        /// <param name="f">Source arguments</param>
        private void Edit_EditValueChanged(object e, EventArgs f)
        {
            isChanged = true;
        }

        /// <summary>
        /// Makes an inherited field editable when the user types into it
        /// </summary>
        /// <param name="e">Sender</param>
        /// <param name="f">Arguments</param>
        private void Edit_KeyPress(object e, KeyPressEventArgs f)
        {
            // Example: typing "5" into an inherited field runs override, swallows the key and sets
            // the flag. The next key is swallowed and the flag is reset, and since the field is
            // now editable no further override happens.
            if (keyHandled)
            {
                f.Handled = true;
                keyHandled = false;
            }

            popupEdit = (BaseEdit)e;
            if (popupEdit.Properties.ReadOnly)
            {
                overrideItem.PerformClick();
                f.Handled = keyHandled = true;
            }
        }

        /// <summary>
        /// Saves the values of all editable fields to the properties registry
        /// </summary>
        /// <param name="e">Field to mark as inherited</param>
        private void SaveProperties(BaseEdit e)
        {
            // Read-only (inherited) fields are left out, so the registry keeps inheriting them.
            List<RegistryProperty> f = new List<RegistryProperty>();
            foreach (var g in editProperties)
            {
                if (g.Key.Properties.ReadOnly == false)
                {
                    RegistryProperty h = new RegistryProperty((string)g.Key.Tag);
                    h.inherited = g.Key == e;
                    // Look-up and spin editors are saved as numbers, but only a decimal EditValue
                    // is copied; otherwise the value is left unset.
                    if (g.Key is LookUpEdit || g.Key is SpinEdit)
                    {
                        h.type = PropType.Number;
                        if (g.Key.EditValue is decimal)
                        {
                            h.value = g.Key.EditValue;
                        }
                    }
                    else
                    {
                        h.type = PropType.String;
                        // Every other editor is saved from its Text, and empty text leaves the
                        // value unset.
                        if (!string.IsNullOrEmpty(g.Key.Text))
                        {
                            h.value = g.Key.Text;
                        }
                    }

                    f.Add(h);
                }
            }

            // When every field is inherited, nothing is written.
            if (f.Count > 0)
            {
                ShellHost.PropertiesRegistry.SetProps(elementType, elementGuid, f.ToArray(), false, new DateTime());
            }
        }
        #endregion // Background

        #region Designer
        protected override void Dispose(bool disposing)
        {
            // The bar manager and popup menu were created with this container, so they are
            // disposed through it.
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out two rows, each a label and an editor with a plus button, and creates the three
        /// menu items hosted by the bar manager. It also wires the settings and Load handlers.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            typeLabel = new LabelControl();
            typeLookUpEdit = new LookUpEdit();
            propertyLabel = new LabelControl();
            barManager = new BarManager(components);
            barDockControlTop = new BarDockControl();
            barDockControlBottom = new BarDockControl();
            barDockControlLeft = new BarDockControl();
            barDockControlRight = new BarDockControl();
            inheritItem = new BarButtonItem();
            overrideItem = new BarButtonItem();
            clearItem = new BarButtonItem();
            popupMenu = new PopupMenu(components);
            propertyButtonEdit = new ButtonEdit();
            ((ISupportInitialize)bs).BeginInit();
            ((ISupportInitialize)typeLookUpEdit.Properties).BeginInit();
            ((ISupportInitialize)barManager).BeginInit();
            ((ISupportInitialize)popupMenu).BeginInit();
            ((ISupportInitialize)propertyButtonEdit.Properties).BeginInit();
            SuspendLayout();
            // 
            // typeLabel
            // 
            typeLabel.AutoSizeMode = LabelAutoSizeMode.None;
            typeLabel.Location = new Point(0, 0);
            typeLabel.Margin = new Padding(0, 0, 0, 4);
            typeLabel.Name = StringResolver.Decode("", 63639);
            typeLabel.Size = new Size(64, 20);
            typeLabel.TabIndex = 0;
            typeLabel.Text = StringResolver.Decode("", 62601);
            // 
            // typeLookUpEdit
            // 
            typeLookUpEdit.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            typeLookUpEdit.Location = new Point(64, 0);
            typeLookUpEdit.Margin = new Padding(0, 0, 0, 4);
            typeLookUpEdit.Name = StringResolver.Decode("", 62236);
            typeLookUpEdit.Properties.Buttons.AddRange(new EditorButton[] {
                new EditorButton(ButtonPredefines.Combo),
                new EditorButton(ButtonPredefines.Plus)});
            typeLookUpEdit.Properties.Columns.AddRange(new LookUpColumnInfo[] {
                new LookUpColumnInfo(StringResolver.Decode("", 62664), StringResolver.Decode("", 58841))});
            typeLookUpEdit.Properties.DisplayMember = StringResolver.Decode("", 62664);
            typeLookUpEdit.Properties.NullText = "";
            typeLookUpEdit.Properties.ValueMember = StringResolver.Decode("", 61423);
            typeLookUpEdit.Size = new Size(304, 20);
            typeLookUpEdit.TabIndex = 1;
            typeLookUpEdit.Tag = StringResolver.Decode("", 58841);
            // 
            // propertyLabel
            // 
            propertyLabel.AutoSizeMode = LabelAutoSizeMode.None;
            propertyLabel.Location = new Point(0, 24);
            propertyLabel.Margin = new Padding(0, 0, 0, 8);
            propertyLabel.Name = StringResolver.Decode("", 62591);
            propertyLabel.Size = new Size(64, 20);
            propertyLabel.TabIndex = 2;
            propertyLabel.Text = StringResolver.Decode("", 61580);
            // 
            // barManager
            // 
            barManager.DockControls.Add(barDockControlTop);
            barManager.DockControls.Add(barDockControlBottom);
            barManager.DockControls.Add(barDockControlLeft);
            barManager.DockControls.Add(barDockControlRight);
            barManager.Form = this;
            barManager.Items.AddRange(new BarItem[] {
                inheritItem,
                overrideItem,
                clearItem});
            barManager.MaxItemId = 3;
            // 
            // barDockControlTop
            // 
            barDockControlTop.CausesValidation = false;
            barDockControlTop.Dock = DockStyle.Top;
            barDockControlTop.Location = new Point(0, 0);
            barDockControlTop.Size = new Size(368, 0);
            // 
            // barDockControlBottom
            // 
            barDockControlBottom.CausesValidation = false;
            barDockControlBottom.Dock = DockStyle.Bottom;
            barDockControlBottom.Location = new Point(0, 67);
            barDockControlBottom.Size = new Size(368, 0);
            // 
            // barDockControlLeft
            // 
            barDockControlLeft.CausesValidation = false;
            barDockControlLeft.Dock = DockStyle.Left;
            barDockControlLeft.Location = new Point(0, 0);
            barDockControlLeft.Size = new Size(0, 67);
            // 
            // barDockControlRight
            // 
            barDockControlRight.CausesValidation = false;
            barDockControlRight.Dock = DockStyle.Right;
            barDockControlRight.Location = new Point(368, 0);
            barDockControlRight.Size = new Size(0, 67);
            // 
            // inheritItem
            // 
            inheritItem.Caption = StringResolver.Decode("", 57541);
            inheritItem.Id = 0;
            inheritItem.Name = StringResolver.Decode("", 59125);
            inheritItem.ItemClick += inheritItem_ItemClick;
            // 
            // overrideItem
            // 
            overrideItem.Caption = StringResolver.Decode("", 58976);
            overrideItem.Id = 1;
            overrideItem.Name = StringResolver.Decode("", 59051);
            overrideItem.ItemClick += overrideItem_ItemClick;
            // 
            // clearItem
            // 
            clearItem.Caption = StringResolver.Decode("", 58888);
            clearItem.Id = 2;
            clearItem.Name = StringResolver.Decode("", 59939);
            clearItem.ItemClick += clearItem_ItemClick;
            // 
            // popupMenu
            // 
            popupMenu.LinksPersistInfo.AddRange(new LinkPersistInfo[] {
                new LinkPersistInfo(inheritItem),
                new LinkPersistInfo(overrideItem),
                new LinkPersistInfo(clearItem)});
            popupMenu.Manager = barManager;
            popupMenu.Name = StringResolver.Decode("", 60101);
            popupMenu.ShowCaption = true;
            // 
            // propertyButtonEdit
            // 
            propertyButtonEdit.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            propertyButtonEdit.Location = new Point(64, 24);
            propertyButtonEdit.Margin = new Padding(0, 0, 0, 8);
            propertyButtonEdit.Name = StringResolver.Decode("", 60317);
            propertyButtonEdit.Properties.Buttons.AddRange(new EditorButton[] {
                new EditorButton(ButtonPredefines.Plus)});
            propertyButtonEdit.Size = new Size(304, 20);
            propertyButtonEdit.TabIndex = 3;
            propertyButtonEdit.Tag = StringResolver.Decode("", 61613);
            // 
            // DeviceDataHandlerGrpComOptGFPropsSheet
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            Controls.Add(typeLabel);
            Controls.Add(typeLookUpEdit);
            Controls.Add(propertyLabel);
            Controls.Add(propertyButtonEdit);
            Controls.Add(barDockControlLeft);
            Controls.Add(barDockControlRight);
            Controls.Add(barDockControlBottom);
            Controls.Add(barDockControlTop);
            Name = StringResolver.Decode("", 58325);
            SettingsGroupIndex = 2;
            Size = new Size(368, 67);
            Text = StringResolver.Decode("", 57700);
            SetControlSettings += DeviceDataHandlerGrpComOptGFPropsSheet_SetControlSettings;
            GetControlSettings += DeviceDataHandlerGrpComOptGFPropsSheet_GetControlSettings;
            Load += DeviceDataHandlerGrpComOptGFPropsSheet_Load;
            ((ISupportInitialize)bs).EndInit();
            ((ISupportInitialize)typeLookUpEdit.Properties).EndInit();
            ((ISupportInitialize)barManager).EndInit();
            ((ISupportInitialize)popupMenu).EndInit();
            ((ISupportInitialize)propertyButtonEdit.Properties).EndInit();
            ResumeLayout(false);
        }
        #endregion // Designer
    }
}
