// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
using System.Drawing;

namespace DevExpress.XtraEditors.Repository
{
    /// <summary>Settings of a drop-down editor whose window shows a PopupContainerControl.</summary>
    public class RepositoryItemPopupContainerEdit : RepositoryItemPopupBase
    {
        private int updateLevel;

        public PopupContainerControl PopupControl { get; set; }

        public virtual bool ShowPopupCloseButton { get; set; } = true;

        public virtual Size PopupFormSize { get; set; }

        /// <summary>The key that closes the drop-down (kept; the stand-in's drop-down closes with its own keys).</summary>
        public DevExpress.Utils.KeyShortcut CloseUpKey { get; set; }

        /// <summary>Whether Enter validates the value (kept as given).</summary>
        public bool ValidateOnEnterKey { get; set; }

        public void BeginUpdate()
        {
            updateLevel++;
        }

        /// <summary>Ends a batch of changes; the last one tells the editor its settings changed.</summary>
        public void EndUpdate()
        {
            if (updateLevel > 0 && --updateLevel == 0)
                OnPropertiesChanged();
        }

        /// <summary>The drop-down's width and least size, whether the user may size it and whether it casts a shadow.</summary>
        public int PopupFormWidth
        {
            get { return PopupFormSize.Width; }
            set { PopupFormSize = new Size(value, PopupFormSize.Height); }
        }

        public Size PopupFormMinSize { get; set; }
        public bool PopupSizeable { get; set; } = true;
        public bool CloseOnLostFocus { get; set; } = true;
        public bool CloseOnOuterMouseClick { get; set; } = true;
        public bool ShowPopupShadow { get; set; } = true;
    }
}
