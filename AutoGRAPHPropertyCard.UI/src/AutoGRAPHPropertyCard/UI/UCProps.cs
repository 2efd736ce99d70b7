/*
 * Hosts a designer for a card of read-only property editors, built on a DevExpress layout control
 * that holds groups and one editor per property, which the user adds, deletes, copies and pastes
 * while the layout customization form is open. SetControls rebuilds the layout from a
 * PropertyControls object (a tree of PropertyControlItem plus a saved layout blob), and
 * GetControls walks the layout back into that same shape, so the two form a round trip driven by
 * the settings events. The ids and names sets hold the upper-cased property names and editor names
 * already placed, and they are checked whenever an editor is added or pasted so that each new one
 * gets distinct values. Opening and closing customization swaps the toolbar between the add/delete
 * items and the edit button.
 */
using AutoGRAPHPropertyCard.UI.PropEditor;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.HitInfo;
using DevExpress.XtraLayout.Utils;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;
using AGInterfaces;
using AGInterfaces.UI;
using DevExpress.XtraBars;

namespace AutoGRAPHPropertyCard.UI
{
    /// <summary>
    /// A user control whose settings events exchange a PropertyControls object with the host; the
    /// layout control is the only place the editors and their arrangement are kept between those
    /// exchanges.
    /// </summary>
    public class UCProps : ModuleControl
    {
        /// <summary>
        /// Shell used to translate the customization form and to log errors; it is assigned from
        /// outside, and it is checked for null only before translation.
        /// </summary>
        internal AGInterfaces.UI.IAutoGRAPHShell shellProvider;
        /// <summary>
        /// Holds the sender of the most recent ItemSelectionChanged event.
        /// </summary>
        private object _Tag;
        /// <summary>
        /// Upper-cased property names (the editor Tag strings) that are already in the layout;
        /// because of the upper-casing, "Speed" and "SPEED" count as the same id. AddEditor and
        /// PasteElement lengthen a new value until it is absent here, and the delete handler
        /// removes entries again.
        /// </summary>
        internal HashSet<string> ids;
        /// <summary>
        /// Upper-cased editor control names, kept in step with ids by the same add, paste and
        /// delete paths.
        /// </summary>
        private HashSet<string> names;
        private System.ComponentModel.IContainer components;
        private LayoutControlGroup layoutControlGroup1;
        private LayoutControl layoutControl1;
        private BarManager barManager1;
        private Bar bar1;
        private BarSubItem barSubItem1;
        private BarButtonItem barButtonItem1;
        private BarDockControl barDockControlTop;
        private BarDockControl barDockControlBottom;
        private BarDockControl barDockControlLeft;
        private BarDockControl barDockControlRight;
        private OpenFileDialog openFileDialog1;
        private BarButtonItem barButtonItem7;

        /// <summary>
        /// Captions for the thirteen editor kinds; UCProps_Load turns each into a toolbar item, and
        /// the context menu copies those items.
        /// </summary>
        [Translatable] public string TypeTextEdit = "Текст";
        [Translatable] public string TypeNumberEdit = "Число";
        [Translatable] public string TypeDateEdit = "Дата";
        [Translatable] public string TypeTimeEdit = "Время";
        [Translatable] public string TypeMemoEdit = "Заметка";
        [Translatable] public string TypeColorEdit = "Цвет";
        [Translatable] public string TypeCheckboxEdit = "Галочка";
        [Translatable] public string TypeRadioGroupEdit = "Переключатель";
        [Translatable] public string TypeProgressBarEdit = "Прогресс-бар";
        [Translatable] public string TypeImageEdit = "Изображение";
        [Translatable] public string TypeComboboxEdit = "Список";
        [Translatable] public string TypeFileEdit = "Файл";
        [Translatable] public string TypeLinkEdit = "Ссылка";
        [Translatable] public string StrAllFiles = "Все файлы";
        [Translatable] public string StrExecutableFiles = "Исполняемые файлы";
        /// <summary>
        /// Captions of the context menu entries built in layoutControl1_PopupMenuShowing.
        /// </summary>
        [Translatable] public string StrAddElement = "Добавить элемент";
        [Translatable] public string StrCopyElement = "Копировать элемент";
        [Translatable] public string StrPasteElement = "Вставить элемент";

        /// <summary>
        /// The sets are created here so they exist before the first SetControls call registers
        /// editors in them.
        /// </summary>
        public UCProps()
        {
            InitializeComponent();

            ids = new HashSet<string>();
            names = new HashSet<string>();
        }

        #region syncronization

        /// <summary>
        /// Handler for GetControlSettings: when the host supplies a PropertyControls object, the
        /// layout is rebuilt from it; a settings object of any other type is ignored.
        /// </summary>
        private void UCProps_GetControlSettings(object sender, ControlSettingsEventArgs e)
        {
            if (e.SettingsObject is PropertyControls p)
                SetControls(p);
        }

