// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
using DevExpress.XtraEditors.Mask;

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemTextEdit : RepositoryItem
    {
        public MaskProperties Mask { get; } = new MaskProperties();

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
