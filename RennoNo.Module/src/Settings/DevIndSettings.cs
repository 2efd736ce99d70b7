/*
 * Stores a single Password string under the IAutoGRAPHSettings contract, with a one-key
 * Descriptions array built on each read and a null Image.
 */
using System.Drawing;
using AGInterfaces;

namespace RennoNo.Module.Settings
{
    public class DevIndSettings :  IAutoGRAPHSettings
    {
        public string[] Descriptions
        {
            get
            {
                return new string[]
                {
                    "device-selector-group.heading"
                };
            }
        }

        public Image Image => null;

        private string password;
        public string Password
        {
            get => password;
            set => password = value;
        }

        public DevIndSettings()
        {
            // Starts as an empty string, so a new instance reads as empty rather than null until a
            // caller sets it.
            Password = "";
        }
    }
}