        /// <summary>
        /// Handler for SetControlSettings: it writes the current layout and controls into the
        /// object the host passed in, instead of replacing it, because the event only hands over
        /// that reference. A settings object of any other type is left untouched.
        /// </summary>
        private void UCProps_SetControlSettings(object sender, ControlSettingsEventArgs e)
        {
            if (!(e.SettingsObject is PropertyControls d))
                return;
            var s = GetControls();
            d.Layout = s.Layout;
            d.Controls = s.Controls;
        }

        #endregion

        #region initialization

        /// <summary>
        /// Does nothing in design mode, so the designer surface gets no runtime items. The order of
        /// the array sets the order of the add submenu, and through it the order of the context
        /// "add" submenu.
        /// </summary>
        private void UCProps_Load(object sender, EventArgs b)
        {
            if (DesignMode)
                return;
            bar1.Visible = true;

            // наполняем типами
            barSubItem1.AddItems(new[]
            {
                CreateTypeItem(TypeTextEdit, Properties.Resources.img1, PropType.Text),
                CreateTypeItem(TypeNumberEdit, Properties.Resources.img2, PropType.Number),
                CreateTypeItem(TypeDateEdit, Properties.Resources.img3, PropType.Date),
                CreateTypeItem(TypeTimeEdit, Properties.Resources.img4, PropType.Time),
                CreateTypeItem(TypeMemoEdit, Properties.Resources.img5, PropType.Memo),
                CreateTypeItem(TypeColorEdit, Properties.Resources.img6, PropType.Color),
                CreateTypeItem(TypeCheckboxEdit, Properties.Resources.img7, PropType.Checkbox),
                CreateTypeItem(TypeRadioGroupEdit, Properties.Resources.img8, PropType.RadioGroup),
                CreateTypeItem(TypeComboboxEdit, Properties.Resources.img9, PropType.Combo),
                CreateTypeItem(TypeProgressBarEdit, Properties.Resources.img10, PropType.ProgressBar),
                CreateTypeItem(TypeImageEdit, Properties.Resources.img11, PropType.Image),
                CreateTypeItem(TypeFileEdit, Properties.Resources.img12, PropType.File),
                CreateTypeItem(TypeLinkEdit, Properties.Resources.img13, PropType.Link),
            });

            // The custom form type is registered here, which keeps the cast in
            // layoutControl1_ShowCustomization valid; the show and hide handlers swap the toolbar
            // items.
            layoutControl1.HideCustomization += layoutControl1_HideCustomization;
            layoutControl1.RegisterUserCustomizationForm(typeof(CustomizationForm));
            layoutControl1.ShowCustomization += layoutControl1_ShowCustomization;
        }

        #endregion

        #region component creation

        /// <summary>
        /// Tag keeps the PropType so that layoutControl1_PopupMenuShowing can read it back from
        /// barSubItem1's links when it mirrors them into the context menu.
        /// </summary>
        private BarButtonItem CreateTypeItem(string caption, Image glyph, PropType type)
        {
            var item = new BarButtonItem(barManager1, caption)
            {
                Glyph = glyph,
                Tag = type
            };
            // No menu item is passed, so AddEditor places the new editor in the Root group.
            item.ItemClick += delegate { AddEditor(type); };
            return item;
        }

        #endregion

        #region deserialization

        /// <summary>
        /// The whole tree is added under Root first, and the saved layout blob is restored only
        /// afterwards, so the saved arrangement is applied to items that already exist. If the
        /// restore throws, the error is logged and the default arrangement built from the tree
        /// stays. BeginUpdate and EndUpdate bracket both steps into one refresh.
        /// </summary>
        public void SetControls(PropertyControls source)
        {
            layoutControl1.BeginUpdate();
            layoutControl1.Clear();
            // A null Controls array is treated as empty, which leaves a cleared layout.
            foreach (var control in source.Controls ?? new PropertyControlItem[0])
            {
                AddControl(layoutControl1.Root, control);
            }
            if (source.Layout != null)
            {
                try
                {
                    layoutControl1.RestoreLayoutFromStream(new MemoryStream(source.Layout));
                }
                catch (Exception e)
                {
                    shellProvider.Logger.LogError("Ошибка при загрузке сохранённого лейаута", e.Message);
                }
            }
            layoutControl1.EndUpdate();
        }

