using System.Windows.Forms;
using JallaDex;
using JallaDex.UI;

/// <summary>A route is being worked out (its stage, the time taken in ms, the routes counted) or is done.</summary>
internal delegate void ModeValueHandler(bool calculating, ChangeMode state, double time, int counter);
