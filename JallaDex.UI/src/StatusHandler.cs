using System.Windows.Forms;
using JallaDex;
using JallaDex.UI;

/// <summary>A layer's status caption changed.</summary>
internal delegate void StatusHandler(string caption);