        /// <summary>
        /// Recursive builder. Any item with a non-null childItems array becomes a group, even an
        /// empty one, and its children are added into that group. Any other item becomes an editor
        /// chosen by propertyType; when CreateEditor returns null for the type, the item is skipped
        /// without any message.
        /// </summary>
        private void AddControl(LayoutControlGroup parent, PropertyControlItem item)
        {
            if (item.childItems != null)
            {
                var group = parent.AddGroup(item.caption);
                group.Name = item.name;
                // The hl flag becomes a bold caption; CollectItems reads it back from the same
                // font.
                if (item.hl)
                    group.AppearanceItemCaption.Font = new Font(group.AppearanceItemCaption.Font, FontStyle.Bold);
                foreach (var child in item.childItems)
                    AddControl(group, child);
                return;
            }
            BaseEdit control = CreateEditor(item.propertyType);
            if (control == null)
                return;
            control.Name = item.name;
            // Tag carries the property name; GetControls reads it back as propertyName, and the
            // delete handler uses it to remove the entry from ids.
            control.Tag = item.propertyName;
            // Only non-empty property names are registered. Because both sets are HashSets, adding
            // a name that is already present (as happens after PasteElement) has no effect.
            if (!string.IsNullOrEmpty(item.propertyName))
                ids.Add(item.propertyName.ToUpper());
            if (!names.Contains(item.name.ToUpper()))
                names.Add(item.name.ToUpper());
            // An editor without a property name gets a pink background and no tooltip, which marks
            // it visibly as unbound.
            if (string.IsNullOrEmpty(item.propertyName))
                control.BackColor = Color.Pink;
            else
                control.ToolTip = item.toolTip;
            if (item.hl)
                control.Font = new Font(control.Font, FontStyle.Bold);
            // Radio groups get one RadioGroupItem per sub item (Value, Caption). Lookups use the
            // array itself as their data source, and GetSubItems depends on that array type to
            // read the items back.
            if (control is RadioGroup radioGroup)
                radioGroup.Properties.Items.AddRange((item.subItems ??
                    new PropertyControlSubItem[0]).Select(x => new RadioGroupItem(x.Value, x.Caption)).ToArray());
            else if (control is LookUpEdit lookUpEdit)
                lookUpEdit.Properties.DataSource = item.subItems ?? new PropertyControlSubItem[0];
            else if (control is SpinEdit spinEdit)
            {
                // Float editors use the "P" mask, and integer editors use "n0", which shows no
                // decimal places.
                spinEdit.Properties.IsFloatValue = item.isfloat;
                spinEdit.Properties.EditMask = item.isfloat ? "P" : "n0";

                // Equal bounds, such as 0 and 0 in a fresh item, mean "no range", so the editor
                // keeps its default limits; for example, min 0 and max 100 are applied as they
                // are.
                if (item.min != item.max)
                {
                    spinEdit.Properties.MinValue = item.min;
                    spinEdit.Properties.MaxValue = item.max;
                }
            }
            else if (control is ProgressBarControl progress && item.min != item.max)
            {
                // The (int) cast drops any fraction, so a stored 2.7 becomes 2.
                progress.Properties.Minimum = (int) item.min;
                progress.Properties.Maximum = (int) item.max;
            }
            // AddItem wraps the editor in a layout item whose label is the caption.
            parent.AddItem(item.caption, control);
        }

        #endregion

        #region serialization

        /// <summary>
        /// The layout is saved to the stream before the items are collected. ToArray copies the
        /// bytes, so disposing the stream in finally does not affect the returned Layout.
        /// </summary>
        public PropertyControls GetControls()
        {
            var memory = new MemoryStream();
            try
            {
                layoutControl1.SaveLayoutToStream(memory);
                return new PropertyControls
                {
                    Controls = CollectItems(layoutControl1.Root.Items),
                    Layout = memory.ToArray()
                };
            }
            finally
            {
                memory?.Dispose();
            }
        }

        /// <summary>
        /// Recursive walk that mirrors AddControl. Plain groups and tabbed groups become items with
        /// childItems, and each tab page is itself a group. AddControl turns every item with
        /// childItems into a plain group, so the tab container is rebuilt as a group. Items that
        /// are not LayoutControlItems hosting a BaseEdit, such as empty space, are not written.
        /// </summary>
        private PropertyControlItem[] CollectItems(BaseItemCollection collection)
        {
            var list = new List<PropertyControlItem>();
            foreach (object item in collection)
            {
                // группа
                if (item is LayoutControlGroup group)
                {
                    list.Add(new PropertyControlItem
                    {
                        caption = group.Text,
                        name = group.Name,
                        hl = group.AppearanceItemCaption.Font.Bold,
                        childItems = CollectItems(group.Items)
                    });
                    continue;
                }

                // группа табов
                if (item is TabbedControlGroup tabGroup)
                {
                    list.Add(new PropertyControlItem
                    {
                        caption = tabGroup.Text,
                        name = tabGroup.Name,
                        hl = tabGroup.AppearanceItemCaption.Font.Bold,
                        childItems = CollectItems(tabGroup.TabPages)
                    });
                    continue;
                }

                // Only layout items that hold an editor are serialized; other items are skipped.
                if (!(item is LayoutControlItem control))
                    continue;

                if (!(control.Control is BaseEdit baseEdit))
                    continue;

                var propControlItem = new PropertyControlItem()
                {
                    caption = control.Text,
                    name = baseEdit.Name,
                    propertyType = GetPropType(baseEdit),
                    propertyName = baseEdit.Tag as string,
                    toolTip = baseEdit.ToolTip,
                    hl = baseEdit.Font.Bold,
                    subItems = GetSubItems(baseEdit)
                };

                // получение минимальных максимальных значений

                // числа
                if (baseEdit is SpinEdit num)
                {
                    // Only number and progress bar editors carry bounds; every other editor leaves
                    // min and max at their defaults.
                    propControlItem.isfloat = num.Properties.IsFloatValue;
                    propControlItem.min = num.Properties.MinValue;
                    propControlItem.max = num.Properties.MaxValue;
                }
                // прогрессбар
                else if (baseEdit is ProgressBarControl prog)
                {
                    propControlItem.min = prog.Properties.Minimum;
                    propControlItem.max = prog.Properties.Maximum;
                }
                list.Add(propControlItem);
            }
            return list.ToArray();
        }

