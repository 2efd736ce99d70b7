// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
using System.Collections.ObjectModel;
using System.Linq;

namespace DevExpress.Utils
{
    /// <summary>A rich tooltip: its items (texts) shown one under the other.</summary>
    public class SuperToolTip
    {
        public Collection<object> Items { get; } = new Collection<object>();

        /// <summary>Fills the tooltip from its parts: title, contents, then the footer (after a separator if asked).</summary>
        public void Setup(SuperToolTipSetupArgs args)
        {
            Items.Clear();
            if (!string.IsNullOrEmpty(args.Title.Text) || args.Title.Image != null)
                Items.Add(args.Title);
            if (!string.IsNullOrEmpty(args.Contents.Text) || args.Contents.Image != null)
                Items.Add(args.Contents);
            if (!string.IsNullOrEmpty(args.Footer.Text) || args.Footer.Image != null)
            {
                if (args.ShowFooterSeparator)
                    Items.Add(new ToolTipSeparatorItem());
                Items.Add(args.Footer);
            }
        }

        public override string ToString()
        {
            return string.Join(System.Environment.NewLine, Items.Select(i => i?.ToString()));
        }
    }
}
