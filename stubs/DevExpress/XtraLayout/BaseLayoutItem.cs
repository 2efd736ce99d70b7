// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
using System.ComponentModel;
using System.Drawing;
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
            set => Size = new Size(value, size.Height);
        }

        public int Height
        {
            get => size.Height;
            set => Size = new Size(size.Width, value);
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