        /// <summary>
        /// Always returns an array and never null. Radio values are cast back to int and their
        /// descriptions to string, which matches how AddControl created them. A lookup whose data
        /// source is not a PropertyControlSubItem array yields an empty array.
        /// </summary>
        private PropertyControlSubItem[] GetSubItems(BaseEdit item)
        {
            if (item is RadioGroup rg)
                return rg.Properties.Items
                    .Cast<RadioGroupItem>()
                    .Select(x => new PropertyControlSubItem { Value = (int)x.Value, Caption = (string)x.Description })
                    .ToArray();
            if (item is LookUpEdit look)
                return look.Properties.DataSource as PropertyControlSubItem[] ?? new PropertyControlSubItem[0];
            return new PropertyControlSubItem[0];
        }

        #endregion

        #region control creation

        /// <summary>
        /// The shell translates the form only when one is assigned. The cast relies on the form
        /// type registered in UCProps_Load.
        /// </summary>
        private void layoutControl1_ShowCustomization(object sender, EventArgs e)
        {
            var lay = (LayoutControl)sender;
            if (shellProvider != null)
                shellProvider.TranslateForm((CustomizationForm)lay.CustomizationForm);
            barSubItem1.Visibility = barButtonItem1.Visibility = BarItemVisibility.Always;
            barButtonItem7.Visibility = BarItemVisibility.Never;
        }

        /// <summary>
        /// Closing customization hides the add and delete items and shows the edit button again.
        /// </summary>
        private void layoutControl1_HideCustomization(object sender, EventArgs e)
        {
            barSubItem1.Visibility = barButtonItem1.Visibility = BarItemVisibility.Never;
            barButtonItem7.Visibility = BarItemVisibility.Always;
        }

        /// <summary>
        /// Picks the target group from the context menu's hit info: the clicked group, or the
        /// parent group of the clicked item. Without a menu item the target is Root. A hit on
        /// anything else leaves the group null, and nothing is added.
        /// </summary>
        private void AddEditor(PropType type, DXMenuItem menu = null)
        {
            layoutControl1.BeginUpdate();
            try
            {
                var hitInfo = (menu?.Tag as BaseLayoutItemHitInfo);
                LayoutControlGroup group = null;
                if (hitInfo != null)
                {
                    if (hitInfo.IsGroup)
                        group = hitInfo.Item as LayoutControlGroup;
                    else if (hitInfo.Item is LayoutControlItem layItem)
                        group = layItem.Parent as LayoutControlGroup;
                }
                else
                    group = layoutControl1.Root;
                if (group == null) return;

                // создаём новый редактор
                var editor = CreateEditor(type);
                if (editor == null) return;
                // The current millisecond is appended until the name is in neither set; for
                // example, a taken "Editor140509123" can become "Editor140509123457". A new
                // editor's property name is set equal to its final control name.
                while (ids.Contains(editor.Name.ToUpper()) ||
                       names.Contains(editor.Name.ToUpper()))
                    editor.Name = editor.Name + DateTime.Now.Millisecond;
                editor.Tag = editor.Name;
                ids.Add(editor.Name.ToUpper());
                names.Add(editor.Name.ToUpper());

                // добавляем в лейаут
                var layout = group.AddItem($"Элемент {group.Items.Count}", editor);
                // The label text is turned on so the new editor's caption is visible.
                layout.TextVisible = true;
            }
            finally
            {
                layoutControl1.EndUpdate();
            }
        }

