/*
 * Makes serial-number assignment during import go through the global settings before the tree node
 * changes; the constructor passes every argument straight to the base importer.
 */
using System;
using AGInterfaces;
using AutoGRAPHShell.Classes;
using AutoGRAPHShell.SerialNumberSelector;

namespace AutoGRAPHShell.UI.Classes.Import
{
    public class ElementsImporter : AutoGRAPHShell.ElementsImporter
    {
        public ElementsImporter(GlobalSettings globalSettings, ElementType elementType, Action<Int32> reportProgress = null, System.Threading.CancellationToken cancellationToken = new System.Threading.CancellationToken(), Func<GlobalSettings, int?, ElementTreeViewNode, Guid> idGenerator = null) : base(globalSettings, elementType, reportProgress, cancellationToken, idGenerator)
        {
        }

        public override void SetSerialNumber(ElementTreeViewNode elem, Int32 serialNo)
        {
            // The node's SerialNo is updated and its modified settings fixed only when SetSerialNo
            // returns SetSettingsResult.None; any other result leaves the node unchanged.
            if(_globalSettings.SetSerialNo(serialNo, elem.ID, AppStartup.DefaultJoinMode) == AGInterfaces.SetSettingsResult.None)
            {
                elem.SerialNo = serialNo;
                elem.fixModifiedSettings(SettingsType.SerialNo, _globalSettings.serialNumberSelectorModule);
            }
        }
    }
}
