/*
 * Holds the settings of one import run in a single object: the form, the import mode, the serial
 * number list, the file names, the target parent node and two flags that choose what the import
 * applies. Three public counters are kept beside them for the run's totals.
 */
using AutoGRAPHShell.UI.Modules.Devices;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using System.Collections.Generic;

namespace AutoGRAPHShell.UI
{
    public class HandlerThreadPrms
    {
        public List<int> snList;
        public CustomImportForm elementsImportFilesForm;
        public ImportMode importMode;
        public string[] fileNames;
        public TreeListNode parentNode;
        /// <summary>
        /// Starts as an empty list rather than null, and the constructor does not set it.
        /// </summary>
        public List<TreeListNode> selectedNodes = new List<TreeListNode>();
        public bool addGroupsAndElements;
        public bool updateSettings;
        /// <summary>
        /// These three counters start at zero because the constructor never assigns them.
        /// </summary>
        public int newGroupsCount;
        public int newElementsCount;
        public int settingsUpdatesCount;

        public HandlerThreadPrms(CustomImportForm elementsImportFilesForm, ImportMode importMode, List<int> snList, string[] fileNames, TreeListNode parentNode, bool addGroupsAndElements, bool updateSettings)
        {
            this.elementsImportFilesForm = elementsImportFilesForm;
            this.importMode = importMode;
            this.snList = snList;
            this.fileNames = fileNames;
            this.parentNode = parentNode;
            this.addGroupsAndElements = addGroupsAndElements;
            this.updateSettings = updateSettings;
        }
    }
}
