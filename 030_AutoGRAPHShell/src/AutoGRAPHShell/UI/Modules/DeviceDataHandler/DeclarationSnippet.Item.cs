using System.Drawing;

namespace AutoGRAPHShell.UI.Modules.DeviceDataHandler
{
    public sealed partial class DeclarationSnippet
    {
        /// <summary>An item whose text is set afterwards (the name of a member offered in expressions).</summary>
        public DeclarationSnippet()
            : base(string.Empty)
        {
        }

        /// <summary>The member's caption, shown as the heading of the item's tooltip.</summary>
        public string Header
        {
            get { return ToolTipTitle; }
            set { ToolTipTitle = value; }
        }

        /// <summary>The colour the item's text is drawn with.</summary>
        public Color forecolor { get; set; }
    }
}
