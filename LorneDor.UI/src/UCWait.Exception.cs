using System;
using System.IO;

namespace LorneDor.UI
{
    public partial class UCWait
    {
        /// <summary>Writes the error the run ended with (and its inner errors) to a file in the user data folder and says where.</summary>
        private void btnException_Click(object sender, EventArgs e)
        {
            if (_exeption == null || myBaseShellProvider == null)
                return;
            string path = Path.Combine(myBaseShellProvider.UserDataFolder, "Reports_Errors_" + DateTime.Now.ToString("yyyyMMdd_HHmmss") + ".txt");
            File.WriteAllText(path, _exeption.ToString());
            lblCaption.Text = path;
        }
    }
}