        /// <summary>
        /// Builds a read-only editor for one PropType; text-like editors are left-aligned. The
        /// default name comes from the clock down to the millisecond, so 14:05:09.123 gives
        /// "Editor140509123", and Tag mirrors that name. Two editors made in the same millisecond
        /// share a name, which is why callers check the sets. Any type not listed returns null.
        /// </summary>
        private BaseEdit CreateEditor(PropType type)
        {
            BaseEdit editor;
            switch (type)
            {
                case PropType.Text:
                {
                    var ret = new TextEdit();
                    ret.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
                    editor = ret;
                    break;
                }
                case PropType.Date:
                {
                    var ret = new DateEdit();
                    ret.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
                    editor = ret;
                    break;
                }
                case PropType.Time:
                {
                    var ret = new TimeEdit();
                    ret.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
                    editor = ret;
                    break;
                }
                case PropType.Memo:
                {
                    var ret = new MemoEdit();
                    ret.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
                    editor = ret;
                    break;
                }
                case PropType.Color:
                {
                    var ret = new ColorPickEdit();
                    ret.Properties.ShowSystemColors = false;
                    editor = ret;
                    break;
                }
                case PropType.Checkbox:
                {
                    // The check box has no text of its own, because its caption comes from the
                    // layout item.
                    var ret = new CheckEdit {Text = ""};
                    editor = ret;
                    break;
                }
                case PropType.RadioGroup:
                {
                    var ret = new RadioGroup();
                    editor = ret;
                    break;
                }
                case PropType.Number:
                {
                    var ret = new SpinEdit();
                    ret.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
                    editor = ret;
                    break;
                }
                case PropType.ProgressBar:
                {
                    var ret = new ProgressBarControl();
                    ret.Properties.ShowTitle = true;
                    editor = ret;
                    break;
                }
                case PropType.Image:
                {
                    var ret = new PictureEdit();
                    ret.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Squeeze;
                    editor = ret;
                    break;
                }
                case PropType.File:
                {
                    var ret = new HyperLinkEdit();
                    ret.Properties.Buttons.Add(new EditorButton(ButtonPredefines.Glyph)
                        {Image = Properties.Resources.img12});
                    editor = ret;
                    break;
                }
                case PropType.Combo:
                {
                    var ret = new LookUpEdit();
                    // A single Caption column with no header or footer. Display and value members
                    // are both Caption, so the chosen value is the caption text.
                    ret.Properties.Columns.Add(new LookUpColumnInfo(nameof(PropertyControlSubItem.Caption)));
                    ret.Properties.ShowHeader = false;
                    ret.Properties.ShowFooter = false;
                    ret.Properties.DisplayMember = nameof(PropertyControlSubItem.Caption);
                    ret.Properties.ValueMember = nameof(PropertyControlSubItem.Caption);
                    ret.Properties.NullText = "";
                    editor = ret;
                    break;
                }
                case PropType.Link:
                {
                    // Link editors get two glyph buttons, while File editors get one.
                    var ret = new ExecutableLinkEdit();
                    RepositoryItemButtonEdit properties = ret.Properties;
                    properties.Buttons.Add(new EditorButton(ButtonPredefines.Glyph)
                    {
                        Image = Properties.Resources.img12
                    });
                    properties.Buttons.Add(new EditorButton(ButtonPredefines.Glyph)
                    {
                        Image = Properties.Resources.img1
                    });
                    editor = ret;
                    break;
                }
                default:
                    return null;
            }
            editor.Visible = true;
            editor.ReadOnly = true;
            editor.Name = "Editor" + DateTime.Now.ToString("HHmmssfff");
            editor.Tag = editor.Name;
            return editor;
        }
        #endregion

        #region serialization

        /// <summary>
        /// The DevExpress editors derived from TextEdit (DateEdit, TimeEdit, MemoEdit,
        /// ColorPickEdit, LookUpEdit, SpinEdit, HyperLinkEdit) are tested before TextEdit itself,
        /// so each maps to its own kind. ExecutableLinkEdit is tested before HyperLinkEdit, and
        /// anything unmatched falls back to Text.
        /// </summary>
        private PropType GetPropType(BaseEdit editor)
        {
            if (editor is DateEdit)
                return PropType.Date;
            if (editor is TimeEdit)
                return PropType.Time;
            if (editor is MemoEdit)
                return PropType.Memo;
            if (editor is ColorPickEdit)
                return PropType.Color;
            if (editor is CheckEdit)
                return PropType.Checkbox;
            if (editor is RadioGroup)
                return PropType.RadioGroup;
            if (editor is LookUpEdit)
                return PropType.Combo;
            if (editor is SpinEdit)
                return PropType.Number;
            if (editor is ProgressBarControl)
                return PropType.ProgressBar;
            if (editor is PictureEdit)
                return PropType.Image;
            if (editor is ExecutableLinkEdit)
                return PropType.Link;
            if (editor is HyperLinkEdit)
                return PropType.File;
            if (editor is TextEdit)
                return PropType.Text;
            return PropType.Text;
        }

        #endregion

        #region action simulation

        /// <summary>
        /// A double click starts renaming the selected layout item's caption.
        /// </summary>
        private void layoutControl1_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            layoutControl1.RenameSelectedItem();
        }

        #endregion

        #region контекстное меню

