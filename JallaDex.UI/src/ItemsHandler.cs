using System.Windows.Forms;
using JallaDex;
using JallaDex.UI;

/// <summary>Geofences with errors to show.</summary>
internal delegate void ItemsHandler(ErrorMarker[] errors);
