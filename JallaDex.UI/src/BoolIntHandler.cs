using System.Windows.Forms;
using JallaDex;
using JallaDex.UI;

/// <summary>A long job's progress: shown or not, percent.</summary>
internal delegate void BoolIntHandler(bool visible, int percent);
