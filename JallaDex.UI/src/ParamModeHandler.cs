using System.Windows.Forms;
using JallaDex;
using JallaDex.UI;

/// <summary>The editor's parameters were applied in a mode with a new-object mode.</summary>
internal delegate void ParamModeHandler(ChpEditMode mode, ParamNewMode newMode);
