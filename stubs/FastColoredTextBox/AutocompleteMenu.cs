// Stand-in for FastColoredTextBox's autocomplete menu: a drop-down list of the items that match
// the word before the caret; choosing one replaces that word.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace FastColoredTextBoxNS
{
    public enum CompareResult
    {
        Hidden,
        Visible,
        VisibleAndSelected
    }

    public class AutocompleteItem
    {
        public AutocompleteItem()
        {
        }

        public AutocompleteItem(string text)
        {
            Text = text;
        }

        public string Text { get; set; }

        public string ToolTipTitle { get; set; }

        public string ToolTipText { get; set; }

        public virtual CompareResult Compare(string fragmentText)
        {
            if (Text.StartsWith(fragmentText, StringComparison.InvariantCultureIgnoreCase) && Text != fragmentText)
                return CompareResult.VisibleAndSelected;
            return CompareResult.Hidden;
        }

        public virtual string GetTextForReplace()
        {
            return Text;
        }

        public override string ToString()
        {
            return Text;
        }
    }

    public class SnippetAutocompleteItem : AutocompleteItem
    {
        public SnippetAutocompleteItem(string snippet)
        {
            Text = snippet.Replace("\r", "");
        }

        public override CompareResult Compare(string fragmentText)
        {
            if (Text.StartsWith(fragmentText, StringComparison.InvariantCultureIgnoreCase) && Text != fragmentText)
                return CompareResult.Visible;
            return CompareResult.Hidden;
        }

        public override string GetTextForReplace()
        {
            // the snippet's caret marker is dropped
            return Text.Replace("^", "");
        }
    }

    public class AutocompleteListView : ListBox
    {
        private IEnumerable<AutocompleteItem> source = Enumerable.Empty<AutocompleteItem>();

        public IEnumerable<AutocompleteItem> Source => source;

        public void SetAutocompleteItems(IEnumerable<AutocompleteItem> items)
        {
            source = items.ToList();
        }
    }

    public class AutocompleteMenu : ToolStripDropDown
    {
        private readonly FastColoredTextBox tb;
        private readonly AutocompleteListView listView = new AutocompleteListView();

        public AutocompleteMenu(FastColoredTextBox tb, int minFragmentLength, int appearInterval)
        {
            this.tb = tb;
            MinFragmentLength = minFragmentLength;
            AppearInterval = appearInterval;
            AutoClose = true;
            listView.Size = new Size(200, 150);
            listView.DoubleClick += (s, e) => Apply();
            listView.KeyDown += (s, e) =>
            {
                if (e.KeyCode == Keys.Enter || (AllowTabKey && e.KeyCode == Keys.Tab)) { Apply(); e.Handled = true; }
                else if (e.KeyCode == Keys.Escape) Close();
            };
            base.Items.Add(new ToolStripControlHost(listView) { AutoSize = false, Size = listView.Size });
        }

        public new AutocompleteListView Items => listView;

        public int MinFragmentLength { get; set; }

        public int AppearInterval { get; set; }

        public string SearchPattern { get; set; } = "[\\w\\.]";

        public bool AllowTabKey { get; set; }

        public Color SelectedColor { get; set; }

        private Range Fragment()
        {
            var caret = tb.IndexToPlace(tb.SelectionStart);
            var left = new Range(tb, caret, caret).GetFragment(SearchPattern);
            return new Range(tb, left.Start, caret);
        }

        public void Show(bool forced)
        {
            string fragment = Fragment().Text;
            if (!forced && fragment.Length < MinFragmentLength)
                return;
            var visible = listView.Source.Where(i => i.Compare(fragment) != CompareResult.Hidden).ToArray();
            listView.BeginUpdate();
            listView.Items.Clear();
            listView.Items.AddRange(visible);
            listView.EndUpdate();
            if (visible.Length == 0)
                return;
            listView.SelectedIndex = 0;
            base.Show(tb, tb.GetPositionFromCharIndex(tb.SelectionStart) + new Size(0, tb.CharHeight));
            listView.Focus();
        }

        private void Apply()
        {
            if (!(listView.SelectedItem is AutocompleteItem item))
                return;
            var fragment = Fragment();
            int start = tb.PlaceToIndex(fragment.Start);
            tb.Select(start, tb.PlaceToIndex(fragment.End) - start);
            tb.SelectedText = item.GetTextForReplace();
            Close();
        }
    }
}
