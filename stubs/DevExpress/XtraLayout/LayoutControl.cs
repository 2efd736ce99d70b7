// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
using System;
using DevExpress.XtraLayout.Utils;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout.Customization;
using DevExpress.XtraLayout.Utils;

namespace DevExpress.XtraLayout
{
    /// <summary>
    /// Plain layout control: each item of Root sits at its own Location/Size (a group's items relative to the group's
    /// content, a tabbed group's of its selected page, whose header is clicked to choose it); an item's control is
    /// placed in the item's bounds right of its caption (at least as wide as its text), or below it when the caption stands on top (drawn here, as are label items' texts).
    /// Scaled with its form to the font (AutoScaleMode), it scales its items alike.
    /// Rows whose items are all hidden are closed up, and a shown item takes the room of the hidden items beside it; a splitter is dragged to move the edge it stands on; an item held at one height (MinSize and MaxSize alike) takes it and
    /// moves the items below, an item holding an editor is at least the editor's best height; a layout wider than the control is narrowed to it, a taller one
    /// gives up the height its items can spare (down to their least heights) and scrolls beyond that, a shorter one gives the rest to the rows its
    /// items can grow in (not its one-line editors, buttons and labels). New items added with AddItem go below the
    /// last one. The layout (bounds, texts, visibility, caption looks) is saved to and restored from
    /// XML; items holding a control are matched by the control's name.
    /// </summary>
    public class LayoutControl : Panel, ISupportInitialize, IStyleController, ILayoutControl, DevExpress.Utils.Controls.IXtraResizableControl
    {
        /// <summary>The layout item that holds the control, or null.</summary>
        public LayoutControlItem GetItemByControl(Control control)
        {
            return Items.OfType<LayoutControlItem>().FirstOrDefault(i => i.Control == control);
        }

        /// <summary>Looks of the controls the layout holds.</summary>
        public LayoutAppearanceCollection Appearance { get; } = new LayoutAppearanceCollection();

        /// <summary>The skin settings of the layout.</summary>
        public DevExpress.LookAndFeel.UserLookAndFeel LookAndFeel { get; } = new DevExpress.LookAndFeel.UserLookAndFeel();

        private LayoutControlGroup root;
        private int updateCount;
        private int itemCounter;
        private Type customizationFormType;
        private Form customizationForm;

        public LayoutControl()
        {
            HiddenItems.Owner = this;
            AutoScroll = true;
            Root = new LayoutControlGroup { Name = "Root" };
        }

        public bool AllowCustomization { get; set; } = true;

        /// <summary>The images items and group captions take by index.</summary>
        public object Images { get; set; }
        public OptionsCustomizationForm OptionsCustomizationForm { get; } = new OptionsCustomizationForm();
        public LayoutSerializationOptions OptionsSerialization { get; } = new LayoutSerializationOptions();
        public LayoutOptionsView OptionsView { get; } = new LayoutOptionsView();
        public OptionsPrintControl OptionsPrint { get; } = new OptionsPrintControl();
        public HiddenItemsCollection HiddenItems { get; } = new HiddenItemsCollection();
        public int ClientWidth => ClientSize.Width;

        /// <summary>The smallest size that holds the items shown (IXtraResizableControl).</summary>
        public Size MinSize
        {
            get
            {
                var shown = ShownBounds(false).Values.ToList();
                return shown.Count == 0 ? Size.Empty : new Size(shown.Max(b => b.Right), shown.Max(b => b.Bottom));
            }
        }

        public Size MaxSize => Size.Empty;
        public bool IsCaptionVisible => false;

        /// <summary>Raised when the layout is done again, as the smallest size may have changed.</summary>
        public event EventHandler Changed;

        public event EventHandler ItemSelectionChanged;
        public event EventHandler ItemRemoved;
        public event EventHandler ShowCustomization;
        public event EventHandler HideCustomization;

        public LayoutControlGroup Root
        {
            get => root;
            set
            {
                root = value;
                root.Owner = this;
                foreach (var item in root.Items)
                    OnItemAdded(item);
                ArrangeItems();
            }
        }

        /// <summary>The customization window while one has been shown, else null.</summary>
        public Form CustomizationForm => customizationForm != null && !customizationForm.IsDisposed ? customizationForm : null;

        public void BeginInit()
        {
            BeginUpdate();
        }

        public void EndInit()
        {
            EndUpdate();
        }

        public void BeginUpdate()
        {
            updateCount++;
        }

        public void EndUpdate()
        {
            if (updateCount > 0)
                updateCount--;
            ArrangeItems();
        }

        public BaseLayoutItem AddItem(BaseLayoutItem item)
        {
            if (string.IsNullOrEmpty(item.Name))
                item.Name = NewItemName(item);
            if (item.Size == new Size(100, 24) || item.Width == 0)
                item.Size = new Size(Math.Max(ClientSize.Width, 100), item is EmptySpaceItem ? 20 : 30);
            item.Location = new Point(0, NextTop());
            Root.Items.Add(item);
            return item;
        }

        public LayoutControlItem AddItem(string text, Control control)
        {
            var item = new LayoutControlItem { Text = text };
            item.Name = NewItemName(item);
            item.Size = new Size(Math.Max(ClientSize.Width, control.Width), Math.Max(control.Height, 24));
            item.Location = new Point(0, NextTop());
            item.Control = control;
            Root.Items.Add(item);
            return item;
        }

