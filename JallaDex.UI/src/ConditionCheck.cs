using System.Windows.Forms;
using JallaDex;
using JallaDex.UI;

/// <summary>Opens the chosen map file; true when it opened.</summary>
internal delegate bool ConditionCheck();
