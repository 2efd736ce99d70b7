using System;
using System.Collections.Generic;

namespace AutoGRAPHShell.Modules.ElementSelector
{
    /// <summary>
    /// Individual settings of the device selector: the element selector's hide flags plus the device
    /// columns. groupsList holds groupings kept by older schemes in the individual settings; the
    /// constructor moves them into the common settings (ModDevComSettings.groupsList) on loading.
    /// </summary>
    [Serializable]
    public class ModDevIndSettings : ModIndSettings
    {
        public bool hideSerialNo;
        public bool hideReceiving;
        public bool hideMessage;
        public bool hideOnlineIndicator;
        public bool hideDevices;
        public bool hideDataSources;

        public List<GroupItem> groupsList;

        /// <summary>Data source files: hidden, hidden when older than hideFilesTime, their order; file view off; rows coloured.</summary>
        public bool hideFiles;
        public int hideFilesTime;
        public Sort sortFilesMode;
        public bool disableFilesView;
        public bool coloringRows;

        /// <summary>The status columns of the selector.</summary>
        public List<AGInterfaces.AGStatusColumnInfo> bands;

        public ModDevIndSettings()
        {
        }

        public ModDevIndSettings(bool root, bool checkBoxes, bool number, bool serialNo, bool receiving, bool message, bool onlineIndicator, bool inaccessibleDevices, bool dataSources, bool identifier)
        {
            applyViewOptions(root, checkBoxes, number, serialNo, receiving, message, onlineIndicator, inaccessibleDevices, dataSources, identifier);
        }

        /// <summary>Sets the hide flags from the view options of a hosted device selector control.</summary>
        public void applyViewOptions(bool root, bool checkBoxes, bool number, bool serialNo, bool receiving, bool message, bool onlineIndicator, bool inaccessibleDevices, bool dataSources, bool identifier)
        {
            hideRoot = !root;
            hideCheckBoxes = !checkBoxes;
            hideNumber = !number;
            hideSerialNo = !serialNo;
            hideReceiving = !receiving;
            hideMessage = !message;
            hideOnlineIndicator = !onlineIndicator;
            hideDevices = !inaccessibleDevices;
            hideDataSources = !dataSources;
            hideIdentificator = !identifier;
        }
    }
}
