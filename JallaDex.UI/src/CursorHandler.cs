using System.Windows.Forms;
using JallaDex;
using JallaDex.UI;

/// <summary>A layer sets the map's cursor.</summary>
internal delegate void CursorHandler(Cursor cursor);
