/*
 * A concrete, partial authentication start element whose constructor adds nothing beyond the base
 * class setup.
 */
using System.Windows.Forms;
using AutoGRAPHShell.Classes;
using AutoGRAPHShell.UI.Controls;

namespace AutoGRAPHShell.UI.StartForm
{
    public partial class AuthStartElement : AuthStartElementBase
    {
        public AuthStartElement()
        {
        }
    }
}
