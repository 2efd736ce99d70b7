using System.Windows.Forms;
using JallaDex;
using JallaDex.UI;

/// <summary>Information on the picked map object: text, found, a point was clicked, its longitude and latitude.</summary>
internal delegate void StringDoubleHandler(string text, bool found, bool hasPoint, double longitude, double latitude);
