using System.Windows.Forms;
using JallaDex;
using JallaDex.UI;

/// <summary>The tile loader's progress: percent, shown.</summary>
internal delegate void IntBoolHandler(int percent, bool visible);
