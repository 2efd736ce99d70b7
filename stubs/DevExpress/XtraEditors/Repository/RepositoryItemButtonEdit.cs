// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemButtonEdit : RepositoryItemTextEdit
    {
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
