using System;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace AutoGRAPHShell.UI
{
    public partial class About
    {
        /// <summary>
        /// A click on a "www." line opens that address (the text up to its first space) in the
        /// browser; a click anywhere else closes the window (as the other copy's About, 030, does).
        /// </summary>
        private void Form_MouseClick(object sender, MouseEventArgs e)
        {
            lock (_currentText)
            {
                var hitText = _currentText.FirstOrDefault(pair => pair.Value != Rectangle.Empty && pair.Value.Contains(e.Location)).Key;
                if (string.IsNullOrWhiteSpace(hitText))
                {
                    Close();
                    return;
                }

                string address = null;
                if (!hitText.StartsWith("www."))
                    Close();
                else
                    address = hitText.Substring(0, hitText.IndexOf(' '));
                if (address == null)
                    return;

                try
                {
                    Process.Start(address);
                }
                catch (Exception ex)
                {
                    AutoGRAPHShell.Classes.GlobalSettings.LogError("Unable to browse to: " + address, ex);
                }
            }
        }
    }
}