        private string NewItemName(BaseLayoutItem item)
        {
            string prefix = char.ToLowerInvariant(item.GetType().Name[0]) + item.GetType().Name.Substring(1);
            string name;
            do
            {
                name = prefix + (++itemCounter).ToString(CultureInfo.InvariantCulture);
            }
            while (Root.Items.Any(i => i.Name == name) || HiddenItems.Any(i => i.Name == name));
            return name;
        }

        private int NextTop()
        {
            return Root.Items.Count == 0 ? 0 : Root.Items.Max(i => i.Location.Y + i.Height);
        }

        /// <summary>Every item of the layout (the root group, sub-groups and their items), depth first.</summary>
        public ReadOnlyItemCollection Items
        {
            get
            {
                var result = new List<BaseLayoutItem>();
                if (root != null)
                {
                    result.Add(root);
                    result.AddRange(AllItems());
                }
                return new ReadOnlyItemCollection(result);
            }
        }

        /// <summary>The items below the root, depth first (a group comes before its items).</summary>
        private IEnumerable<BaseLayoutItem> AllItems()
        {
            return root == null ? Enumerable.Empty<BaseLayoutItem>() : Descendants(root.Items);
        }

        private static IEnumerable<BaseLayoutItem> Descendants(IEnumerable<BaseLayoutItem> items)
        {
            foreach (var item in items)
            {
                yield return item;
                var group = item as LayoutControlGroup;
                if (group != null)
                    foreach (var child in Descendants(group.Items))
                        yield return child;
                var tabbed = item as TabbedControlGroup;
                if (tabbed != null)
                    foreach (var page in Descendants(tabbed.TabPages))
                        yield return page;
            }
        }

        public OptionsFocus OptionsFocus { get; } = new OptionsFocus();

        bool ILayoutControl.EnableCustomizationForm { get; set; } = true;

        /// <summary>In customization mode a click on an item selects it (Ctrl adds to the selection).</summary>
        bool ILayoutControl.EnableCustomizationMode { get; set; }

        /// <summary>The focused item control; setting it focuses the control.</summary>
        public Control ActiveControl
        {
            get { return Controls.Cast<Control>().FirstOrDefault(c => c.ContainsFocus); }
            set { value?.Focus(); }
        }

        public event PopupMenuShowingEventHandler PopupMenuShowing;

        /// <summary>The innermost shown item at a point of the control.</summary>
        public HitInfo.BaseLayoutItemHitInfo CalcHitInfo(Point point)
        {
            var hit = ShownInClient().Where(pair => pair.Value.Contains(point)).Select(pair => pair.Key).LastOrDefault();
            if (hit == null)
                return new HitInfo.BaseLayoutItemHitInfo(null, HitInfo.LayoutItemHitTest.None);
            var control = (hit as LayoutControlItem)?.Control;
            bool onControl = control != null && control.Visible && control.Bounds.Contains(point);
            return new HitInfo.BaseLayoutItemHitInfo(hit, onControl ? HitInfo.LayoutItemHitTest.ControlsArea : HitInfo.LayoutItemHitTest.Item);
        }

        /// <summary>Height of the header strip a foldable group (ExpandButtonVisible) shows its caption in.</summary>
        private const int GroupHeaderHeight = 20;

        /// <summary>The page headers of a tabbed group shown in bounds, left to right along its top.</summary>
        private Rectangle[] TabHeaders(TabbedControlGroup tabs, Rectangle bounds)
        {
            var headers = new Rectangle[Math.Max(1, tabs.TabPages.Count)];
            headers[0] = new Rectangle(bounds.X + 2, bounds.Y + 2, 0, 21);
            for (int i = 0, x = bounds.X + 2; i < tabs.TabPages.Count; x = headers[i++].Right)
                headers[i] = new Rectangle(x, bounds.Y + 2, TextRenderer.MeasureText(tabs.TabPages[i].Text ?? string.Empty, Font).Width + 12, 21);
            return headers;
        }

        /// <summary>The foldable group whose header strip holds the point, or null.</summary>
        private LayoutGroup GroupHeaderAt(Point point)
        {
            return ShownInClient().Where(pair => pair.Key is LayoutGroup group && group.ExpandButtonVisible
                    && new Rectangle(pair.Value.X, pair.Value.Y, pair.Value.Width, GroupHeaderHeight).Contains(point))
                .Select(pair => (LayoutGroup)pair.Key).LastOrDefault();
        }

        /// <summary>The splitter the user drags (pressed on it) and where the drag began.</summary>
        private SplitterItem dragged;
        private Point dragFrom;

        private SplitterItem SplitterAt(Point point) =>
            ShownInClient().Where(pair => pair.Key is SplitterItem && pair.Value.Contains(point)).Select(pair => (SplitterItem)pair.Key).FirstOrDefault();

        private static bool Across(BaseLayoutItem splitter) => splitter.Width < splitter.Height; // between items side by side

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            var splitter = dragged ?? SplitterAt(e.Location);
            Cursor = splitter == null ? Cursors.Default : Across(splitter) ? Cursors.VSplit : Cursors.HSplit;
        }

