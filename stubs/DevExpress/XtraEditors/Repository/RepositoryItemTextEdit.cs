// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
using DevExpress.XtraEditors.Mask;

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemTextEdit : RepositoryItem
    {
        /// <summary>Grey hint shown in the empty editor (kept as a setting; the stand-in shows no hint).</summary>
        public string NullValuePrompt { get; set; }
        public DevExpress.Utils.FormatInfo EditFormat { get; } = new DevExpress.Utils.FormatInfo();
        public bool NullValuePromptShowForEmptyValue { get; set; }
        public bool ShowNullValuePromptWhenFocused { get; set; }

        /// <summary>Hides the typed text behind the system's password character.</summary>
        public bool UseSystemPasswordChar { get; set; }

        public MaskProperties Mask { get; } = new MaskProperties();

        /// <summary>Image shown at the left of the text (kept as a setting).</summary>
        public System.Drawing.Image ContextImage { get; set; }

        public ContextImageOptions ContextImageOptions => contextImageOptions ?? (contextImageOptions = new ContextImageOptions(this));
        private ContextImageOptions contextImageOptions;

        /// <summary>The editor's border (kept as a setting).</summary>
        public DevExpress.XtraEditors.Controls.BorderStyles BorderStyle { get; set; }

        public DevExpress.Utils.DefaultBoolean AllowNullInput { get; set; } = DevExpress.Utils.DefaultBoolean.Default;

        /// <summary>Text shown while the value is empty.</summary>
        public string NullText { get; set; }

        /// <summary>Most characters the editor takes; 0 means no limit of its own.</summary>
        public int MaxLength { get; set; }

        /// <summary>Character shown in place of each typed one (passwords); '\0' shows the text.</summary>
        public char PasswordChar { get; set; }

        /// <summary>Same as Mask.EditMask: a composite format ("{0:0.##}") or a standard .NET format ("n0", "P") for the shown value.</summary>
        public string EditMask
        {
            get { return Mask.EditMask; }
            set { Mask.EditMask = value; }
        }
    }
}
