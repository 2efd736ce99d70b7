// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
using DevExpress.Utils.Commands;

namespace DevExpress.XtraRichEdit.Commands
{
    /// <summary>Moves the editor's caret to the end of its line; from a line's end, to the end of the next line.</summary>
    public class EndOfLineCommand : Command
    {
        private readonly RichEditControl control;

        public EndOfLineCommand(RichEditControl control)
        {
            this.control = control;
        }

        public override void Execute()
        {
            string text = control.Text;
            int at = control.SelectionStart;
            if (at < text.Length && text[at] == '\n')
                at++;
            int end = text.IndexOf('\n', System.Math.Min(at, text.Length));
            control.Select(end < 0 ? text.Length : end, 0);
        }
    }
}
