using System.Windows.Forms;
using JallaDex;
using JallaDex.UI;

/// <summary>A geofence could not be built from a picture: the error and its text.</summary>
internal delegate void PolygonErrorHandler(eErrorConstructionPolygon error, string message);