        /// <summary>A splitter dragged and let go moves the edge it stands on: the item before it takes the distance (turned into the
        /// layout's own units as the item is fitted to the control, with the room of hidden items it takes), the items after it give it up.</summary>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            var splitter = dragged;
            dragged = null;
            if (splitter == null || splitter.Parent == null)
                return;
            var shown = ShownBounds();
            bool across = Across(splitter);
            int moved = across ? e.X - dragFrom.X : e.Y - dragFrom.Y;
            var before = splitter.Parent.Items.FirstOrDefault(i => i.Visible && i != splitter && shown.ContainsKey(i)
                && (across ? i.X + i.Width == splitter.X : i.Y + i.Height == splitter.Y));
            if (before == null || moved == 0)
                return;
            var layout = ShownBounds(false); // the item as placed before the layout is fitted to the control: its length in the layout's units
            if (across)
                before.Width += (int)Math.Round((double)moved * layout[before].Width / Math.Max(1, shown[before].Width));
            else
                before.Height += (int)Math.Round((double)moved * layout[before].Height / Math.Max(1, shown[before].Height));
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button == MouseButtons.Left && (dragged = SplitterAt(e.Location)) != null)
            {
                dragFrom = e.Location;
                return;
            }
            foreach (var pair in e.Button == MouseButtons.Left ? ShownInClient() : new Dictionary<BaseLayoutItem, Rectangle>())
            {
                int tab = pair.Key is TabbedControlGroup tabs ? Array.FindIndex(TabHeaders(tabs, pair.Value), r => r.Contains(e.Location)) : -1;
                if (tab >= 0)
                {
                    ((TabbedControlGroup)pair.Key).SelectedTabPageIndex = tab;
                    return;
                }
            }
            var header = e.Button == MouseButtons.Left ? GroupHeaderAt(e.Location) : null;
            if (header != null)
            {
                header.Expanded = !header.Expanded;
                return;
            }
            var hit = CalcHitInfo(e.Location);
            if (e.Button == MouseButtons.Left && ((ILayoutControl)this).EnableCustomizationMode && hit.Item != null)
            {
                if ((ModifierKeys & Keys.Control) == 0)
                    root.ClearSelection();
                hit.Item.Selected = true;
            }
            if (e.Button != MouseButtons.Right || PopupMenuShowing == null)
                return;
            var menu = new DevExpress.Utils.Menu.DXPopupMenu();
            var args = new PopupMenuShowingEventArgs(menu, hit);
            PopupMenuShowing(this, args);
            if (args.Allow && menu.Items.Count > 0)
                menu.Show(this, e.Location);
        }

        /// <summary>Asks for a new caption of the first selected item.</summary>
        public void RenameSelectedItem()
        {
            var item = AllItems().FirstOrDefault(i => i.Selected);
            if (item == null)
                return;
            using (var form = new Form { Text = item.Text, FormBorderStyle = FormBorderStyle.FixedDialog, StartPosition = FormStartPosition.CenterParent, ClientSize = new Size(260, 56), MinimizeBox = false, MaximizeBox = false, ShowInTaskbar = false })
            {
                var box = new TextBox { Text = item.Text, Location = new Point(8, 8), Width = 244 };
                var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(177, 30) };
                form.Controls.Add(box);
                form.Controls.Add(ok);
                form.AcceptButton = ok;
                if (form.ShowDialog(FindForm()) == DialogResult.OK)
                    item.Text = box.Text;
            }
        }

        /// <summary>Takes an item out of the layout; with disposeItemAndControls its control (and the item) are disposed.</summary>
        public void Remove(BaseLayoutItem item, bool disposeItemAndControls)
        {
            if (item.Parent != null)
                item.Parent.Items.Remove(item);
            else
                HiddenItems.Remove(item);
            item.Selected = false;
            if (!disposeItemAndControls)
                return;
            foreach (var controlItem in Descendants(new[] { item }).OfType<LayoutControlItem>())
                controlItem.Control?.Dispose();
            item.Dispose();
        }

        /// <summary>Shows the print preview of the control as it is drawn on screen.</summary>
        public void ShowRibbonPrintPreview()
        {
            var bitmap = new Bitmap(Math.Max(1, Width), Math.Max(1, Height));
            DrawToBitmap(bitmap, new Rectangle(Point.Empty, bitmap.Size));
            using (var document = new System.Drawing.Printing.PrintDocument())
            using (var preview = new PrintPreviewDialog { Document = document })
            {
                document.PrintPage += (s, e) => e.Graphics.DrawImage(bitmap, e.MarginBounds.Location);
                preview.ShowDialog(FindForm());
            }
            bitmap.Dispose();
        }

        public void RegisterUserCustomizationForm(Type formType)
        {
            customizationFormType = formType;
        }

        public void ShowCustomizationForm()
        {
            if (CustomizationForm != null && CustomizationForm.Visible)
                return;
            if (CustomizationForm == null)
            {
                customizationForm = customizationFormType != null ? (Form)Activator.CreateInstance(customizationFormType) : new UserCustomizationForm();
                if (customizationForm is UserCustomizationForm user)
                    user.OwnerControl = this;
                customizationForm.FormClosing += (s, e) =>
                {
                    if (e.CloseReason != CloseReason.UserClosing)
                        return;
                    e.Cancel = true;
                    HideCustomizationForm();
                };
            }
            var owner = FindForm();
            if (owner != null && owner != customizationForm)
                customizationForm.Show(owner);
            else
                customizationForm.Show();
            ShowCustomization?.Invoke(this, EventArgs.Empty);
            Invalidate();
        }

        public void HideCustomizationForm()
        {
            if (CustomizationForm == null || !CustomizationForm.Visible)
                return;
            customizationForm.Hide();
            HideCustomization?.Invoke(this, EventArgs.Empty);
            Invalidate();
        }

        /// <summary>Takes the selected items out of the layout into HiddenItems.</summary>
        public void HideSelectedItems()
        {
            foreach (var item in Root.SelectedItems)
            {
                item.Selected = false;
                Root.Items.Remove(item);
                HiddenItems.Add(item);
                ItemRemoved?.Invoke(item, EventArgs.Empty);
            }
        }

        public void Clear()
        {
            Clear(false, false);
        }

        public void Clear(bool clearHiddenItems, bool disposeItemAndControls)
        {
            var items = Root.Items.ToList();
            Root.Items.Clear();
            if (clearHiddenItems)
            {
                items.AddRange(HiddenItems);
                HiddenItems.Clear();
            }
            if (!disposeItemAndControls)
                return;
            foreach (var item in items.OfType<LayoutControlItem>())
                item.Control?.Dispose();
        }

        internal void OnItemAdded(BaseLayoutItem item)
        {
            item.Owner = this;
            if (item is LayoutControlItem controlItem)
                AttachControl(controlItem);
            if (item is LayoutControlGroup group)
                foreach (var child in group.Items)
                    OnItemAdded(child);
            if (item is TabbedControlGroup tabbed)
                foreach (var page in tabbed.TabPages)
                    OnItemAdded(page);
            ArrangeItems();
        }

        internal void OnItemDetached(BaseLayoutItem item)
        {
            if (item is LayoutControlGroup group)
                foreach (var child in group.Items)
                    OnItemDetached(child);
            if (item is TabbedControlGroup tabbed)
                foreach (var page in tabbed.TabPages)
                    OnItemDetached(page);
            if (item is LayoutControlItem controlItem && controlItem.Control != null)
            {
                controlItem.Control.MouseDown -= ForwardMouseDown;
                controlItem.Control.Visible = false;
            }
            ArrangeItems();
        }

        internal void OnItemSelectionChanged(BaseLayoutItem item)
        {
            ItemSelectionChanged?.Invoke(item, EventArgs.Empty);
            Invalidate();
        }

        internal void AttachControl(LayoutControlItem item)
        {
            var control = item.Control;
            if (control == null)
                return;
            if (control.Parent != this)
                Controls.Add(control);
            control.MouseDown -= ForwardMouseDown;
            control.MouseDown += ForwardMouseDown;
            ArrangeItems();
        }

        /// <summary>A click on an item's control reaches the layout control as its own click.</summary>
        private void ForwardMouseDown(object sender, MouseEventArgs e)
        {
            var control = (Control)sender;
            var p = PointToClient(control.PointToScreen(e.Location));
            OnMouseDown(new MouseEventArgs(e.Button, e.Clicks, p.X, p.Y, e.Delta));
        }

        /// <summary>Bounds of each shown item: a group's items stand relative to its content's corner (inside its border,
        /// caption and padding), a tabbed group shows its selected page's; rows whose items are all hidden are closed up.</summary>
        private Dictionary<BaseLayoutItem, Rectangle> ShownBounds(bool fitWidth = true)
        {
            var result = new Dictionary<BaseLayoutItem, Rectangle>();
            if (root == null)
                return result;
            PlaceItems(root.Items, Point.Empty, result);
            Action<BaseLayoutItem, int> resize = (item, height) => // the items below it move with it, those beside it ending there or reaching past it take the change alike
            {
                var r = result[item];
                foreach (var other in result.Keys.Where(i => i != item && result[i].Bottom >= r.Bottom).ToList())
                {
                    var o = result[other];
                    result[other] = o.Top >= r.Bottom ? new Rectangle(o.X, o.Y + height - r.Height, o.Width, o.Height) : new Rectangle(o.X, o.Y, o.Width, o.Height + height - r.Height);
                }
                result[item] = new Rectangle(r.X, r.Y, r.Width, height);
            };
            // An item held at one height (its least and greatest alike) takes it.
            foreach (var item in result.Keys.ToList())
                if (item.SizeConstraintsType == SizeConstraintsType.Custom && item.MinSize.Height > 0 && item.MinSize.Height == item.MaxSize.Height)
                    resize(item, item.MinSize.Height);
            // An item can grow in height unless held at a greatest height or holding a one-line editor, a button or a label (as DevExpress
            // keeps them); a group's caption and border and a splitter between rows keep their height.
            Func<BaseLayoutItem, bool?> grows = i => i.SizeConstraintsType == SizeConstraintsType.Custom && i.MaxSize.Height > 0 || i is LayoutGroup || i is TabbedControlGroup
                || (i is SplitterItem || i is SimpleSeparator) && i.Width > i.Height ? false : i is EmptySpaceItem ? true : i is LayoutControlItem ci ? ci.Control != null
                && !(ci.Control is SimpleButton || ci.Control is LabelControl || ci.Control is ComboBoxEdit || ci.Control is BaseEdit && !(ci.Control is MemoEdit || ci.Control is PictureEdit)) : null;
            // An item holding an editor that keeps its height is at least as high as the editor's best height (DevExpress's least size of its control) with its caption.
            foreach (var item in result.Keys.OfType<LayoutControlItem>().Where(i => i.Control is BaseEdit && grows(i) == false).ToList())
            {
                int least = ((BaseEdit)item.Control).CalcBestSize().Height + item.Padding.Top + item.Padding.Bottom + (item.TextVisible && item.TextLocation == Locations.Top ? item.TextSize.Height + 3 : 0);
                if (result[item].Height < least)
                    resize(item, least);
            }
            // A layout taller than the control takes the height its items can give up, each in proportion (an item of the root
            // down to its least height, or to its control's MinimumSize, as DevExpress shrinks them); what is still taller scrolls.
            Func<BaseLayoutItem, int> spare = i => i.Parent != root ? 0 : result[i].Height - ((i as LayoutControlItem)?.Control?.MinimumSize.Height > 0 ? ((LayoutControlItem)i).Control.MinimumSize.Height + i.Padding.Top + i.Padding.Bottom
                : i.SizeConstraintsType == SizeConstraintsType.Custom && i.MinSize.Height > 0 && i.MinSize.Height != i.MaxSize.Height ? i.MinSize.Height : result[i].Height);
            int excess = result.Count == 0 ? 0 : result.Values.Max(b => b.Bottom) - ClientSize.Height, spared = result.Keys.Sum(i => Math.Max(0, spare(i)));
            if (fitWidth && excess > 0 && spared > 0)
                foreach (var item in result.Keys.Where(i => spare(i) > 0).OrderBy(i => result[i].Top).ToList())
                    resize(item, result[item].Height - Math.Min(spare(item), (excess * spare(item) + spared - 1) / spared));
            // A layout shorter than the control is fitted to its height as to its width: the rows in which an item can grow and none keeps
            // its height (nor a group's caption or border, where nothing in the group lies) take the rest, each in proportion.
            int more = result.Count == 0 ? 0 : ClientSize.Height - (HorizontalScroll.Visible ? SystemInformation.HorizontalScrollBarHeight : 0) - result.Values.Max(b => b.Bottom);
            if (fitWidth && more > 0)
            {
                var edges = result.Values.SelectMany(b => new[] { b.Top, b.Bottom }).Distinct().OrderBy(y => y).ToList();
                var rows = edges.Skip(1).Select((y, n) => new { Top = edges[n], Bottom = y, Over = result.Where(p => p.Value.Top <= edges[n] && p.Value.Bottom >= y).ToList() })
                    .Where(r => r.Over.Any(p => grows(p.Key) == true) && !r.Over.Any(p => grows(p.Key) == false && !r.Over.Any(o => o.Key != p.Key && p.Value.Contains(o.Value)))).ToList();
                int growing = rows.Sum(r => r.Bottom - r.Top);
                Func<int, int> grown = y => y + more * rows.Where(r => r.Bottom <= y).Sum(r => r.Bottom - r.Top) / growing;
                if (growing > 0)
                    foreach (var item in result.Keys.ToList())
                        result[item] = Rectangle.FromLTRB(result[item].Left, grown(result[item].Top), result[item].Right, grown(result[item].Bottom));
            }
            // A layout wider or narrower than the control is fitted to its width, each item in proportion; what is taller scrolls.
            int right = result.Count == 0 ? 0 : result.Values.Max(b => b.Right), width = ClientSize.Width;
            if (VerticalScroll.Visible)
                width -= SystemInformation.VerticalScrollBarWidth; // room for the scroll bar
            if (fitWidth && width > 0 && right > 0 && right != width)
                foreach (var item in result.Keys.ToList())
                {
                    var r = result[item];
                    int left = r.Left * width / right;
                    result[item] = new Rectangle(left, r.Top, r.Right * width / right - left, r.Height);
                }
            return result;
        }

        /// <summary>The shown items' bounds in client coordinates (moved as the layout is scrolled).</summary>
        private Dictionary<BaseLayoutItem, Rectangle> ShownInClient() =>
            ShownBounds().ToDictionary(pair => pair.Key, pair => new Rectangle(pair.Value.Location + (Size)AutoScrollPosition, pair.Value.Size));

        /// <summary>Places a group's shown items at origin + their locations, closing up rows whose items are all hidden (and no shown item spans) and
        /// the room a group above gave up; returns how much shorter the items' extent got.</summary>
        private static int PlaceItems(IEnumerable<BaseLayoutItem> group, Point origin, Dictionary<BaseLayoutItem, Rectangle> result)
        {
            var items = group.OrderBy(i => i.Location.Y).ToList();
            if (items.Count == 0)
                return 0;
            var closed = items.GroupBy(i => i.Location.Y).Where(g => g.All(i => !i.Visible) && !items.Any(i => i.Visible && i.Location.Y < g.Key && g.Key < i.Location.Y + i.Height)).Select(g => new { Top = g.Key, Height = g.Max(i => i.Height) }).ToList();
            var shrunk = new Dictionary<BaseLayoutItem, int>();
            int bottom = 0;
            foreach (var item in items.Where(i => i.Visible))
            {
                int shift = closed.Where(r => r.Top < item.Location.Y).Sum(r => r.Height) + shrunk.Where(p => p.Key.Location.Y + p.Key.Height <= item.Location.Y).Sum(p => p.Value);
                var r = new Rectangle(origin.X + item.Location.X, origin.Y + item.Location.Y - shift, item.Width, item.Height);
                // the room of hidden items beside it (up to the next shown item; leftwards those that no shown item before them takes) is the item's, as in DevExpress
                Func<BaseLayoutItem, BaseLayoutItem, bool> beside = (a, i) => i != a && i.Location.Y < a.Location.Y + a.Height && a.Location.Y < i.Location.Y + i.Height;
                Func<BaseLayoutItem, int> end = a => items.Where(i => beside(a, i) && i.Visible && i.Location.X >= a.Location.X + a.Width).Select(i => i.Location.X).DefaultIfEmpty(int.MaxValue).Min();
                int stop = end(item);
                var right = items.Where(i => beside(item, i) && !i.Visible && i.Location.X >= item.Location.X + item.Width && i.Location.X < stop).ToList();
                if (right.Count > 0)
                    r.Width = Math.Min(stop, right.Max(i => i.Location.X + i.Width)) - item.Location.X;
                int after = items.Where(s => beside(item, s) && s.Visible && s.Location.X + s.Width <= item.Location.X).Select(s => s.Location.X + s.Width).DefaultIfEmpty(0).Max();
                var left = items.Where(i => beside(item, i) && !i.Visible && i.Location.X >= after && i.Location.X + i.Width <= item.Location.X
                    && !items.Any(s => s.Visible && beside(s, i) && s.Location.X + s.Width <= i.Location.X && i.Location.X < end(s))).ToList();
                if (left.Count > 0)
                {
                    int start = left.Min(i => i.Location.X);
                    r.X -= item.Location.X - start;
                    r.Width += item.Location.X - start;
                }
                // so is the room of hidden items below it up to the next shown item (those of rows closed up aside)
                var below = items.Where(i => i.Location.X < item.Location.X + item.Width && item.Location.X < i.Location.X + i.Width && i.Location.Y >= item.Location.Y + item.Height).ToList();
                int last = below.Where(i => i.Visible).Select(i => i.Location.Y).DefaultIfEmpty(int.MaxValue).Min();
                var under = below.Where(i => !i.Visible && i.Location.Y < last && !closed.Any(c => c.Top == i.Location.Y)).ToList();
                if (under.Count > 0)
                    r.Height = Math.Min(last, under.Max(i => i.Location.Y + i.Height)) - item.Location.Y;
                var inner = item as LayoutControlGroup;
                if (inner != null && inner.Expanded)
                    r.Height -= shrunk[item] = PlaceItems(inner.Items, r.Location + (Size)inner.ContentOrigin, result);
                var page = (item as TabbedControlGroup)?.SelectedTabPage;
                if (page != null)
                    PlaceItems(page.Items, r.Location + (Size)((TabbedControlGroup)item).ContentOrigin + (Size)page.Location, result);
                result[item] = r;
                bottom = Math.Max(bottom, r.Bottom - origin.Y);
            }
            return Math.Max(0, items.Max(i => i.Location.Y + i.Height) - bottom);
        }

        protected override void OnClientSizeChanged(EventArgs e)
        {
            base.OnClientSizeChanged(e);
            ArrangeItems();
        }

        /// <summary>A scroll bar shown or hidden (Windows Forms shows one when a control, as placed, reaches past the client area: a
        /// control beside the items, as an error icon, or one below) changes the room the items fill: they are arranged again, and the
        /// bars worked out once more for the controls as now placed (a horizontal bar shown for items not yet narrowed beside the vertical one goes).</summary>
        protected override void OnLayout(LayoutEventArgs levent)
        {
            bool horizontal = HorizontalScroll.Visible, vertical = VerticalScroll.Visible;
            base.OnLayout(levent);
            if (HorizontalScroll.Visible != horizontal || VerticalScroll.Visible != vertical)
            {
                ArrangeItems();
                base.OnLayout(levent);
            }
        }

        /// <summary>Mono works out the scroll bars only once the handle is made: the items arranged before it (a sheet made and sized
        /// before its window shows) are laid out again then, so a layout taller than the control shows its bar.</summary>
        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            PerformLayout();
        }

        /// <summary>Scaled with its form to the font (AutoScaleMode): the items are scaled alike (each edge, so neighbours stay
        /// touching), the controls scaled for their own contents, then laid out anew in the scaled items.</summary>
        protected override bool ScaleChildren => false;

        protected override void ScaleControl(SizeF factor, BoundsSpecified specified)
        {
            base.ScaleControl(factor, specified);
            if (root == null)
                return;
            Func<int, float, int> scale = (v, f) => (int)Math.Round(v * f);
            Func<Size, Size> size = s => new Size(scale(s.Width, factor.Width), scale(s.Height, factor.Height));
            BeginUpdate();
            foreach (var item in Descendants(new[] { root }.Concat(HiddenItems)))
            {
                var b = item.Bounds;
                item.Location = new Point(scale(b.X, factor.Width), scale(b.Y, factor.Height));
                item.Size = new Size(scale(b.Right, factor.Width) - item.X, scale(b.Bottom, factor.Height) - item.Y);
                item.TextSize = size(item.TextSize);
                item.MinSize = size(item.MinSize);
                item.MaxSize = size(item.MaxSize);
            }
            foreach (var control in Controls.Cast<Control>().ToList())
                control.Scale(factor);
            EndUpdate();
        }

        /// <summary>A group of the layout is about to be folded or unfolded (its Expanded still tells the old state).</summary>
        public event LayoutGroupEventHandler GroupExpandChanging;

        /// <summary>A group of the layout was folded or unfolded.</summary>
        public event LayoutGroupEventHandler GroupExpandChanged;

        internal void OnGroupExpandChanging(LayoutGroup group)
        {
            GroupExpandChanging?.Invoke(this, new LayoutGroupEventArgs(group));
        }

        internal void OnGroupExpandChanged(LayoutGroup group)
        {
            ArrangeItems();
            GroupExpandChanged?.Invoke(this, new LayoutGroupEventArgs(group));
        }

        internal void ArrangeItems()
        {
            if (updateCount > 0 || root == null)
                return;
            var shown = ShownBounds();
            foreach (var item in AllItems().OfType<LayoutControlItem>())
            {
                var control = item.Control;
                if (control == null)
                    continue;
                if (!shown.TryGetValue(item, out var bounds))
                {
                    control.Visible = false;
                    continue;
                }
                int textWidth = item.TextVisible && !(item is SimpleLabelItem) ? CaptionWidth(item) + 5 : 0;
                int textHeight = item.TextLocation == Locations.Top && textWidth > 0 ? item.TextSize.Height + 3 : 0; // a caption above
                textWidth = textHeight > 0 ? 0 : textWidth;
                var p = item.Padding;
                bounds.Offset(AutoScrollPosition);
                control.Bounds = new Rectangle(bounds.X + p.Left + textWidth, bounds.Y + p.Top + textHeight,
                    Math.Max(1, bounds.Width - p.Left - p.Right - textWidth), Math.Max(1, bounds.Height - p.Top - p.Bottom - textHeight));
                control.Visible = !(item is SimpleLabelItem);
            }
            Invalidate();
            Changed?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>Width of an item's caption: its TextSize, or its text's width in the caption's font where that is more;
        /// the items of a group whose captions were aligned (one TextSize) take the widest.</summary>
        private int CaptionWidth(BaseLayoutItem item)
        {
            Func<BaseLayoutItem, int> own = i => Math.Max(i.TextSize.Width, TextRenderer.MeasureText(i.Text ?? string.Empty, i.AppearanceItemCaption.Font ?? Font).Width);
            return item.Parent == null ? own(item) : item.Parent.Items.OfType<LayoutControlItem>().Where(i => i.TextVisible && i.TextSize.Width == item.TextSize.Width).Select(own).DefaultIfEmpty(own(item)).Max();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            foreach (var pair in ShownInClient())
            {
                var item = pair.Key;
                var bounds = pair.Value;
                var font = item.AppearanceItemCaption.Font ?? Font;
                var color = item.AppearanceItemCaption.ForeColor.IsEmpty ? ForeColor : item.AppearanceItemCaption.ForeColor;
                if (item is SimpleLabelItem)
                {
                    var flags = item.AppearanceItemCaption.TextOptions.HAlignment == HorzAlignment.Center ? TextFormatFlags.HorizontalCenter : TextFormatFlags.Left;
                    TextRenderer.DrawText(e.Graphics, item.Text, font, bounds, color, flags | TextFormatFlags.VerticalCenter | TextFormatFlags.WordBreak);
                }
                else if (item is LayoutGroup group && group.ExpandButtonVisible)
                {
                    var header = new Rectangle(bounds.X, bounds.Y, bounds.Width, GroupHeaderHeight);
                    TextRenderer.DrawText(e.Graphics, (group.Expanded ? "\u25BE " : "\u25B8 ") + item.Text, font, header, color, TextFormatFlags.Left | TextFormatFlags.VerticalCenter);
                    e.Graphics.DrawLine(SystemPens.ControlDark, header.Left, header.Bottom - 1, header.Right, header.Bottom - 1);
                }
                else if (item is TabbedControlGroup tabs)
                {
                    var headers = TabHeaders(tabs, bounds);
                    e.Graphics.DrawRectangle(SystemPens.ControlDark, bounds.X, headers[0].Bottom, bounds.Width - 1, bounds.Bottom - headers[0].Bottom - 1);
                    for (int i = 0; i < headers.Length; i++)
                    {
                        e.Graphics.FillRectangle(i == tabs.SelectedTabPageIndex ? SystemBrushes.Window : SystemBrushes.Control, headers[i]);
                        e.Graphics.DrawRectangle(SystemPens.ControlDark, headers[i]);
                        TextRenderer.DrawText(e.Graphics, tabs.TabPages[i].Text, font, headers[i], color, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
                    }
                }
                else if (item is LayoutControlGroup frame && frame.GroupBordersVisible && frame.TextVisible)
                {
                    e.Graphics.DrawRectangle(SystemPens.ControlDark, bounds.X + 1, bounds.Y + 9, bounds.Width - 3, bounds.Height - 11);
                    var size = TextRenderer.MeasureText(item.Text ?? string.Empty, font);
                    e.Graphics.FillRectangle(SystemBrushes.Control, bounds.X + 6, bounds.Y, size.Width, 18);
                    TextRenderer.DrawText(e.Graphics, item.Text, font, new Point(bounds.X + 6, bounds.Y + 2), color);
                }
                else if (item is LayoutControlItem && item.TextVisible && !string.IsNullOrEmpty(item.Text))
                {
                    var textBounds = ((LayoutControlItem)item).TextLocation == Locations.Top ? new Rectangle(bounds.X + item.Padding.Left, bounds.Y + item.Padding.Top, bounds.Width, item.TextSize.Height)
                        : new Rectangle(bounds.X + item.Padding.Left, bounds.Y, CaptionWidth(item), bounds.Height);
                    TextRenderer.DrawText(e.Graphics, item.Text, font, textBounds, color, TextFormatFlags.Left | TextFormatFlags.VerticalCenter);
                }
                if (item.Selected)
                {
                    using (var pen = new Pen(Color.DodgerBlue, 2))
                        e.Graphics.DrawRectangle(pen, bounds.X + 1, bounds.Y + 1, bounds.Width - 2, bounds.Height - 2);
                }
            }
        }

        public void SaveLayoutToStream(Stream stream)
        {
            var layout = new XElement("Layout");
            foreach (var item in AllItems())
                layout.Add(SaveItem(item, false));
            foreach (var item in HiddenItems)
                layout.Add(SaveItem(item, true));
            new XDocument(layout).Save(stream);
        }

        private static XElement SaveItem(BaseLayoutItem item, bool hidden)
        {
            var c = CultureInfo.InvariantCulture;
            var caption = item.AppearanceItemCaption;
            var e = new XElement("Item",
                new XAttribute("Type", item.GetType().Name),
                new XAttribute("Name", item.Name ?? string.Empty),
                new XAttribute("Text", item.Text ?? string.Empty),
                new XAttribute("Bounds", string.Join(",", item.Location.X, item.Location.Y, item.Width, item.Height)),
                new XAttribute("MinSize", string.Join(",", item.MinSize.Width, item.MinSize.Height)),
                new XAttribute("MaxSize", string.Join(",", item.MaxSize.Width, item.MaxSize.Height)),
                new XAttribute("SizeConstraints", item.SizeConstraintsType),
                new XAttribute("Visibility", item.Visibility),
                new XAttribute("TextVisible", item.TextVisible),
                new XAttribute("Hidden", hidden),
                new XAttribute("HAlignment", caption.TextOptions.HAlignment));
            if (item is LayoutControlItem controlItem && controlItem.Control != null)
                e.Add(new XAttribute("Control", controlItem.Control.Name ?? string.Empty));
            if (caption.Font != null)
            {
                e.Add(new XAttribute("FontName", caption.Font.FontFamily.Name));
                e.Add(new XAttribute("FontSize", caption.Font.Size.ToString(c)));
                e.Add(new XAttribute("FontStyle", caption.Font.Style));
            }
            if (!caption.ForeColor.IsEmpty)
                e.Add(new XAttribute("ForeColor", caption.ForeColor.ToArgb().ToString(c)));
            return e;
        }

        public void RestoreLayoutFromStream(Stream stream)
        {
            var layout = XDocument.Load(stream).Root;
            if (layout == null)
                return;
            BeginUpdate();
            try
            {
                foreach (var e in layout.Elements("Item"))
                    RestoreItem(e);
            }
            finally
            {
                EndUpdate();
            }
        }

        private void RestoreItem(XElement e)
        {
            var c = CultureInfo.InvariantCulture;
            string type = (string)e.Attribute("Type");
            string name = (string)e.Attribute("Name");
            string controlName = (string)e.Attribute("Control");
            var all = AllItems().Concat(HiddenItems).ToList();
            BaseLayoutItem item = controlName != null
                ? all.OfType<LayoutControlItem>().FirstOrDefault(i => i.Control != null && i.Control.Name == controlName)
                : all.FirstOrDefault(i => i.Name == name && i.GetType().Name == type);
            if (item == null)
            {
                if (type == nameof(SimpleLabelItem))
                    item = new SimpleLabelItem();
                else if (type == nameof(EmptySpaceItem))
                    item = new EmptySpaceItem();
                else
                    return;
                Root.Items.Add(item);
            }
            item.Name = name;
            item.Text = (string)e.Attribute("Text");
            int[] b = ((string)e.Attribute("Bounds")).Split(',').Select(s => int.Parse(s, c)).ToArray();
            int[] min = ((string)e.Attribute("MinSize")).Split(',').Select(s => int.Parse(s, c)).ToArray();
            int[] max = ((string)e.Attribute("MaxSize")).Split(',').Select(s => int.Parse(s, c)).ToArray();
            item.Location = new Point(b[0], b[1]);
            item.Size = new Size(b[2], b[3]);
            item.MinSize = new Size(min[0], min[1]);
            item.MaxSize = new Size(max[0], max[1]);
            item.SizeConstraintsType = (SizeConstraintsType)Enum.Parse(typeof(SizeConstraintsType), (string)e.Attribute("SizeConstraints"));
            item.Visibility = (LayoutVisibility)Enum.Parse(typeof(LayoutVisibility), (string)e.Attribute("Visibility"));
            item.TextVisible = (bool)e.Attribute("TextVisible");
            if (OptionsSerialization.RestoreAppearanceItemCaption)
            {
                var caption = item.AppearanceItemCaption;
                caption.TextOptions.HAlignment = (HorzAlignment)Enum.Parse(typeof(HorzAlignment), (string)e.Attribute("HAlignment"));
                if (e.Attribute("FontName") != null)
                    caption.Font = new Font((string)e.Attribute("FontName"), float.Parse((string)e.Attribute("FontSize"), c), (FontStyle)Enum.Parse(typeof(FontStyle), (string)e.Attribute("FontStyle")));
                if (e.Attribute("ForeColor") != null)
                    caption.ForeColor = Color.FromArgb(int.Parse((string)e.Attribute("ForeColor"), c));
            }
            if ((bool)e.Attribute("Hidden") && Root.Items.Contains(item))
            {
                Root.Items.Remove(item);
                HiddenItems.Add(item);
            }
        }
    }
}
