// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
using System.ComponentModel;
using System.Drawing;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors.Repository
{
    /// <summary>Settings of a gallery drop-down editor: the gallery it drops down and its display text.</summary>
    public class RepositoryItemPopupGalleryEdit : RepositoryItemPopupBase
    {
        public BaseGallery Gallery { get; } = new BaseGallery();

        public Size PopupFormMinSize { get; set; }
        public bool ShowButtons { get; set; } = true;
        public bool ShowPopupCloseButton { get; set; } = true;
        public bool ShowPopupShadow { get; set; } = true;
        public bool ShowSizeGrip { get; set; } = true;

        /// <summary>Raised before the drop-down opens; a handler may cancel it.</summary>
        public event CancelEventHandler QueryPopUp;

        /// <summary>Lets a handler set the text shown for the value.</summary>
        public event CustomDisplayTextEventHandler CustomDisplayText;

        internal bool RaiseQueryPopUp(object editor)
        {
            var args = new CancelEventArgs();
            QueryPopUp?.Invoke(editor, args);
            return !args.Cancel;
        }

        internal string RaiseCustomDisplayText(object editor, object value, string text)
        {
            var args = new CustomDisplayTextEventArgs(value, text);
            CustomDisplayText?.Invoke(editor, args);
            return args.DisplayText;
        }
    }
}
