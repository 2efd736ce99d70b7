using System.Windows.Forms;
using JallaDex;
using JallaDex.UI;

/// <summary>The map list menu's text: text, shown, cleared.</summary>
internal delegate void StringFlagsHandler(string text, bool visible, bool clear);
