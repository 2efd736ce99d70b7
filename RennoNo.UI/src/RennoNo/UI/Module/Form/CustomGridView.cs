/*
 * Grid view reporting whether its find panel editor has focus and what text it holds, giving false
 * or empty when no panel exists.
 */
using System.Windows.Forms;

using DevExpress.XtraGrid.Controls;
using DevExpress.XtraGrid.Views.Grid;

namespace RennoNo.UI.Module.Form
{
    public class CustomGridView : GridView
    {
        public bool IsFindPanelFocused => this.FindPanel?.FindEdit?.EditorContainsFocus ?? false;

        public string FindPanelText => this.FindPanel?.FindEdit?.Text ?? string.Empty;
    }
}
