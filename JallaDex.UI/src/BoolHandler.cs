using System.Windows.Forms;
using JallaDex;
using JallaDex.UI;

internal delegate void BoolHandler(bool value);
