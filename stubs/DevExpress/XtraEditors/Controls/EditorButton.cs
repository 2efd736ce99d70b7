// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
using System.Drawing;
using DevExpress.Utils;

namespace DevExpress.XtraEditors.Controls
{
    /// <summary>A button of a button editor: kind and caption.</summary>
    public class EditorButton
    {
        /// <summary>The keys that press the button.</summary>
        public DevExpress.Utils.KeyShortcut Shortcut { get; set; }

        public EditorButton()
        {
        }

        public EditorButton(ButtonPredefines kind)
        {
            Kind = kind;
        }

        public EditorButton(ButtonPredefines kind, Image image, DevExpress.Utils.SuperToolTip superTip)
        {
            Kind = kind;
            Image = image;
        }

        public EditorButton(ButtonPredefines kind, string caption, int width, bool enabled, bool visible, bool isLeft, ImageLocation imageLocation, Image image, KeyShortcut shortcut, AppearanceObject appearance, string toolTip, object tag, object superTip, bool enableImageTransparency)
        {
            Kind = kind;
            Caption = caption;
            Enabled = enabled;
            Visible = visible;
            Image = image;
            Tag = tag;
        }

        public EditorButton(ButtonPredefines kind, string caption, int width, bool enabled, bool visible, bool isLeft, EditorButtonImageOptions imageOptions, KeyShortcut shortcut, string toolTip)
            : this(kind, caption, width, enabled, visible, isLeft, imageOptions, shortcut, null, null, null, null, toolTip, null, null, default(ToolTipAnchor))
        {
        }

        public EditorButton(ButtonPredefines kind, string caption, int width, bool enabled, bool visible, bool isLeft, EditorButtonImageOptions imageOptions, KeyShortcut shortcut, SerializableAppearanceObject appearance, SerializableAppearanceObject appearanceHovered, SerializableAppearanceObject appearancePressed, SerializableAppearanceObject appearanceDisabled, string toolTip, object tag, object superTip, ToolTipAnchor toolTipAnchor)
        {
            Kind = kind;
            Caption = caption;
            Enabled = enabled;
            Visible = visible;
            Image = imageOptions?.Image;
            ImageOptions = imageOptions ?? ImageOptions;
            ToolTip = toolTip;
            Tag = tag;
        }

        public ButtonPredefines Kind { get; set; }
        public string Caption { get; set; }
        public bool Enabled { get; set; } = true;
        public bool Visible { get; set; } = true;
        public Image Image { get; set; }
        public object Tag { get; set; }
        public string ToolTip { get; set; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public EditorButtonImageOptions ImageOptions { get; private set; } = new EditorButtonImageOptions();

        /// <summary>What the stand-in shows on the button (with no image): its caption, else a sign of its kind.</summary>
        internal string ShownText
        {
            get
            {
                if (!string.IsNullOrEmpty(Caption))
                    return Caption;
                switch (Kind)
                {
                    case ButtonPredefines.Combo: case ButtonPredefines.DropDown: case ButtonPredefines.Down: case ButtonPredefines.SpinDown: return "v";
                    case ButtonPredefines.Up: case ButtonPredefines.SpinUp: return "^";
                    case ButtonPredefines.Left: return "<";
                    case ButtonPredefines.Right: return ">";
                    case ButtonPredefines.Plus: return "+";
                    case ButtonPredefines.Minus: return "-";
                    case ButtonPredefines.Close: case ButtonPredefines.Delete: case ButtonPredefines.Clear: return "x";
                    case ButtonPredefines.OK: return "OK";
                    case ButtonPredefines.Ellipsis: return "...";
                    default: return string.Empty;
                }
            }
        }

        /// <summary>Position in the owning collection; -1 while not in one.</summary>
        public int Index { get; internal set; } = -1;

        public EditorButton(ButtonPredefines kind, string caption, int width, bool enabled, bool visible, bool isLeft, EditorButtonImageOptions imageOptions)
            : this(kind, caption, width, enabled, visible, isLeft, imageOptions, null, null)
        {
        }
    }
}
