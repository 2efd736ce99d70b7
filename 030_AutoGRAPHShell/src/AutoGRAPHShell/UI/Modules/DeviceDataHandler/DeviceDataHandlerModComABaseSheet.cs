/*
 * Edits module communication settings. OnGetControlSettings copies a ModComSettings object's
 * address display priority into four radio checks and loads its stored AGA2 locations into
 * addrList, which backs the grid. The buttons change addrList in place, and OnSetControlSettings
 * writes the checked priority and the list back into the settings object, converting each full
 * path to a name relative to CommonDataFolder.
 */
using System;
using AutoGRAPHShell.Classes;
using AutoGRAPHShell.Modules.DeviceDataHandler;
using AGInterfaces;
using System.IO;

namespace AutoGRAPHShell.UI.Modules.DeviceDataHandler
{
    public partial class DeviceDataHandlerModComABaseSheet : AGInterfaces.UI.ModuleControl
    {
        public DeviceDataHandlerModComABaseSheet()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Settings objects of other types are ignored. A priority outside the four cases leaves
        /// the checks unchanged.
        /// </summary>
        private void OnGetControlSettings(object sender, AGInterfaces.UI.ControlSettingsEventArgs e)
        {
            ModComSettings ms = e.SettingsObject as ModComSettings;

            if (ms == null)
                return;

            AddressDisplayPriority adp = ms.ADisplayPriority;
            switch (adp)
            {
                case AddressDisplayPriority.Job:
                    jobCheck.Checked = true;
                    break;
                case AddressDisplayPriority.Occupant:
                    occupantCheck.Checked = true;
                    break;
                case AddressDisplayPriority.LoginId:
                    loginIdCheck.Checked = true;
                    break;
                case AddressDisplayPriority.Aga2Address:
                    aga2AddressCheck.Checked = true;
                    break;
            }

            IAutoGRAPHShell asp = e.ShellProvider;
            // Each stored location is resolved against CommonDataFolder, so the grid shows full
            // paths.
            for(int i = 0; i < ms.addrSettings.Count; i++)
            {
                string fullPath = asp.GetAbsoluteFileName(asp.CommonDataFolder, ms.addrSettings[i].Aga2Location, false);
                addrList.Add(new AddrSettings(fullPath));
            }
            addrBindingSource.DataSource = addrList;
        }

        private void OnSetControlSettings(object sender, AGInterfaces.UI.ControlSettingsEventArgs e)
        {
            ModComSettings ms = e.SettingsObject as ModComSettings;

            if (ms == null)
                return;
            // The checks share one radio group; if none is set, the saved priority keeps its
            // previous value.
            if(jobCheck.Checked)
                ms.ADisplayPriority = AddressDisplayPriority.Job;
            else if(occupantCheck.Checked)
                ms.ADisplayPriority = AddressDisplayPriority.Occupant;
            else if (loginIdCheck.Checked)
                ms.ADisplayPriority = AddressDisplayPriority.LoginId;
            else if (aga2AddressCheck.Checked)
                ms.ADisplayPriority = AddressDisplayPriority.Aga2Address;

            IAutoGRAPHShell asp = e.ShellProvider;
            // Clearing first makes the saved list match the grid exactly, in grid order.
            ms.addrSettings.Clear();
            for(int i = 0; i < addrList.Count; i++)
            {
                string relPath = asp.GetRelativeFileName(asp.CommonDataFolder, addrList[i].Aga2Location, true);
                ms.addrSettings.Add(new AddrSettings(relPath));
            }
        }

        private void AddUpdateButton_Click(object sender, EventArgs e)
        {
            // With no focused row, the dialog opens under the common data folder with an empty
            // file name; otherwise it opens in the focused entry's folder.
            AddrSettings addr = addrGridView.GetFocusedRow() as AddrSettings;
            string location = addr == null ? string.Empty : addr.Aga2Location;
            openAga2Dialog.InitialDirectory = string.IsNullOrEmpty(location) ? 
                Path.Combine(GlobalSettings.commonDataFolder, @"\\lc3-fs10\Engineering\Users\Shared\LC3 Civil Series\StdPeriphInfoDlg\Repository") :
                Path.GetDirectoryName(location);
            openAga2Dialog.FileName = Path.GetFileName(location);
            // Only an OK result changes the list; several files can be picked at once.
            if (openAga2Dialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                return;
            if (UpdateAddrSettings(openAga2Dialog.FileNames))
                addrGridView.RefreshData();
        }

        private void RemoveButton_Click(object sender, EventArgs e)
        {
            AddrSettings addr = addrGridView.GetFocusedRow() as AddrSettings;
            if (addr == null)
                return;
            if (addrList.Remove(addr))
                addrGridView.RefreshData();
        }

        /// <summary>
        /// Adds each file not already listed, comparing lower-cased paths, and returns true only if
        /// something was added. With C:\A.aga2 listed, picking c:\a.aga2 and C:\B.aga2 adds only
        /// C:\B.aga2 and returns true. A null array returns false.
        /// </summary>
        private bool UpdateAddrSettings(string[] fileNames)
        {
            bool retVal = false;
            if (fileNames == null)
                return retVal;

            foreach (string p in fileNames)
            {
                string fileToLower = p.ToLower();
                int i = 0;

                for (; i < addrList.Count; i++)
                {
                    if (addrList[i].Aga2Location.ToLower() == fileToLower)
                        break;
                }

                // i equal to Count means no listed location matched.
                if (i == addrList.Count)
                {
                    addrList.Add(new AddrSettings(p));
                    retVal = true;
                }
            }
            return retVal;
        }
    }
}
