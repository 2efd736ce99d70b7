// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using DevExpress.Utils;
using DevExpress.XtraLayout.Utils;

namespace DevExpress.XtraLayout
{
    /// <summary>
    /// An item of a layout: a rectangle (Location, Size) inside its layout control, with a caption
    /// and a selection flag. Changing the bounds or visibility re-arranges the owning control;
    /// changing the selection raises the control's ItemSelectionChanged with the item as sender.
    /// </summary>
    public class BaseLayoutItem : Component, ISupportInitialize
    {
        private Point location;
        private Size size = new Size(100, 24);
        private bool selected;
        private LayoutVisibility visibility;
        private string text;

        public string Name { get; set; }
        public string CustomizationFormText { get; set; }
        public bool AllowHotTrack { get; set; } = true;
        public bool ShowInCustomizationForm { get; set; } = true;
        public bool TextVisible { get; set; } = true;
        public Size TextSize { get; set; }
        private Size minSize, maxSize;

        /// <summary>The least and greatest size; setting either arranges the layout again.</summary>
        public Size MinSize
        {
            get => minSize;
            set { minSize = value; Owner?.ArrangeItems(); }
        }

        public Size MaxSize
        {
            get => maxSize;
            set { maxSize = value; Owner?.ArrangeItems(); }
        }
        public SizeConstraintsType SizeConstraintsType { get; set; }
        public Padding Padding { get; set; } = new Padding(2);
        /// <summary>Space kept around the item outside its border.</summary>
        public Padding Spacing { get; set; }
        public AppearanceObject AppearanceItemCaption { get; } = new AppearanceObject();

        internal LayoutControl Owner { get; set; }
        public LayoutControlGroup Parent { get; internal set; }

        public string Text
        {
            get => text;
            set
            {
                text = value;
                Owner?.Invalidate();
            }
        }

        public Point Location
        {
            get => location;
            set
            {
                location = value;
                Owner?.ArrangeItems();
            }
        }

        public Size Size
        {
            get => size;
            set
            {
                size = value;
                Owner?.ArrangeItems();
            }
        }

        public int X
        {
            get => location.X;
            set => Location = new Point(value, location.Y);
        }

        public int Y
        {
            get => location.Y;
            set => Location = new Point(location.X, value);
        }

        /// <summary>Takes the item out of the layout into the layout control's hidden items.</summary>
        public void HideToCustomization()
        {
            var owner = Owner;
            Parent?.Items.Remove(this);
            Selected = false;
            owner?.HiddenItems.Add(this);
        }

        public int Width
        {
            get => size.Width;
            set => MoveEdge(true, value);
        }

        public int Height
        {
            get => size.Height;
            set => MoveEdge(false, value);
        }

        /// <summary>Least width or height DevExpress leaves an item when a neighbour is resized: its control's MinimumSize with
        /// the item's padding, and not under LeastLength.</summary>
        private const int LeastLength = 20;

        private static int Least(BaseLayoutItem item, bool horizontal)
        {
            var least = ((item as LayoutControlItem)?.Control?.MinimumSize ?? Size.Empty) + new Size(item.Padding.Left + item.Padding.Right, item.Padding.Top + item.Padding.Bottom);
            return Math.Max(LeastLength, horizontal ? least.Width : least.Height);
        }

        /// <summary>As DevExpress keeps a group tiled: a shown item made wider (higher) moves its right (bottom) edge, the shown items
        /// of its group ending there alike (hidden ones too), and those starting there give up the room (a splitter moves whole, the edge after it
        /// with it); none gets below its least size. An item with nothing beyond that edge is only resized; one with only hidden items
        /// beyond keeps its size (their room is its), and so does a hidden one with any item of its group beyond (the layout stays tiled).</summary>
        private void MoveEdge(bool horizontal, int length)
        {
            var shown = Visible && Parent != null ? Parent.Items.Where(i => i.Visible).ToList() : new List<BaseLayoutItem>();
            int edge = Lead(this, horizontal) + Length(this, horizontal), delta = length - Length(this, horizontal);
            if (!shown.Any(i => Lead(i, horizontal) == edge))
            {
                if (Parent == null || !Parent.Items.Any(i => i != this && (!Visible || !i.Visible) && Lead(i, horizontal) == edge)) // the room beyond stays its, a hidden one's its neighbours'
                    Size = horizontal ? new Size(length, size.Height) : new Size(size.Width, length);
                return;
            }
            delta = Math.Sign(delta) * Math.Min(Math.Abs(delta), Room(shown, edge, horizontal, delta > 0));
            if (delta == 0)
                return;
            Owner?.BeginUpdate();
            Shift(Parent.Items.ToList(), edge, horizontal, delta); // the hidden items too, to stand where they are shown again
            Owner?.EndUpdate();
        }

        private static int Lead(BaseLayoutItem item, bool horizontal) => horizontal ? item.X : item.Y;

        private static int Length(BaseLayoutItem item, bool horizontal) => horizontal ? item.size.Width : item.size.Height;

        private static bool Thin(BaseLayoutItem item, bool horizontal) => item is SplitterItem && Length(item, horizontal) < Length(item, !horizontal);

        /// <summary>How far the edge can move forward (the items starting there shrinking) or back (those ending there).</summary>
        private static int Room(List<BaseLayoutItem> shown, int edge, bool horizontal, bool forward)
        {
            int room = int.MaxValue;
            foreach (var item in shown)
                if (forward && Lead(item, horizontal) == edge)
                    room = Math.Min(room, Thin(item, horizontal) ? Room(shown, edge + Length(item, horizontal), horizontal, true) : Length(item, horizontal) - Least(item, horizontal));
                else if (!forward && Lead(item, horizontal) + Length(item, horizontal) == edge && !Thin(item, horizontal))
                    room = Math.Min(room, Length(item, horizontal) - Least(item, horizontal));
            return Math.Max(0, room == int.MaxValue ? 0 : room);
        }

        /// <summary>Moves the edge by delta for the items (shown and hidden) not yet moved, and the edge after each splitter standing on it.</summary>
        private static void Shift(List<BaseLayoutItem> items, int edge, bool horizontal, int delta)
        {
            var moved = new List<int>();
            foreach (var item in items.ToList())
            {
                int lead = Lead(item, horizontal), length = Length(item, horizontal);
                if (lead != edge && (lead + length != edge || Thin(item, horizontal)))
                    continue;
                items.Remove(item);
                int newLength = Math.Max(0, length + (lead == edge ? -delta : delta));
                if (Thin(item, horizontal))
                    moved.Add(lead + length);
                else
                    item.size = horizontal ? new Size(newLength, item.size.Height) : new Size(item.size.Width, newLength);
                if (lead == edge)
                    item.location = horizontal ? new Point(lead + delta, item.location.Y) : new Point(item.location.X, lead + delta);
            }
            foreach (int next in moved)
                Shift(items, next, horizontal, delta);
        }

        public Rectangle Bounds => new Rectangle(location, size);

        public LayoutVisibility Visibility
        {
            get => visibility;
            set
            {
                visibility = value;
                Owner?.ArrangeItems();
            }
        }

        /// <summary>True while the item is shown in the layout.</summary>
        public bool Visible => visibility != LayoutVisibility.Never && visibility != LayoutVisibility.OnlyInCustomization;

        public bool Selected
        {
            get => selected;
            set
            {
                if (selected == value)
                    return;
                selected = value;
                Owner?.OnItemSelectionChanged(this);
            }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}
