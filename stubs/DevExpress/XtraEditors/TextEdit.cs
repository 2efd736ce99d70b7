// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
using System;
using System.Globalization;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    /// <summary>Text editor over a hosted TextBox; its value is its text.</summary>
    public class TextEdit : BaseEdit
    {
        private bool refreshing;
        protected readonly TextBox TextBox = new MaskBox { BorderStyle = BorderStyle.FixedSingle };
        /// <summary>The box the text is typed in.</summary>
        public MaskBox MaskBox => (MaskBox)TextBox;

        public TextEdit()
        {
            Size = new System.Drawing.Size(100, 20);
            TextBox.TextChanged += delegate
            {
                if (!refreshing)
                    SetEditValueCore(ParseText(TextBox.Text));
            };
            Host(TextBox);
        }

        /// <summary>The focus the editor is given (Focus(), Select()) goes on to the box the text is typed in.</summary>
        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            TextBox.Focus();
        }

        /// <summary>Shift+Tab in the box goes on past the editor (its frame would hand the focus back to the box).</summary>
        protected override bool ProcessDialogKey(Keys keyData)
        {
            if (keyData == (Keys.Shift | Keys.Tab) && TextBox.Focused && GetContainerControl() is Control container)
                return container.SelectNextControl(this, false, true, true, true);
            return base.ProcessDialogKey(keyData);
        }

        protected sealed override RepositoryItem CreateRepositoryItem()
        {
            return CreateProperties();
        }

        protected virtual RepositoryItemTextEdit CreateProperties()
        {
            return new RepositoryItemTextEdit();
        }

        public new RepositoryItemTextEdit Properties => (RepositoryItemTextEdit)base.Properties;

        public IStyleController StyleController { get; set; }

        /// <summary>Whether the editor shows its hints.</summary>
        public bool ShowToolTips { get; set; } = true;

        public bool Multiline
        {
            get { return TextBox.Multiline; }
            set { TextBox.Multiline = value; }
        }

        /// <summary>The selected part of the text; setting it replaces that part.</summary>
        public string SelectedText
        {
            get { return TextBox.SelectedText; }
            set { TextBox.SelectedText = value; }
        }

        /// <summary>Position of the caret in the text.</summary>
        /// <summary>Selects length characters of the text from start.</summary>
        public void Select(int start, int length)
        {
            TextBox.Select(start, length);
        }

        public int SelectionStart
        {
            get { return TextBox.SelectionStart; }
            set { TextBox.SelectionStart = value; }
        }

        /// <summary>Scrolls the text so that the caret shows.</summary>
        public void ScrollToCaret()
        {
            TextBox.ScrollToCaret();
        }

        public void SelectAll()
        {
            TextBox.SelectAll();
        }

        /// <summary>Takes what is typed as the value; false when a handler refused it.</summary>
        public bool DoValidate()
        {
            return SetEditValueCore(ParseText(TextBox.Text));
        }

        /// <summary>Value for what the user typed.</summary>
        protected virtual object ParseText(string text)
        {
            return text;
        }

        protected override string GetDisplayText()
        {
            var value = EditValue;
            if (value == null)
                return string.Empty;
            var mask = Properties.EditMask;
            if (!string.IsNullOrEmpty(mask))
            {
                if (mask.Contains("{0"))
                    return string.Format(CultureInfo.CurrentCulture, mask, value);
                // "d" (whole numbers) also applies to decimal values, which .NET formats with "0".
                if (value is decimal && (mask == "d" || mask == "D"))
                    return ((decimal)value).ToString("0", CultureInfo.CurrentCulture);
                var formattable = value as IFormattable;
                if (formattable != null)
                    return formattable.ToString(mask, CultureInfo.CurrentCulture);
            }
            return FormatValue(value);
        }

        protected virtual string FormatValue(object value)
        {
            return Convert.ToString(value, CultureInfo.CurrentCulture);
        }

        protected override void RefreshDisplay()
        {
            refreshing = true;
            try
            {
                var text = GetDisplayText();
                if (TextBox.Text != text && !TextBox.Focused)
                    TextBox.Text = text;
                TextBox.ReadOnly = Properties.ReadOnly;
                TextBox.MaxLength = Properties.MaxLength > 0 ? Properties.MaxLength : 32767;
                TextBox.PasswordChar = Properties.PasswordChar;
                TextBox.UseSystemPasswordChar = Properties.UseSystemPasswordChar;
            }
            finally
            {
                refreshing = false;
            }
        }

        public int SelectionLength
        {
            get { return TextBox.SelectionLength; }
            set { TextBox.SelectionLength = value; }
        }
    }
}