        /// <summary>
        /// Runs only while the customization form is visible. It hides the built-in delete command
        /// and adds its own delete, an add submenu, copy and paste. Any exception is logged, and
        /// the menu is left as it stands at that point.
        /// </summary>
        private void layoutControl1_PopupMenuShowing(object sender, DevExpress.XtraLayout.PopupMenuShowingEventArgs e)
        {
            try
            {
                if (layoutControl1.CustomizationForm?.Visible != true)
                    return;
                // скрываем стандартное удаление
                foreach (DXMenuItem item in e.Menu.Items)
                {
                    // Reflection reads each menu item's stored click handler. The built-in entry
                    // whose handler method is named DeleteOnClick is hidden; an item without that
                    // field stays visible.
                    var field = item?.GetType().GetField("PrivateClickHandler",
                        BindingFlags.IgnoreCase | BindingFlags.DeclaredOnly | BindingFlags.Instance |
                        BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic |
                        BindingFlags.FlattenHierarchy);
                    if (field == null)
                        continue;
                    if ((field.GetValue(item) as Delegate)?.Method?.Name == "DeleteOnClick")
                    {
                        item.Visible = false;
                    }
                }

                // This delete goes through barButtonItem1, so removing items through the menu
                // updates ids and names in the same way as the toolbar.
                e.Menu.Items.Add(new DXMenuItem(barButtonItem1.Caption, DeleteMenuItem_Click)
                {
                    Enabled = barButtonItem1.Enabled,
                    BeginGroup = true
                });

                var subItem = new DXSubMenuItem(StrAddElement);
                // The add submenu mirrors barSubItem1's links. Each foreach iteration has its own
                // item variable, so each closure reads its own link's PropType.
                foreach (var item in barSubItem1.ItemLinks.Cast<BarItemLink>())
                {
                    subItem.Items.Add(new DXMenuItem(item.Caption, delegate (object menuSender, EventArgs args)
                    {
                        AddEditor((PropType) item.Item.Tag, (DXMenuItem) menuSender);
                    })
                    {
                        // The hit info travels in Tag, and AddEditor reads it back to choose the
                        // target group.
                        Tag = e.HitInfo,
                        Image = item.Glyph
                    });
                }

                e.Menu.Items.Add(subItem);

                // Copy is enabled only when the clicked item hosts an editor; paste is enabled
                // only when the clipboard holds the custom format.
                e.Menu.Items.Add(new DXMenuItem(StrCopyElement, CopyMenuItem_Click)
                {
                    Tag = e.HitInfo.Item, 
                    BeginGroup = true, 
                    Enabled = (e.HitInfo.Item as LayoutControlItem)?.Control is BaseEdit
                });
                e.Menu.Items.Add(new DXMenuItem(StrPasteElement, PasteMenuItem_Click)
                {
                    Tag = e.HitInfo.Item, 
                    Enabled = Clipboard.ContainsData("AutoGRAPH.Controls.Property")
                });
            }
            catch (Exception exception)
            {
                shellProvider.Logger.LogError("Ошибка при отображение контекстного меню", exception);
            }
        }

        /// <summary>
        /// Builds the same PropertyControlItem that CollectItems would write for one editor,
        /// serializes it to XML and puts the bytes on the clipboard under a custom format. Groups
        /// and items without an editor are not copied.
        /// </summary>
        private void CopyElement(object o)
        {
            LayoutControlItem item;
            if (o is DXMenuItem t)
                item = t.Tag as LayoutControlItem;
            else
                item = null;
            
            switch (item)
            {
                case null:
                    return;
                default:
                {
                    if (!(item.Control is BaseEdit baseEdit))
                        return;
                    
                    var pp = new PropertyControlItem
                    {
                        caption = item.Text,
                        name = baseEdit.Name,
                        propertyType = GetPropType(baseEdit),
                        propertyName = baseEdit.Tag as string,
                        toolTip = baseEdit.ToolTip,
                        hl = baseEdit.Font.Bold,
                        subItems = GetSubItems(baseEdit)
                    };
                    if (baseEdit is SpinEdit num)
                    {
                        pp.isfloat = num.Properties.IsFloatValue;
                        pp.min = num.Properties.MinValue;
                        pp.max = num.Properties.MaxValue;
                    }
                    else if (baseEdit is ProgressBarControl prog)
                    {
                        pp.min = prog.Properties.Minimum;
                        pp.max = prog.Properties.Maximum;
                    }
                    
                    var memoryStream = new MemoryStream();
                    try
                    {
                        new XmlSerializer(typeof(PropertyControlItem)).Serialize(memoryStream, pp);
                
                        // ToArray copies the bytes before the stream is disposed in finally.
                        Clipboard.SetDataObject(new DataObject("AutoGRAPH.Controls.Property", memoryStream.ToArray()));
                    }
                    finally
                    {
                        memoryStream?.Dispose();
                    }
                    break;
                }
            }
        }

