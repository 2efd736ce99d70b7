using System.Windows.Forms;
using JallaDex;
using JallaDex.UI;

/// <summary>A layer asks its host to bring its bar items up to date.</summary>
internal delegate void ObjectHandler(object sender);
