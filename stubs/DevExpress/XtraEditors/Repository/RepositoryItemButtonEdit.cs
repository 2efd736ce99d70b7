// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemButtonEdit : RepositoryItemTextEdit
    {
        /// <summary>False: the editor takes no focus.</summary>
        public bool AllowFocused { get; set; } = true;
        public BorderStyles BorderStyle { get; set; }
        /// <summary>Border style of the editor's buttons.</summary>
        public BorderStyles ButtonsStyle { get; set; }
        public RepositoryItemButtonEdit()
        {
            Buttons.Changed += delegate { OnPropertiesChanged(); };
        }

        public EditorButtonCollection Buttons { get; } = new EditorButtonCollection();

        public event ButtonPressedEventHandler ButtonClick;
        public event ButtonPressedEventHandler ButtonPressed;

        /// <summary>Raises ButtonPressed, then ButtonClick, with the editor as sender.</summary>
        public void RaiseButtonClick(object editor, EditorButton button)
        {
            ButtonPressed?.Invoke(editor, new ButtonPressedEventArgs(button));
            ButtonClick?.Invoke(editor, new ButtonPressedEventArgs(button));
        }
        public virtual TextEditStyles TextEditStyle { get; set; }
    }
}