        /// <summary>
        /// Reads the custom clipboard bytes and deserializes them with DTD processing prohibited
        /// and no resolver. The target group is chosen from the menu Tag: the group itself, or the
        /// parent of the clicked item. Without a Tag the target is Root. Any failure is logged and
        /// nothing is pasted.
        /// </summary>
        private void PasteElement(object o)
        {
            try
            {
                if (!Clipboard.ContainsData("AutoGRAPH.Controls.Property"))
                    return;
                var obj = Clipboard.GetDataObject()?.GetData("AutoGRAPH.Controls.Property");
                if (!(obj is byte[] data))
                    return;
                var stream = new MemoryStream(data);
                try
                {
                    var res = new XmlSerializer(typeof(PropertyControlItem)).Deserialize(
                        XmlReader.Create(stream, new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null }));
                    if (!(res is PropertyControlItem property))
                        return;

                    LayoutControlGroup group;
                    if (o is DXMenuItem t && t.Tag != null)
                    {
                        if (t.Tag is LayoutControlGroup item) group = item;
                        else if (t.Tag is LayoutControlItem layoutControlItem) group = layoutControlItem.Parent as LayoutControlGroup;
                        else group = null;
                    }
                    else
                        group = layoutControl1.Root;
                
                    if (group == null) return;

                    layoutControl1.BeginUpdate();
                    try
                    {
                        // Pasting a copy of an existing editor collides on both values, so each
                        // one gets millisecond suffixes until it is new. The values are then
                        // registered before AddControl builds the editor.
                        while (names.Contains(property.name.ToUpper()))
                            property.name = property.name + DateTime.Now.Millisecond;
                        while (ids.Contains(property.propertyName.ToUpper()))
                            property.propertyName = property.propertyName + DateTime.Now.Millisecond;


                        ids.Add(property.propertyName.ToUpper());
                        names.Add(property.name.ToUpper());

                        AddControl(group, property);
                    }
                    finally
                    {
                        layoutControl1.EndUpdate();
                    }
                }
                finally
                {
                    stream?.Dispose();
                }
            }
            catch (Exception exception)
            {
                shellProvider.Logger.LogError("Ошибка при вставке из буфера обмена", exception);
            }
        }

        #endregion

        #region эвент хендлеры

        /// <summary>
        /// The sender is the item whose selection changed. Delete is disabled only when that item
        /// is the Root group.
        /// </summary>
        private void layoutControl1_ItemSelectionChanged(object s, EventArgs e)
        {
            barButtonItem1.Enabled = !(s is LayoutControlGroup layoutControlGroup && layoutControlGroup == layoutControl1.Root);
            _Tag = s;
        }

        /// <summary>
        /// The selected items are collected into a list first, so removing them does not change the
        /// collection being enumerated. Each deleted editor's id and name are taken out of the sets
        /// so they can be used again. Any error is logged.
        /// </summary>
        private void barButtonItem1_ItemClick(object s, ItemClickEventArgs e)
        {
            try
            {
                var towRemove = layoutControl1.Items.OfType<BaseLayoutItem>()
                    .Where(IsRemovable)
                    .ToList();
                foreach (var item in towRemove)
                {
                    if (item is LayoutControlItem cell)
                    {
                        if (cell.Control is BaseEdit baseEdit)
                        {
                            if (baseEdit.Tag is string id)
                            {
                                if (ids.Contains(id.ToUpper()))
                                    ids.Remove(id.ToUpper());
                            }
                            if (names.Contains(baseEdit.Name.ToUpper()))
                                names.Remove(baseEdit.Name.ToUpper());
                        }
                    }
                    layoutControl1.Remove(item, true);
                }
            }
            catch (Exception exception)
            {
                shellProvider.Logger.LogError("Ошибка при удалении выбранных ячеек из лейаута", exception.Message);
            }
        }

        /// <summary>
        /// Switches to edit mode: the toolbar items are swapped the same way as in
        /// layoutControl1_ShowCustomization, and the customization form is opened.
        /// </summary>
        private void barButtonItem7_ItemClick(object sender, ItemClickEventArgs e)
        {
            barSubItem1.Visibility = barButtonItem1.Visibility = BarItemVisibility.Always;
            barButtonItem7.Visibility = BarItemVisibility.Never;
            layoutControl1.ShowCustomizationForm();
            bar1.Visible = true;
        }

        /// <summary>
        /// The Delete key runs the same removal as the toolbar button.
        /// </summary>
        private void layoutControl1_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
                barButtonItem1.PerformClick();
        }

        private void DeleteMenuItem_Click(object sender, EventArgs e)
        {
            barButtonItem1.PerformClick();
        }

        private void CopyMenuItem_Click(object sender, EventArgs e)
        {
            CopyElement(sender);
        }

        private void PasteMenuItem_Click(object sender, EventArgs e)
        {
            PasteElement(sender);
        }

        /// <summary>
        /// Only selected items can be removed, and Root never can.
        /// </summary>
        private bool IsRemovable(BaseLayoutItem item)
        {
            if (!item.Selected)
                return false;
            if (item is LayoutControlGroup group)
                return group != layoutControl1.Root;
            return true;
        }

        #endregion

        /// <summary>
        /// The components container owns the bar manager created in InitializeComponent.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the child controls and connects the handlers the rest of the class depends on:
        /// the settings events, Load, selection, context menu, double click, key preview and
        /// toolbar clicks. The add and delete items start hidden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.layoutControlGroup1 = new LayoutControlGroup();
            this.layoutControl1 = new LayoutControl();
            this.barManager1 = new BarManager(this.components);
            this.bar1 = new Bar();
            this.barSubItem1 = new BarSubItem();
            this.barButtonItem1 = new BarButtonItem();
            this.barButtonItem7 = new BarButtonItem();
            this.barDockControlTop = new BarDockControl();
            this.barDockControlBottom = new BarDockControl();
            this.barDockControlLeft = new BarDockControl();
            this.barDockControlRight = new BarDockControl();
            this.openFileDialog1 = new OpenFileDialog();
            ((System.ComponentModel.ISupportInitialize)(this.bs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            this.SuspendLayout();
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.CustomizationFormText = "Root";
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Name = "Root";
            this.layoutControlGroup1.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroup1.Size = new Size(876, 474);
            this.layoutControlGroup1.TextVisible = false;
            // 
            // layoutControl1
            // 
            this.layoutControl1.Dock = DockStyle.Fill;
            this.layoutControl1.Location = new Point(0, 31);
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.OptionsFocus.AllowFocusControlOnLabelClick = true;
            this.layoutControl1.Root = this.layoutControlGroup1;
            this.layoutControl1.Size = new Size(876, 474);
            this.layoutControl1.TabIndex = 0;
            this.layoutControl1.ItemSelectionChanged += new EventHandler(this.layoutControl1_ItemSelectionChanged);
            this.layoutControl1.PopupMenuShowing += new DevExpress.XtraLayout.PopupMenuShowingEventHandler(this.layoutControl1_PopupMenuShowing);
            this.layoutControl1.MouseDoubleClick += new MouseEventHandler(this.layoutControl1_MouseDoubleClick);
            this.layoutControl1.PreviewKeyDown += new PreviewKeyDownEventHandler(this.layoutControl1_PreviewKeyDown);
            // 
            // barManager1
            // 
            this.barManager1.AllowCustomization = false;
            this.barManager1.Bars.AddRange(new Bar[] {
            this.bar1});
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new BarItem[] {
            this.barSubItem1,
            this.barButtonItem1,
            this.barButtonItem7});
            this.barManager1.MaxItemId = 30;
            // 
            // bar1
            // 
            this.bar1.BarName = "Tools";
            this.bar1.DockCol = 0;
            this.bar1.DockRow = 0;
            this.bar1.DockStyle = BarDockStyle.Top;
            this.bar1.LinksPersistInfo.AddRange(new LinkPersistInfo[] {
            new LinkPersistInfo(this.barSubItem1),
            new LinkPersistInfo(this.barButtonItem1),
            new LinkPersistInfo(this.barButtonItem7)});
            this.bar1.OptionsBar.AllowQuickCustomization = false;
            this.bar1.OptionsBar.DisableClose = true;
            this.bar1.OptionsBar.DisableCustomization = true;
            this.bar1.OptionsBar.DrawDragBorder = false;
            this.bar1.OptionsBar.UseWholeRow = true;
            this.bar1.Text = "Tools";
            // 
            // barSubItem1
            // 
            this.barSubItem1.Caption = "Добавить";
            this.barSubItem1.Id = 0;
            this.barSubItem1.Name = "barSubItem1";
            this.barSubItem1.Visibility = BarItemVisibility.Never;
            // 
            // barButtonItem1
            // 
            this.barButtonItem1.Caption = "Удалить";
            this.barButtonItem1.Id = 1;
            this.barButtonItem1.Name = "barButtonItem1";
            this.barButtonItem1.Visibility = BarItemVisibility.Never;
            this.barButtonItem1.ItemClick += new ItemClickEventHandler(this.barButtonItem1_ItemClick);
            // 
            // barButtonItem7
            // 
            this.barButtonItem7.Border = BorderStyles.NoBorder;
            this.barButtonItem7.Caption = "Редактировать";
            this.barButtonItem7.Id = 24;
            this.barButtonItem7.Name = "barButtonItem7";
            this.barButtonItem7.ItemClick += new ItemClickEventHandler(this.barButtonItem7_ItemClick);
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = DockStyle.Top;
            this.barDockControlTop.Location = new Point(0, 0);
            this.barDockControlTop.Manager = this.barManager1;
            this.barDockControlTop.Size = new Size(876, 31);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = DockStyle.Bottom;
            this.barDockControlBottom.Location = new Point(0, 505);
            this.barDockControlBottom.Manager = this.barManager1;
            this.barDockControlBottom.Size = new Size(876, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = DockStyle.Left;
            this.barDockControlLeft.Location = new Point(0, 31);
            this.barDockControlLeft.Manager = this.barManager1;
            this.barDockControlLeft.Size = new Size(0, 474);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = DockStyle.Right;
            this.barDockControlRight.Location = new Point(876, 31);
            this.barDockControlRight.Manager = this.barManager1;
            this.barDockControlRight.Size = new Size(0, 474);
            // 
            // UCProps
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.layoutControl1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "UCProps";
            this.Size = new Size(876, 505);
            this.Text = "UCProps";
            this.SetControlSettings += new ControlSettingsEventHandler(this.UCProps_SetControlSettings);
            this.GetControlSettings += new ControlSettingsEventHandler(this.UCProps_GetControlSettings);
            this.Load += new EventHandler(this.UCProps_Load);
            ((System.ComponentModel.ISupportInitialize)(this.bs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
