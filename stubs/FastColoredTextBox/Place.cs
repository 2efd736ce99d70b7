// Stand-in for FastColoredTextBox: a position in the text (char in line, line).
namespace FastColoredTextBoxNS
{
    public struct Place
    {
        public int iChar;
        public int iLine;

        public Place(int iChar, int iLine)
        {
            this.iChar = iChar;
            this.iLine = iLine;
        }

        public static bool operator ==(Place a, Place b) => a.iChar == b.iChar && a.iLine == b.iLine;

        public static bool operator !=(Place a, Place b) => !(a == b);

        public override bool Equals(object obj) => obj is Place p && p == this;

        public override int GetHashCode() => iChar ^ (iLine << 16);

        public override string ToString() => "(" + iChar + "," + iLine + ")";
    }
}
