// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
using System;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    /// <summary>Text editor with buttons on its right; a button click raises ButtonClick (shared with
    /// Properties.ButtonClick). A double click or Ctrl+Enter presses the first button.</summary>
    public class ButtonEdit : TextEdit
    {
        /// <summary>Whether the editor or a control in it has the focus.</summary>
        public bool EditorContainsFocus => ContainsFocus;

        private readonly FlowLayoutPanel buttonsPanel = new FlowLayoutPanel { Dock = DockStyle.Right, AutoSize = true, WrapContents = false, Margin = Padding.Empty };

        public ButtonEdit()
        {
            Controls.Add(buttonsPanel);
        }

        protected override RepositoryItemTextEdit CreateProperties()
        {
            return new RepositoryItemButtonEdit();
        }

        public new RepositoryItemButtonEdit Properties => (RepositoryItemButtonEdit)base.Properties;

        public event ButtonPressedEventHandler ButtonClick
        {
            add { Properties.ButtonClick += value; }
            remove { Properties.ButtonClick -= value; }
        }

        /// <summary>The editor's view: its bounds and where each shown button is.</summary>
        public object GetViewInfo()
        {
            var info = new DevExpress.XtraEditors.ViewInfo.ButtonEditViewInfo(Properties) { Bounds = ClientRectangle, EditValue = EditValue, DisplayText = Text };
            var shown = Properties.Buttons.Cast<EditorButton>().Where(b => b.Visible).ToList();
            for (int i = 0; i < shown.Count && i < buttonsPanel.Controls.Count; i++)
            {
                Rectangle bounds = buttonsPanel.Controls[i].Bounds;
                bounds.Offset(buttonsPanel.Location);
                info.RightButtons.Add(new DevExpress.XtraEditors.ViewInfo.EditorButtonObjectInfo(shown[i], bounds));
            }
            return info;
        }

        public void PerformClick(EditorButton button)
        {
            OnClickButton(button);
        }

        /// <summary>Raised when a button is pressed, before ButtonClick.</summary>
        public event ButtonPressedEventHandler ButtonPressed;

        protected virtual void OnClickButton(EditorButton button)
        {
            ButtonPressed?.Invoke(this, new ButtonPressedEventArgs(button));
            Properties.RaiseButtonClick(this, button);
        }

        protected override void OnDoubleClick(EventArgs e)
        {
            base.OnDoubleClick(e);
            if (Properties.Buttons.Count > 0)
                PerformClick(Properties.Buttons[0]);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.Control && e.KeyCode == Keys.Enter && Properties.Buttons.Count > 0)
                PerformClick(Properties.Buttons[0]);
        }

        protected override void OnPropertiesChanged()
        {
            base.OnPropertiesChanged();
            buttonsPanel.Controls.Clear();
            foreach (var editorButton in Properties.Buttons)
            {
                if (!editorButton.Visible)
                    continue;
                var captured = editorButton;
                var button = new Button
                {
                    Size = new Size(20, 18),
                    Margin = Padding.Empty,
                    Enabled = editorButton.Enabled,
                    Image = editorButton.Image,
                    Text = editorButton.Image == null ? editorButton.ShownText : string.Empty
                };
                button.Click += delegate { OnClickButton(captured); };
                buttonsPanel.Controls.Add(button);
            }
        }
    }
}
