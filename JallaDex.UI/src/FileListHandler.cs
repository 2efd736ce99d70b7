using System.Windows.Forms;
using JallaDex;
using JallaDex.UI;

/// <summary>An address search ended: the places found, the searched text, show them on the map, the address.</summary>
internal delegate void FileListHandler(MapPointLabel[] places, string text, bool showOnMap, string address);
