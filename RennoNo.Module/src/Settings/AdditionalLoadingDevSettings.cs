/*
 * Holds two flags, PhotoFromServer and TachoFromServer, which are false until set, behind the
 * IAutoGRAPHSettings members. Image is always null, and Descriptions has one entry made of two
 * keys joined with " / ".
 */
using System.Drawing;
using AGInterfaces;

namespace RennoNo.Module.Settings
{
    public class AdditionalLoadingDevSettings :  IAutoGRAPHSettings
    {
        public string[] Descriptions
        {
            get
            {
                // Every read builds a new array, so a caller that edits the returned array changes
                // nothing that later reads see.
                return new string[]
                {
                    "server-load-tacho-panel.t" + " / " +
                    "server-load-photo-panel.t"
                };
            }
        }

        public Image Image => null;

        private bool photoFromServer;
        public bool PhotoFromServer
        {
            get => photoFromServer;
            set => photoFromServer = value;
        }

        private bool tachoFromServer;
        public bool TachoFromServer
        {
            get => tachoFromServer;
            set => tachoFromServer = value;
        }

        public AdditionalLoadingDevSettings()
        {
        }
    }
}
