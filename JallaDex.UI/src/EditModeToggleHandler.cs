using System.Windows.Forms;
using JallaDex;
using JallaDex.UI;

/// <summary>The geofence editor's mode changed (mode, on).</summary>
internal delegate void EditModeToggleHandler(ChpEditMode mode, bool enabled);
