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

        /// <summary>Takes the item's settings, a copy of each of its buttons (in place of its own) and its button handlers (a clone's buttons are its own).</summary>
        public override void Assign(RepositoryItem item)
        {
            base.Assign(item);
            if (!(item is RepositoryItemButtonEdit source))
                return;
            TextEditStyle = source.TextEditStyle;
            Buttons.Clear();
            foreach (EditorButton button in source.Buttons)
                Buttons.Add(new EditorButton(button.Kind) { Caption = button.Caption, Enabled = button.Enabled, Visible = button.Visible, Image = button.Image, Tag = button.Tag, ToolTip = button.ToolTip });
            ButtonClick += source.ButtonClick;
            ButtonPressed += source.ButtonPressed;
        }

        public event ButtonPressedEventHandler ButtonClick;
        public event System.EventHandler Click;

        /// <summary>Key events of the editor made from this item.</summary>
        public event System.Windows.Forms.KeyPressEventHandler KeyPress;
        public event System.Windows.Forms.KeyEventHandler KeyDown;

        /// <summary>Asks for the text shown for a value; the handler may replace DisplayText.</summary>
        public event CustomDisplayTextEventHandler CustomDisplayText;

        /// <summary>Asks whether the editor handles a key itself.</summary>
        public event QueryProcessKeyEventHandler QueryProcessKey;

        /// <summary>Popup of the editor: asked before it opens/closes (a handler may cancel), told after.</summary>
        public event System.ComponentModel.CancelEventHandler QueryPopUp;
        public event System.ComponentModel.CancelEventHandler QueryCloseUp;
        public event System.EventHandler Popup;
        public event CloseUpEventHandler CloseUp;

        /// <summary>Whether the text may hold simple HTML tags.</summary>
        public DevExpress.Utils.DefaultBoolean AllowHtmlDraw { get; set; } = DevExpress.Utils.DefaultBoolean.Default;

        /// <summary>The text shown for a value, after the CustomDisplayText handlers.</summary>
        public string RaiseCustomDisplayText(object editor, object value, string displayText)
        {
            if (CustomDisplayText == null)
                return displayText;
            var args = new CustomDisplayTextEventArgs(value, displayText);
            CustomDisplayText(editor, args);
            return args.DisplayText;
        }
        public event ButtonPressedEventHandler ButtonPressed;

        /// <summary>Raised before each button is drawn; a handler may change the button.</summary>
        public event CustomDrawButtonEventHandler CustomDrawButton;

        /// <summary>Lets the handlers of CustomDrawButton change the button before it is shown.</summary>
        public void RaiseCustomDrawButton(object editor, EditorButton button)
        {
            CustomDrawButton?.Invoke(editor, new CustomDrawButtonEventArgs(button));
        }

        /// <summary>Raises ButtonPressed, then ButtonClick, with the editor as sender.</summary>
        public void RaiseButtonClick(object editor, EditorButton button)
        {
            ButtonPressed?.Invoke(editor, new ButtonPressedEventArgs(button));
            ButtonClick?.Invoke(editor, new ButtonPressedEventArgs(button));
        }
        public virtual TextEditStyles TextEditStyle { get; set; }
    }
}
