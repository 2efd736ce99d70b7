// Stand-in for FastColoredTextBox: a span of text between two places on one line.
using System;
using System.Text.RegularExpressions;

namespace FastColoredTextBoxNS
{
    public class Range
    {
        private readonly FastColoredTextBox tb;

        public Range(FastColoredTextBox tb, Place start, Place end)
        {
            this.tb = tb;
            Start = start;
            End = end;
        }

        public Place Start { get; }

        public Place End { get; }

        public string Text
        {
            get
            {
                string[] lines = tb.LinesOfText;
                if (Start.iLine < 0 || Start.iLine >= lines.Length || Start.iLine != End.iLine)
                    return string.Empty;
                string line = lines[Start.iLine];
                int from = Math.Max(0, Math.Min(Start.iChar, line.Length));
                int to = Math.Max(from, Math.Min(End.iChar, line.Length));
                return line.Substring(from, to - from);
            }
        }

        /// <summary>Widens the range to the run of characters around its start that each match the pattern.</summary>
        public Range GetFragment(string allowedSymbolsPattern)
        {
            var regex = new Regex(allowedSymbolsPattern);
            string[] lines = tb.LinesOfText;
            if (Start.iLine < 0 || Start.iLine >= lines.Length)
                return new Range(tb, Start, Start);
            string line = lines[Start.iLine];
            int from = Math.Max(0, Math.Min(Start.iChar, line.Length));
            int to = from;
            while (from > 0 && regex.IsMatch(line[from - 1].ToString()))
                from--;
            while (to < line.Length && regex.IsMatch(line[to].ToString()))
                to++;
            return new Range(tb, new Place(from, Start.iLine), new Place(to, Start.iLine));
        }
    }
}
