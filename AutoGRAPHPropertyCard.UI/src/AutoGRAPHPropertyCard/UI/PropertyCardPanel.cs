/*
 * Builds a property card: a layout of DevExpress editors, one per configured property, whose
 * values are read from and written back to the shell's properties registry for the current target
 * element. GetControlSettings or CompleteInitialization loads the saved PropertyControls settings.
 * makeLayoutFromTable then builds groups and editors, addDisplayToTable maps each editor with a
 * property-name Tag to a RegistryProperty in props, and applyTableToForm fills the properties and
 * editors. With DesignMode false every editor is read-only; with it true, non-inherited values are
 * editable and a right-click menu offers clear, unlock, restore and value-table actions on
 * MouseOverEdit. Edits are written back in one call by applyOverrideAsHlpProperty.
 */
using AGInterfaces;
using AGInterfaces.Extenders;
using AGInterfaces.UI;
using AGInterfaces.UI.ModuleProviders;
using AutoGRAPHPropertyCard.UI.PropEditor;
using AutoGRAPHPropertyCard.UI.Properties;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.HitInfo;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace AutoGRAPHPropertyCard.UI
{
    public partial class PropertyCardPanel : ModuleControl
    {
        /// <summary>
        /// Shell supplying the properties registry, logger, viewer and dialogs; assigned in
        /// GetControlSettings, and the registry reads and writes below need it set first.
        /// </summary>
        private AGInterfaces.UI.IAutoGRAPHShell AppShell;
        /// <summary>
        /// Kind of element whose properties are shown; taken from the settings' ApplyTo in
        /// GetControlSettings, and in CompleteInitialization it decides whether the viewer's
        /// geofence or device selection becomes the target.
        /// </summary>
        private ElementType TargetType;
        /// <summary>
        /// Element whose properties are read and written; empty until GetControlSettings or
        /// CompleteInitialization sets it.
        /// </summary>
        private Guid TargetGuid = Guid.Empty;
        /// <summary>
        /// ID of the card's category directory, found or created by getOrCreateCategory in design
        /// mode and sent as ParentID of every property saved by applyOverrideAsHlpProperty.
        /// </summary>
        private Guid CategoryGuid = Guid.Empty;
        /// <summary>
        /// Saved card definition (items, layout blob, ApplyTo, focused name); null when no settings
        /// exist, in which case no layout is built.
        /// </summary>
        private PropertyControls CustomControl;
        /// <summary>
        /// Selects editing behaviour: false gives read-only editors and a cancelled editing menu.
        /// It is separate from base.DesignMode, which PropertyCard_Load checks to skip work inside
        /// the form designer.
        /// </summary>
        internal bool DesignMode = false;
        /// <summary>
        /// While true, key presses in property editors are swallowed.
        /// </summary>
        private bool IsLoading = false;
        /// <summary>
        /// Editor the menu actions work on; set by BeforePopup from the hit-tested layout item or
        /// by a key press, and the click handlers dereference it, so they rely on one of those
        /// having run first.
        /// </summary>
        private BaseEdit MouseOverEdit;
        /// <summary>
        /// Set when an editor value changes or a category is created; when true,
        /// PropertyCard_SetControlSettings writes all editable values to the registry.
        /// </summary>
        private bool NeedSave = false;
        /// <summary>
        /// Last editor acted on through the menu; its Tag is stored as the settings' name so
        /// PropertyCard_Load can refocus it.
        /// </summary>
        private BaseEdit PreviousMouseOverEdit;
        /// <summary>
        /// Name of the registry directory used as the card's category.
        /// </summary>
        private const string PropertyCard = "PropertyCard";

#pragma warning disable CS0649

        /// <summary>
        /// Filter for the executable picker, in the dialog's description|pattern form.
        /// </summary>
        [Translatable]
        public string StrExecutableFiles = "Executable files (*.exe)|*.exe";

        /// <summary>
        /// Filter for any file; also appended to the image filter.
        /// </summary>
        [Translatable]
        public string StrAllFiles = "All files (*.*)|*.*";

        /// <summary>
        /// Shown when a chosen file exceeds 10,000,000 bytes.
        /// </summary>
        [Translatable]
        public string StrFileTooLarge = "File too large (10Mo max))";

        [Translatable]
        public string StrWarning = "Warning";

#pragma warning restore CS0649

        /// <summary>
        /// Maps each registered editor to the registry property named by its Tag; this is the model
        /// editors are read from and written to, and indexing it with an unregistered editor throws
        /// KeyNotFoundException.
        /// </summary>
        private Dictionary<BaseEdit, RegistryProperty> props = new Dictionary<BaseEdit, RegistryProperty>();
        /// <summary>
        /// Maps each created editor to its caption; cleared before each rebuild because Add throws
        /// for an editor already present.
        /// </summary>
        private Dictionary<BaseEdit, string> spNames = new Dictionary<BaseEdit, string>();

        public PropertyCardPanel()
        {
            InitializeComponent();

            // Stops users from rearranging the layout; saved arrangements are applied only through
            // RestoreLayoutFromStream.
            PropertyCardLayoutControl.AllowCustomization = false;
        }

        /// <summary>
        /// Scans only the direct child controls of the layout control. Editors whose Tag is null,
        /// empty or whitespace (those built for items without a property name) stay out of props;
        /// calling this twice without clearing props throws, since Add rejects an editor already
        /// mapped.
        /// </summary>
        private void addDisplayToTable(Control.ControlCollection controls)
        {
            foreach (Control ctrl in controls)
            {
                if (ctrl is BaseEdit baseEdit)
                {
                    if (!String.IsNullOrWhiteSpace(ctrl.Tag as string))
                    {
                        props.Add(baseEdit, new RegistryProperty((string)ctrl.Tag));
                    }
                }
            }
        }

        private void applyTableToForm()
        {
            // Loads values for every registered property in one GetPropsTable call before any
            // editor is filled.
            AppShell.PropertiesRegistry.GetPropsTable(TargetType, TargetGuid, true, props.Values.ToArray(), true);

            if (DesignMode)
            {
                // The category ID is needed before anything is saved, because
                // applyOverrideAsHlpProperty parents every property to it.
                CategoryGuid = getOrCreateCategory();
            }
            else
            {
                // Viewer mode: values are shown locked and no edit handlers are attached.
                foreach (var kvp in props)
                {
                    setEditorObject(kvp.Key, kvp.Value);
                    kvp.Key.Properties.ReadOnly = true;
                }
                return;
            }

            foreach (var kvp in props)
            {
                setEditorObject(kvp.Key, kvp.Value);
                // Inherited values start locked; Unlock or a key press unlocks them and turns them
                // into local values.
                kvp.Key.Properties.ReadOnly = kvp.Value.inherited;

                // Handlers are attached after setEditorObject, so this first fill does not raise
                // PropertyChanged and mark the card for saving.
                kvp.Key.KeyPress += PropertyEdit_KeyPress;
                kvp.Key.EditValueChanging += PreventChanges;
                kvp.Key.EditValueChanged += PropertyChanged;
            }
        }

        /// <summary>
        /// Resolves a property to its effective value: a PropertyTable yields its current entry's
        /// value, anything else is returned unchanged.
        /// </summary>
        private object getValueFromEditor(RegistryProperty prop)
        {
            if(prop.value is PropertyTable propTable)
            {
                return propTable.GetCurrentValue();
            }
            return prop.value;
        }

        /// <summary>
        /// Hint text is the comment of the table's previous-or-current entry, or of the property
        /// itself when not a table, falling back to the binary data's name when that comment is
        /// blank.
        /// </summary>
        private string getHintFromTable(RegistryProperty prop, RegistryPropertyBinaryData propAsBinary)
        {
            if(prop.value is PropertyTable propTable)
            {
                var entry = propTable.GetPrevOrCurrentEntry();
                return !String.IsNullOrWhiteSpace(entry.comment) ? entry.comment : propAsBinary.name;
            }
            
            return !String.IsNullOrWhiteSpace(prop.comment) ? prop.comment : propAsBinary.name;
        }

        /// <summary>
        /// Returns the ID of the category directory on the target, creating it when the lookup
        /// finds nothing or finds something that is not a directory.
        /// </summary>
        private Guid getOrCreateCategory()
        {
            var dir = new RegistryProperty(PropertyCard);
            var registryProvider = AppShell.PropertiesRegistry;
            var type = TargetType;
            var guid = TargetGuid;

            // Fills dir in place from the registry.
            registryProvider.GetProps(type, guid, true, dir);

            if (!dir.IsEmpty && dir.IsDirectory)
            {
                return dir.ID;
            }

            // The new directory is read-only with its own name as value; creating it sets NeedSave
            // so the next settings save also writes the values.
            dir = RegistryProperty.CreateDirectory(PropertyCard);
            dir.IsReadOnly = true;
            dir.value = PropertyCard;
            registryProvider.SetProps(TargetType, TargetGuid, dir, false);

            NeedSave = true;
            return dir.ID;
        }

        /// <summary>
        /// Rebuilds the whole layout: clears existing items, adds a group or editor for each
        /// top-level item, then applies any saved customisation on top.
        /// </summary>
        private void makeLayoutFromTable(PropertyControlItem[] items, byte[] layout)
        {
            PropertyCardLayoutControl.Clear();

            if (items != null)
            {
                var itms = items;
                for (int i = 0; i < itms.Length; i++)
                {
                    var item = itms[i];
                    makeLayoutFromTable(PropertyCardLayoutControl.Root, item);
                }
            }

            if (layout != null)
            {
                try
                {
                    // Restoring runs after the items exist so the saved arrangement applies to the
                    // controls just created; a failure is only logged and the default arrangement
                    // stays.
                    PropertyCardLayoutControl.RestoreLayoutFromStream(new MemoryStream(layout));
                }
                catch (Exception e)
                {
                    AppShell.Logger.LogError("Layout customisations could not be restored", e);
                }
            }
        }

        /// <summary>
        /// Adds one item to gcg: an item with childItems becomes a named subgroup filled
        /// recursively, and any other item becomes an editor.
        /// </summary>
        private void makeLayoutFromTable(LayoutControlGroup gcg, PropertyControlItem item)
        {
            if (item.childItems != null)
            {
                LayoutControlGroup child = gcg.AddGroup(item.caption);
                child.Name = item.name;

                if (item.hl)
                {
                    child.AppearanceItemCaption.Font = new Font(child.AppearanceItemCaption.Font, FontStyle.Bold);
                }

                foreach (var childItem in item.childItems)
                {
                    makeLayoutFromTable(child, childItem);
                }
                return;
            }

            // Types without an editor give null and the item is skipped.
            BaseEdit ctrl = makeCtrl(item.propertyType);

            if (ctrl == null)
            {
                return;
            }

            ctrl.Name = item.name;
            // Tag links the editor to the registry; addDisplayToTable uses it as the property
            // name.
            ctrl.Tag = item.propertyName;
            if (String.IsNullOrEmpty(item.propertyName))
            {
                // Without a property name the editor shows pink and, having a blank Tag, is never
                // registered in props.
                ctrl.BackColor = Color.Pink;
            }
            else
            {
                ctrl.ToolTip = item.toolTip;
            }

            if (item.hl)
            {
                ctrl.Font = new Font(ctrl.Font, FontStyle.Bold);
            }

            if (ctrl is RadioGroup radioGroup)
            {
                // Radio values are converted to decimal; a missing sub-item list gives an empty
                // group.
                radioGroup.Properties.Items.AddRange((item.subItems ?? new PropertyControlSubItem[0]).Select(subitem => new RadioGroupItem(Convert.ToDecimal(subitem.Value), subitem.Caption)).ToArray());
            }
            else if (ctrl is LookUpEdit combo)
            {
                // The sub-items themselves are the lookup rows, displayed and stored through their
                // Value member as configured in makeCtrl.
                combo.Properties.DataSource = item.subItems ?? new PropertyControlSubItem[0];
            }
            else if (ctrl is SpinEdit spinedit)
            {
                spinedit.Properties.IsFloatValue = item.isfloat;
                // Float spins show up to twelve decimals, integer spins none.
                spinedit.Properties.EditMask = item.isfloat ? "{0:0.############}" : "{0:0}";
                // Equal min and max, for example both 0, mean no range, so the spin keeps its
                // default limits.
                if (item.min != item.max)
                {
                    spinedit.Properties.MinValue = item.min;
                    spinedit.Properties.MaxValue = item.max;
                }
            }
            else if(ctrl is ProgressBarControl pbr && item.min != item.max)
            {
                // Limits are truncated to int; a min of 2.7 becomes 2.
                pbr.Properties.Minimum = (int)item.min;
                pbr.Properties.Maximum = (int)item.max;
            }

            gcg.AddItem(item.caption, ctrl);
            // Records the caption for this editor.
            spNames.Add(ctrl, item.caption);
        }

        /// <summary>
        /// Creates and configures the editor for a property type, or returns null for types without
        /// one; the generated Name and Tag are overwritten by makeLayoutFromTable right after.
        /// </summary>
        private BaseEdit makeCtrl(PropType type)
        {
            BaseEdit ctrl;

            switch (type)
            {
                case PropType.String:
                    ctrl = new TextEdit();
                    ctrl.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Near;
                    break;

                case PropType.DateTime:
                    ctrl = new DateEdit();
                    ctrl.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Near;
                    ((DateEdit)ctrl).Properties.AllowDropDownWhenReadOnly = DefaultBoolean.False;
                    break;

                case PropType.Time:
                    ctrl = new TimeEdit();
                    ctrl.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Near;
                    ((TimeEdit)ctrl).Properties.AllowNullInput = DefaultBoolean.True;
                    break;

                case PropType.Color:
                    // Colours are stored as integers, and getValueFromCtrl reads an integer 0 back
                    // as no value.
                    ctrl = new ColorPickEdit();
                    (ctrl as ColorPickEdit).Properties.StoreColorAsInteger = true;
                    ((ColorPickEdit)ctrl).Properties.AllowNullInput = DefaultBoolean.True;
                    (ctrl as ColorPickEdit).Properties.ShowSystemColors = false;
                    break;

                case PropType.Text:
                    ctrl = new MemoEdit();
                    ctrl.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Near;
                    break;

                case PropType.Enum:
                    ctrl = new RadioGroup();
                    break;

                case PropType.Image:
                    ctrl = new PictureEdit();
                    ((PictureEdit)ctrl).Properties.SizeMode = PictureSizeMode.Squeeze;
                    ((PictureEdit)ctrl).MouseDoubleClick += PictureEditTV_MouseDoubleClick;
                    break;

                case PropType.Binary:
                    ctrl = new HyperLinkEdit();
                    // In design mode a binary editor gets an attach button that loads a file into
                    // the property; the link opens the stored content in both modes.
                    RepositoryItemButtonEdit props = ((HyperLinkEdit)ctrl).Properties;

                    if (DesignMode)
                    {
                        props.Buttons.Add(new EditorButton(ButtonPredefines.Glyph) { Image = Resources.twotone_attach_file_black_24 });
                        props.ButtonClick += HyperLinkEditTV_ButtonClick;
                    }

                    ((HyperLinkEdit)ctrl).OpenLink += HyperLinkEditTV_OpenLink;
                    break;

                case PropType.Reference:
                    ctrl = new LookUpEdit();
                    ((LookUpEdit)ctrl).Properties.Columns.Add(new LookUpColumnInfo("Value"));
                    ((LookUpEdit)ctrl).Properties.ShowHeader = false;
                    ((LookUpEdit)ctrl).Properties.DisplayMember = "Value";
                    ((LookUpEdit)ctrl).Properties.ValueMember = "Value";
                    ((LookUpEdit)ctrl).Properties.ShowFooter = false;
                    ((LookUpEdit)ctrl).Properties.NullText = "";
                    break;

                case PropType.Number:
                    ctrl = new SpinEdit();
                    ctrl.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Near;
                    ((SpinEdit)ctrl).Properties.AllowNullInput = DefaultBoolean.True;
                    break;

                case PropType.Boolean:
                    // The grayed (null) state is allowed so a cleared value can show as
                    // indeterminate, but CheckEdit_EditValueChanging turns a user-made null into
                    // false.
                    ctrl = new CheckEdit { Text = "" };
                    (ctrl as CheckEdit).Properties.AllowGrayed = true;
                    ((CheckEdit)ctrl).EditValueChanging += CheckEdit_EditValueChanging;
                    break;

                case PropType.ColorBar:
                    // Colour bars act as sliders through the mouse handlers.
                    ctrl = new ProgressBarControl();
                    ((ProgressBarControl)ctrl).MouseDown += ProgressBarControl_MouseDown;
                    ((ProgressBarControl)ctrl).MouseMove += ProgressBarControl_MouseMove;
                    ((ProgressBarControl)ctrl).Properties.ShowTitle = true;
                    break;

                case PropType.Executable:
                    // In design mode the first button picks the executable and the second edits
                    // its arguments; OpenLink is hooked through the HyperLinkEdit base.
                    ctrl = new ExecutableLinkEdit();
                    RepositoryItemButtonEdit props2 = ((ExecutableLinkEdit)ctrl).Properties;

                    if (DesignMode)
                    {
                        props2.Buttons.Add(new EditorButton(ButtonPredefines.Glyph) { Image = Resources.twotone_attach_file_black_24 });
                        props2.Buttons.Add(new EditorButton(ButtonPredefines.Glyph) { Image = Resources.twotone_settings_black_24 });
                        props2.ButtonClick += ExecutableLinkEditTV_ButtonClick;
                    }

                    ((HyperLinkEdit)ctrl).OpenLink += ExecutableLinkEditTV_OpenLink;
                    break;

                default:
                    return null;
            }

            ctrl.Visible = true;
            ctrl.Name = "LEISE_" + DateTime.Now.ToString("yyyyMMddhhmmssfff");
            ctrl.Tag = ctrl.Name;

            // The editing menu is attached only in design mode.
            if (DesignMode)
            {
                manager.SetPopupContextMenu(ctrl, PropertyTVEditContextMenu);
            }

            return ctrl;
        }

        /// <summary>
        /// Maps an editor back to its property type. Specific editors are tested before general
        /// ones: ExecutableLinkEdit before HyperLinkEdit, which makeCtrl treats it as, and TextEdit
        /// last; anything else also falls back to String.
        /// </summary>
        private PropType typeFromCtrl(BaseEdit ctrl)
        {
            if (ctrl is DateEdit dateEdit)
            {
                return PropType.DateTime;
            }

            if (ctrl is TimeEdit timeEdit)
            {
                return PropType.Time;
            }

            if (ctrl is MemoEdit memo)
            {
                return PropType.Text;
            }

            if (ctrl is ColorPickEdit)
            {
                return PropType.Color;
            }

            if (ctrl is CheckEdit checkEdit)
            {
                return PropType.Boolean;
            }

            if (ctrl is RadioGroup radioGroup)
            {
                return PropType.Enum;
            }

            if (ctrl is LookUpEdit lookUpEdit)
            {
                return PropType.Reference;
            }

            if (ctrl is SpinEdit SpinEdit)
            {
                return PropType.Number;
            }

            if (ctrl is ProgressBarControl ProgressBarControl)
            {
                return PropType.ColorBar;
            }
            
            if(ctrl is PictureEdit PictureEditTV)
            {
                return PropType.Image;
            }
            
            if(ctrl is ExecutableLinkEdit)
            {
                return PropType.Executable;
            }

            if(ctrl is HyperLinkEdit HyperEditTV)
            {
                return PropType.Binary;
            }

            if(ctrl is TextEdit TEdit)
            {
                return PropType.String;
            }

            return PropType.String;
        }

        /// <summary>
        /// Reads the value to store for an editor. Table-valued properties return their
        /// PropertyTable unchanged so tables survive a save; picture, executable and link editors
        /// return the stored data, because those editors show only a picture or a name.
        /// </summary>
        private object getValueFromCtrl(BaseEdit ctrl)
        {
            PropertyTable propTable = props[ctrl].value as PropertyTable;

            if (propTable != null)
            {
                return props[ctrl].value;
            }

            switch (ctrl)
            {
                case DateEdit _:
                case TimeEdit _:
                case MemoEdit _:
                    // Date, time and memo values are stored as display text; empty text stores
                    // null.
                    if (!String.IsNullOrEmpty(ctrl.Text))
                    {
                        return ctrl.Text;
                    }
                    return null;

                case ColorPickEdit _:
                    // An integer colour of 0 is stored as null.
                    if (ctrl.EditValue != null && !ctrl.EditValue.Equals(0))
                        return ctrl.EditValue;
                    return null;

                // Checked gives true, Unchecked false, and the indeterminate state null.
                case CheckEdit checkEdit:
                    if (checkEdit.CheckState == CheckState.Checked)
                    {
                        return true;
                    }
                    if (checkEdit.CheckState != CheckState.Unchecked)
                    {
                        return null;
                    }
                    return false;

                case RadioGroup _:
                case LookUpEdit _:
                    if (!String.IsNullOrEmpty(ctrl.Text))
                    {
                        return ctrl.Text;
                    }
                    return null;

                case SpinEdit _:
                    // Spin values are stored raw and may be null, since null input is allowed.
                    return ctrl.EditValue;

                case ProgressBarControl _:
                    if (!String.IsNullOrEmpty(ctrl.Text))
                    {
                        return ctrl.Text;
                    }
                    return null;

                case PictureEdit _:
                case ExecutableLinkEdit _:
                case HyperLinkEdit _:
                    return props[ctrl].value;

                default:
                    if (!String.IsNullOrEmpty(ctrl.Text))
                    {
                        return ctrl.Text;
                    }

                    return null;
            }
        }

        /// <summary>
        /// In design mode, focuses the editor whose Tag equals the saved settings' name, then
        /// clears PreviousMouseOverEdit.
        /// </summary>
        private void PropertyCard_Load(object sender, EventArgs e)
        {
            // Skips all work inside the form designer.
            if (base.DesignMode)
            {
                return;
            }

            if (CustomControl == null)
            {
                return;
            }

            var focusedName = CustomControl.name;
            if (!DesignMode || focusedName == null)
            {
                return;
            }

            PreviousMouseOverEdit = props.Keys.FirstOrDefault(a => (string)a.Tag == focusedName);
            if (PreviousMouseOverEdit == null)
            {
                return;
            }

            PreviousMouseOverEdit.Focus();
            if (PropertyCardLayoutControl != null)
            {
                PropertyCardLayoutControl.ActiveControl = PreviousMouseOverEdit;
            }
            PreviousMouseOverEdit = null;
        }

        /// <summary>
        /// Runs when settings are saved, in design mode only: records the last menu target and, if
        /// anything changed, writes all editable values.
        /// </summary>
        private void PropertyCard_SetControlSettings(object sender, ControlSettingsEventArgs e)
        {
            if (!DesignMode)
            {
                return;
            }

            var settings = AGInterfaces.Extenders.Helpers.To<PropertyControls>(e.ShellProvider.GetMySettings(SettingsType.ModuleSpecific, ElementType.DSGroup, Guid.Empty, InheritType.PropertyCardPanel));
            if (settings != null)
            {
                // Stores the Tag (property name) of the last menu target, or null, on the settings
                // object; PropertyCard_Load reads this name to restore focus.
                settings.name = PreviousMouseOverEdit != null ? (string)PreviousMouseOverEdit.Tag : null;
            }

            PreviousMouseOverEdit = null;

            if (NeedSave)
            {
                applyOverrideAsHlpProperty(null);
            }
        }

        /// <summary>
        /// Receives the shell and target when settings are applied, reloads the card definition and
        /// rebuilds everything while the layout is hidden.
        /// </summary>
        private void PropertyCard_GetControlSettings(object sender, ControlSettingsEventArgs e)
        {
            AppShell = e.ShellProvider;
            TargetGuid = e.Guid;
            CustomControl = AGInterfaces.Extenders.Helpers.To<PropertyControls>(e.ShellProvider.GetMySettings(SettingsType.ModuleSpecific, ElementType.DSGroup, Guid.Empty, InheritType.PropertyCardPanel));

            if (CustomControl != null)
            {
                TargetType = CustomControl.ApplyTo;
                PropertyCardLayoutControl.BeginUpdate();
                PropertyCardLayoutControl.Visible = false;
                // Both maps are emptied first because the rebuild creates new editors and the maps
                // are filled with Add.
                props.Clear();
                spNames.Clear();
                // Order matters: editors must exist before addDisplayToTable registers them, and
                // be registered before applyTableToForm fills them.
                makeLayoutFromTable(CustomControl.Controls, CustomControl.Layout);
                addDisplayToTable(PropertyCardLayoutControl.Controls);
                applyTableToForm();
                PropertyCardLayoutControl.EndUpdate();
                PropertyCardLayoutControl.Visible = true;
            }

            if (!DesignMode)
            {
                // In viewer mode, right-clicking the card offers the PNG and print-preview
                // exports.
                manager.SetPopupContextMenu(PropertyCardLayoutControl, PropertyCardContextMenu);
            }
        }

        /// <summary>
        /// Second initialisation path taking the shell directly. With isDesigner true it rebuilds
        /// the layout and re-registers editors; then, when any editors are registered, the target
        /// becomes the viewer's current selection and values are loaded.
        /// </summary>
        internal void CompleteInitialization(AGInterfaces.IAutoGRAPHShell shell, bool isDesigner)
        {
            CustomControl = AGInterfaces.Extenders.Helpers.To<PropertyControls>(shell.GetMySettings(SettingsType.ModuleSpecific, ElementType.DSGroup, default(Guid), InheritType.PropertyCardPanel));
            var designMode = isDesigner;

            if (designMode)
            {
                if (CustomControl != null)
                {
                    spNames.Clear();
                    makeLayoutFromTable(CustomControl.Controls, CustomControl.Layout);
                }

                props.Clear();
                addDisplayToTable(PropertyCardLayoutControl.Controls);
            }

            if (props.Any())
            {
                // GeoFence cards target the current geofence group or geofence, all other types
                // the current device group or device; TargetType is not set here and keeps its
                // earlier value.
                TargetGuid = TargetType == ElementType.GeoFence ? ((IViewerProvider)shell.Viewer).GetCurrentGSGroupOrGeoFence() : ((IViewerProvider)shell.Viewer).GetCurrentDSGroupOrDevice();
                applyTableToForm();
            }
        }

        /// <summary>
        /// Cancels typing into properties that are read-only in the registry or hold a value table,
        /// which change only through the table form.
        /// </summary>
        private void PreventChanges(object sender, ChangingEventArgs e)
        {
            if (!DesignMode)
            {
                return;
            }

            var edit = sender as BaseEdit;
            if (edit == null)
            {
                return;
            }

            if (props[edit].value is PropertyTable || props[edit].IsReadOnly)
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Turns a null produced by cycling the three-state box into false; the clear actions
        /// detach this handler to set null on purpose.
        /// </summary>
        private void CheckEdit_EditValueChanging(object sender, ChangingEventArgs e)
        {
            if (e.NewValue == null)
            {
                e.NewValue = false;
            }
        }

        /// <summary>
        /// A left click sets value = min + (int)(x / width × (max − min)); with min 0, max 100,
        /// width 200 and x 50 the value becomes 25.
        /// </summary>
        private void ProgressBarControl_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
            {
                return;
            }

            var progressBar = sender as ProgressBarControl;
            // Locked editors and table-valued properties are not changed by the mouse.
            if (progressBar == null || progressBar.ReadOnly || progressBar.Properties.ReadOnly || props[progressBar].value is PropertyTable)
            {
                return;
            }

            progressBar.EditValue = progressBar.Properties.Minimum + (int)((double)e.Location.X / progressBar.Width * (progressBar.Properties.Maximum - progressBar.Properties.Minimum));
        }

        /// <summary>
        /// Dragging with the left button repeats the position-to-value mapping of MouseDown.
        /// </summary>
        private void ProgressBarControl_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
            {
                return;
            }

            var bar = sender as ProgressBarControl;
            if (bar == null || bar.ReadOnly || bar.Properties.ReadOnly || props[bar].value is PropertyTable)
            {
                return;
            }

            bar.EditValue = bar.Properties.Minimum + (int)((double)e.Location.X / bar.Width * (bar.Properties.Maximum - bar.Properties.Minimum));
        }

        /// <summary>
        /// Double-click writes the stored image bytes to the temp folder and opens them with the
        /// associated program; only the name part of the stored name is used, so the file lands
        /// directly in the temp folder.
        /// </summary>
        private void PictureEditTV_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            var pictureEdit = sender as PictureEdit;
            if (pictureEdit == null)
            {
                return;
            }

            var binaryData = getValueFromEditor(props[pictureEdit]) as RegistryPropertyBinaryData;
            if (binaryData != null)
            {
                var path = Path.Combine(Path.GetTempPath(), Path.GetFileName(binaryData.name));
                File.WriteAllBytes(path, binaryData.content);
                Process.Start(path);
            }
        }

        /// <summary>
        /// Attach button of a binary editor: loads a chosen file of at most 10,000,000 bytes; the
        /// editor shows just the file name while the property keeps name and bytes.
        /// </summary>
        private void HyperLinkEditTV_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            var edit = sender as BaseEdit;
            if (edit == null || edit.Properties.ReadOnly || props[edit].value is PropertyTable || props[edit].IsReadOnly)
            {
                return;
            }

            openFileDialog.Filter = StrAllFiles;

            if (openFileDialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            using (var stream = openFileDialog.OpenFile())
            {
                // Length is checked on the opened stream before the whole file is read into
                // memory.
                if (stream.Length > 10000000L)
                {
                    XtraMessageBox.Show(this, StrFileTooLarge, StrWarning, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                var rpbd = new RegistryPropertyBinaryData
                {
                    name = Path.GetFileName(openFileDialog.FileName),
                    content = File.ReadAllBytes(openFileDialog.FileName)
                };
                edit.EditValue = rpbd.name;
                props[edit].value = rpbd;
            }
        }

        /// <summary>
        /// Buttons of an executable editor: index 0 picks the program path, index 1 edits its
        /// arguments.
        /// </summary>
        private void ExecutableLinkEditTV_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            var edit = sender as BaseEdit;
            if (edit == null || edit.Properties.ReadOnly || props[edit].value is PropertyTable || props[edit].IsReadOnly)
            {
                return;
            }

            var buttonIndex = e.Button.Index;

            if (buttonIndex == 0)
            {
                openFileDialog.Filter = StrExecutableFiles;

                if (openFileDialog.ShowDialog() != DialogResult.OK)
                {
                    return;
                }

                // Only the full path is kept; unlike attachments, no file content is stored.
                var rpbd = new RegistryPropertyBinaryData
                {
                    name = openFileDialog.FileName,
                    content = null
                };
                edit.EditValue = rpbd.name;
                props[edit].value = rpbd;
            }
            else if (buttonIndex == 1)
            {
                using (var argumentsForm = new ExecutableArgumentsEdit())
                {
                    var rpbd = props[edit]?.value as RegistryPropertyBinaryData;
                    if (rpbd != null)
                    {
                        argumentsForm.ExecutablePathEdit.Text = rpbd.name;
                        argumentsForm.ArgumentsEdit.Text = rpbd.args;
                    }
                    else
                    {
                        // With no data yet, the arguments go on a new object that has no path.
                        rpbd = new RegistryPropertyBinaryData();
                    }

                    // Translated before showing so its texts match the shell language.
                    AppShell.TranslateForm(argumentsForm);

                    if (argumentsForm.ShowDialog() == DialogResult.OK)
                    {
                        rpbd.args = argumentsForm.ArgumentsEdit.Text;
                        props[edit].value = rpbd;
                    }
                }
            }
        }

        /// <summary>
        /// Opens an attachment by writing its bytes to the temp folder and starting it with the
        /// associated program. Handled is set only after an attempt, so when no data is stored the
        /// editor's default link handling runs.
        /// </summary>
        private void HyperLinkEditTV_OpenLink(object sender, OpenLinkEventArgs e)
        {
            var edit = sender as HyperLinkEdit;
            if (edit == null)
            {
                return;
            }

            var binaryData = getValueFromEditor(props[edit]) as RegistryPropertyBinaryData;
            if (binaryData == null)
            {
                return;
            }

            var path = Path.Combine(Path.GetTempPath(), Path.GetFileName(binaryData.name));
            File.WriteAllBytes(path, binaryData.content);

            try
            {
                Process.Start(path);
            }
            catch (Exception ex)
            {
                AppShell.Logger.LogError("Cannot open the attached file", ex);
            }

            e.Handled = true;
        }

        /// <summary>
        /// Starts the stored executable with environment variables expanded in its path and
        /// placeholders in its arguments replaced by expandArguments; launch errors are logged.
        /// </summary>
        private void ExecutableLinkEditTV_OpenLink(object sender, OpenLinkEventArgs e)
        {
            var edit = sender as HyperLinkEdit;
            if (edit == null)
            {
                return;
            }

            var binaryData = getValueFromEditor(props[edit]) as RegistryPropertyBinaryData;
            if (binaryData == null || binaryData.name == null)
            {
                return;
            }

            try
            {
                Process.Start(Environment.ExpandEnvironmentVariables(binaryData.name), expandArguments(binaryData.args));
            }
            catch (Exception ex)
            {
                AppShell.Logger.LogError("Cannot start the executable", ex);
            }

            e.Handled = true;
        }

        /// <summary>
        /// The typed-in editor becomes the menu target; typing into a locked editor triggers
        /// Unlock, which unlocks and saves, and the key itself is discarded.
        /// </summary>
        private void PropertyEdit_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (IsLoading)
            {
                e.Handled = true;
            }

            MouseOverEdit = (BaseEdit)sender;

            if (MouseOverEdit.Properties.ReadOnly)
            {
                UnlockEditItem.PerformClick();
                e.Handled = true;
            }
        }

        /// <summary>
        /// Any value change after loading marks the card for saving on the next settings save.
        /// </summary>
        private void PropertyChanged(object sender, EventArgs e)
        {
            NeedSave = true;
        }

        /// <summary>
        /// Replaces placeholders with details of the target: %ID%, %NAME%, %PARENTID%,
        /// %PARENTNAME%, one %PARAM:key% per online parameter and one %name% per registry property.
        /// </summary>
        private string expandArguments(string arguments)
        {
            // Null or empty arguments give an empty string.
            if (String.IsNullOrEmpty(arguments))
            {
                return String.Empty;
            }

            var values = new Dictionary<string, string>();
            values.Add("%ID%", TargetGuid.ToString());

            if (AppShell != null)
            {
                // First throws when the target is not among the element nodes, so the target must
                // be a known element.
                var element = AppShell.GetElementNodes(TargetType, default(Guid), true).First(node => node.GUID == TargetGuid);
                values.Add("%NAME%", element.Name);
                values.Add("%PARENTID%", (element.Parent != null ? element.Parent.GUID : Guid.Empty).ToString());
                values.Add("%PARENTNAME%", element.Parent != null ? element.Parent.Name : "");

                var onlineInfos = ((IViewerProvider)AppShell.Viewer).GetOnlineInfoArray(TargetGuid) ?? new OnlineInfo[0];
                // Online data is preferred; archived data is used only when no online entry
                // exists.
                var onlineInfo = onlineInfos.FirstOrDefault(info => info.sourceType == SourceType.Online)
                    ?? onlineInfos.FirstOrDefault(info => info.sourceType == SourceType.Archive);

                if (onlineInfo?.finalParams != null)
                {
                    foreach (var param in onlineInfo.finalParams)
                    {
                        // Percent signs and spaces are stripped from the key, so a parameter Fuel
                        // Level becomes %PARAM:FuelLevel%; the indexer lets a later duplicate key
                        // overwrite an earlier one.
                        values["%PARAM:" + param.Key.Replace("%", "").Replace(" ", "") + "%"] = param.Value != null ? param.Value.ToString() : "";
                    }
                }

                // Binary, date, image and executable properties are not offered as placeholders.
                var registryProperties = AppShell.PropertiesRegistry.GetPropTypes(TargetType, TargetGuid, true)
                    .Where(kvp => kvp.Value != PropType.Binary && kvp.Value != PropType.Date && kvp.Value != PropType.Image && kvp.Value != PropType.Executable)
                    .Select(kvp => new RegistryProperty(kvp.Key))
                    .ToArray();

                AppShell.PropertiesRegistry.GetProps(TargetType, TargetGuid, true, registryProperties);

                foreach (var prop in registryProperties)
                {
                    values.Add("%" + prop.name + "%", prop.value != null ? prop.value.ToString() : "");
                }
            }

            foreach (var kvp in values)
            {
                // Values containing a space or quote are wrapped in quotes with inner quotes
                // backslash-escaped: My Car becomes "My Car" and a"b becomes "a\"b".
                arguments = arguments.Replace(kvp.Key, kvp.Value.Contains(' ') || kvp.Value.Contains('"') ? "\"" + kvp.Value.Replace("\"", "\\\"") + "\"" : kvp.Value);
            }

            return arguments;
        }

        /// <summary>
        /// Decides whether and how the editing menu opens: only in design mode, and only over a
        /// BaseEdit with a non-empty Tag found by hit-testing the mouse position.
        /// </summary>
        private void PropertyTVEditContextMenu_BeforePopup(object sender, CancelEventArgs e)
        {
            if (!DesignMode)
            {
                e.Cancel = true;
                return;
            }

            var layoutViewHitInfo = PropertyCardLayoutControl.CalcHitInfo(PropertyCardLayoutControl.PointToClient(Control.MousePosition));
            var item = layoutViewHitInfo.Item as LayoutControlItem;

            if ((layoutViewHitInfo.HitType == LayoutItemHitTest.Item || layoutViewHitInfo.HitType == LayoutItemHitTest.ControlsArea)
                && item != null && item.Control is BaseEdit && !String.IsNullOrEmpty(item.Control.Tag as string))
            {
                // Kept as the target for whichever menu item is clicked next.
                MouseOverEdit = item.Control as BaseEdit;

                var isValue = props[MouseOverEdit].value is PropertyTable;
                var isRO = props[MouseOverEdit].IsReadOnly;

                // A registry read-only property disables every action; otherwise Unlock is offered
                // only for locked editors and the other edits only for unlocked ones.
                PropertyTableOverrideEntryMenuItem.Enabled = (isRO == false && MouseOverEdit.ReadOnly == false);

                // Each item carries the hovered layout item in its Tag.
                DisplayForHyperLink.Tag = PictureEditTV_FileRetrieve.Tag = TrueClear.Tag = ExecutableLinkEditTV_Clear.Tag = UnlockEditItem.Tag = item;

                UnlockEditItem.Enabled = (isRO == false && MouseOverEdit.ReadOnly == true);
                TrueClear.Enabled = (isRO == false) && (MouseOverEdit.EditValue != null) && (MouseOverEdit.ReadOnly == false);
                ExecutableLinkEditTV_Clear.Enabled = (isRO == false && MouseOverEdit.ReadOnly == false);
                // Loading a picture needs an unlocked, non-table PictureEdit.
                PictureEditTV_FileRetrieve.Enabled = (isRO == false && (item.Control is PictureEdit) && (MouseOverEdit.ReadOnly == false) && (isValue == false));
                DisplayForHyperLink.Enabled = (isRO == false && MouseOverEdit.Properties.ReadOnly == false) && (MouseOverEdit.EditValue != null);
                return;
            }

            // Anywhere else the menu is cancelled and the item tags cleared.
            DisplayForHyperLink.Tag = PictureEditTV_FileRetrieve.Tag = TrueClear.Tag = ExecutableLinkEditTV_Clear.Tag = UnlockEditItem.Tag = null;
            e.Cancel = true;
        }

        /// <summary>
        /// Clear action: empties the editor and, for picture, executable and link editors, the
        /// stored data too, then saves all editable values at once.
        /// </summary>
        private void ExecutableLinkEditTV_Clear_Click(object sender, ItemClickEventArgs e)
        {
            PreviousMouseOverEdit = MouseOverEdit;

            if (MouseOverEdit is PictureEdit || MouseOverEdit is ExecutableLinkEdit || MouseOverEdit is HyperLinkEdit)
            {
                props[MouseOverEdit].value = null;
            }

            if (MouseOverEdit is CheckEdit checkEdit)
            {
                // The check-box handler is detached around the assignment so null stays null
                // instead of becoming false.
                checkEdit.EditValueChanging -= CheckEdit_EditValueChanging;
                checkEdit.EditValue = null;
                checkEdit.EditValueChanging += CheckEdit_EditValueChanging;
            }
            else
            {
                MouseOverEdit.EditValue = null;
            }

            // The direct save below takes the place of the deferred one, so NeedSave is reset.
            NeedSave = false;
            applyOverrideAsHlpProperty(null);
        }

        /// <summary>
        /// Restore action: saves all editable values, with this editor's property sent as inherited
        /// rather than as a local value.
        /// </summary>
        private void TrueClear_Click(object sender, ItemClickEventArgs e)
        {
            PreviousMouseOverEdit = MouseOverEdit;
            NeedSave = false;
            applyOverrideAsHlpProperty(MouseOverEdit);
        }

        /// <summary>
        /// Unlock action: makes the editor editable and saves at once, so its current value is
        /// written as a non-inherited value.
        /// </summary>
        private void UnlockEditItem_Click(object sender, ItemClickEventArgs e)
        {
            PreviousMouseOverEdit = MouseOverEdit;
            MouseOverEdit.Properties.ReadOnly = false;
            NeedSave = false;
            applyOverrideAsHlpProperty(null);
        }

        /// <summary>
        /// Edits the property's value table on a clone of the existing table, or on a new one-entry
        /// table holding the current editor value, so cancelling the form leaves the property
        /// untouched.
        /// </summary>
        private void PropertyTableOverrideEntryMenuItem_Click(object sender, ItemClickEventArgs e)
        {
            var dataModelProperty = props[MouseOverEdit];

            if (dataModelProperty.IsReadOnly)
            {
                return;
            }

            var propTable = dataModelProperty.value as PropertyTable;
            PropertyTable newPT = null;

            if (propTable != null)
            {
                newPT = (PropertyTable)propTable.Clone();
            }
            else
            {
                var newPTI = new PropertyTableItem();
                newPTI.value = getValueFromCtrl(MouseOverEdit);
                newPT = new PropertyTable(this.typeFromCtrl(MouseOverEdit));
                newPT.addEntry(newPTI);
            }

            if (!this.AppShell.OpenPropertiesRegistryTableForm(TargetGuid, dataModelProperty.ID, newPT, MouseOverEdit.Tag as string))
            {
                return;
            }

            // The result is simplified: no entries clears the property, a single entry with no
            // start or end date becomes a plain value again, and anything else is stored as the
            // table.
            var count = newPT.Entries.Length;
            if (count == 0)
            {
                dataModelProperty.value = null;
                dataModelProperty.comment = null;
                dataModelProperty.correctByType();
            }
            else if (count == 1)
            {
                var PTI = newPT.Entries[0];

                if ((PTI != null) && (PTI.startDT == null) && (PTI.endDT == null))
                {
                    dataModelProperty.value = PTI.value;
                    dataModelProperty.comment = PTI.comment;
                    // Only the plain-value case updates the editor directly.
                    MouseOverEdit.EditValue = dataModelProperty.value;
                }
                else
                {
                    dataModelProperty.value = newPT;
                }
            }
            else
            {
                dataModelProperty.value = newPT;
            }

            applyOverrideAsHlpProperty(null);
        }

        /// <summary>
        /// Loads a picture into the menu target: the editor gets the raw bytes, and the property
        /// gets name and bytes and stops being inherited.
        /// </summary>
        private void PictureEditTV_FileRetrieve_Click(object sender, ItemClickEventArgs e)
        {
            var pictureEdit = MouseOverEdit as PictureEdit;
            if (pictureEdit == null)
            {
                return;
            }

            if (props[pictureEdit].IsReadOnly)
            {
                return;
            }

            var supportedExtensions = new List<string>();
            var supportedFormats = new List<string>();
            var imageCodecs = ImageCodecInfo.GetImageDecoders();
            for (var i = 0; i < imageCodecs.Length; ++i)
            {
                var c = imageCodecs[i];

                supportedExtensions.Add(c.FilenameExtension);
                supportedFormats.Add(c.FormatDescription + "|" + c.FilenameExtension);
            }
            // One description|pattern pair per installed decoder, then the all-files pair, then a
            // pair whose description and pattern both list every decoder pattern joined by
            // semicolons; with BMP and JPEG decoders this gives BMP|*.BMP;…|JPEG|*.JPG;…|All files
            // (*.*)|*.*|*.BMP;…;*.JPG;…|*.BMP;…;*.JPG;….
            openFileDialog.Filter = String.Join("|", supportedFormats) + "|" + StrAllFiles + "|" + String.Join(";", supportedExtensions) + "|" + String.Join(";", supportedExtensions);

            if (openFileDialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            var stream = openFileDialog.OpenFile();

            try
            {
                // Same 10,000,000-byte limit as attachments, checked before reading the file.
                if (stream.Length > 10000000L)
                {
                    XtraMessageBox.Show(this, StrFileTooLarge, StrWarning, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                var rpbd = new RegistryPropertyBinaryData
                {
                    name = Path.GetFileName(openFileDialog.FileName),
                    content = File.ReadAllBytes(openFileDialog.FileName)
                };
                pictureEdit.EditValue = rpbd.content;
                props[MouseOverEdit].value = rpbd;
                // The property now holds a local value rather than an inherited one.
                props[MouseOverEdit].inherited = false;
            }
            finally
            {
                if (stream != null)
                    ((IDisposable)stream).Dispose();
            }
        }

        /// <summary>
        /// Remove-value action: clears the property and its editor; a table value is saved
        /// immediately, while other clears rely on EditValueChanged setting NeedSave.
        /// </summary>
        private void DisplayForHyperLink_Click(object sender, ItemClickEventArgs e)
        {
            var isRO = MouseOverEdit.Properties.ReadOnly;

            if (isRO || props[MouseOverEdit].IsReadOnly)
            {
                return;
            }

            var isValue = props[MouseOverEdit].value is PropertyTable;
            props[MouseOverEdit].value = null;

            if (MouseOverEdit is CheckEdit checkEdit)
            {
                checkEdit.EditValueChanging -= CheckEdit_EditValueChanging;
                MouseOverEdit.EditValue = null;
                checkEdit.EditValueChanging += CheckEdit_EditValueChanging;
            }
            else
            {
                MouseOverEdit.EditValue = null;
            }

            if (isValue)
            {
                applyOverrideAsHlpProperty(null);
            }
        }

        /// <summary>
        /// Writes every editable property in one SetPropsTable call. Editors that are locked, or
        /// whose property is read-only in the registry, are skipped, and only the first editor for
        /// each property name counts; the property of edit, if any, is sent as inherited, the rest
        /// as local, all parented to CategoryGuid.
        /// </summary>
        private void applyOverrideAsHlpProperty(BaseEdit edit)
        {
            var properties = new List<RegistryProperty>();
            var propIDs = new HashSet<string>();

            foreach (var prop in props)
            {
                var propName = (string)prop.Key.Tag;

                // With editors A and C both tagged Speed, only A's value is sent.
                if (propIDs.Contains(propName) || prop.Key.Properties.ReadOnly || prop.Value.IsReadOnly)
                {
                    continue;
                }

                propIDs.Add(propName);

                properties.Add(new RegistryProperty(propName)
                {
                    type = typeFromCtrl(prop.Key),
                    value = getValueFromCtrl(prop.Key),
                    inherited = prop.Key == edit,
                    ParentID = CategoryGuid
                });
            }

            // Nothing is written when every property was skipped.
            if (properties.Count > 0)
            {
                var data = properties.ToArray();
                AppShell.PropertiesRegistry.SetPropsTable(TargetType, TargetGuid, data);
            }
        }

        /// <summary>
        /// Renders the whole panel at its current size into a bitmap, saves it as a timestamped PNG
        /// in the temp folder and opens it; failures are logged with their message.
        /// </summary>
        private void ExportRPLayoutToPDF_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                using (var bitmap = new System.Drawing.Bitmap(Width, Height))
                {
                    DrawToBitmap(bitmap, new Rectangle(Point.Empty, Size));

                    var path = Path.Combine(Path.GetTempPath(), $"{DateTime.Now.ToString("yyyy_MM_dd_HH_mm_ss_fff")}.png");
                    bitmap.Save(path, System.Drawing.Imaging.ImageFormat.Png);

                    Process.Start(path);
                }
            }
            catch (Exception ex)
            {
                AppShell.Logger.LogError(ex.Message);
            }
        }

        /// <summary>
        /// Opens the layout control's print preview, from which the card can be printed or
        /// exported; errors are logged.
        /// </summary>
        private void ExportRPLayoutToPdf_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                PropertyCardLayoutControl.ShowRibbonPrintPreview();
            }
            catch (Exception ex)
            {
                AppShell.Logger.LogError(ex.Message);
            }
        }
    }
}
