using System;
using System.Linq;
using AGInterfaces;
using AutoGRAPHShell.Modules.SerialNumberSelector;
using AutoGRAPHShell.UI;

namespace AutoGRAPHShell.Classes
{
    public partial class GlobalSettings
    {
        /// <summary>
        /// Gives the element the serial number (null: none): the serial number selector's common settings of the
        /// element node (when the scheme's nodes are at hand) and the scheme's list of elements of the setup mode.
        /// Success when it changed, None when the element had it already or isn't known.
        /// </summary>
        public SetSettingsResult SetSerialNo(int? serialNo, Guid id, ElementType setupMode)
        {
            bool changed = false;
            if (NodesForSerialNo != null && serialNumberSelectorModule?.ModuleInfo != null && NodesForSerialNo.TryGetValue(id, out ElementTreeViewNode node))
            {
                IAutoGRAPHSettings[] settings = node.ElmComSettings.getSettings(serialNumberSelectorModule);
                DevComSettings devSettings = settings?.OfType<DevComSettings>().FirstOrDefault();
                if (devSettings == null)
                {
                    devSettings = new DevComSettings();
                    node.ElmComSettings.updateSettings(serialNumberSelectorModule, new IAutoGRAPHSettings[] { devSettings });
                }
                if (devSettings.serialNumber != serialNo)
                {
                    devSettings.serialNumber = serialNo;
                    changed = true;
                }
                node.SerialNo = serialNo;
            }
            Elements elements = GetElements(setupMode, true);
            if (elements != null && elements.ElementGuids.TryGetValue(id, out GroupOrElementInfo info) && info.SerialNo != serialNo)
            {
                info.SerialNo = serialNo;
                changed = true;
            }
            return changed ? SetSettingsResult.Success : SetSettingsResult.None;
        }

        /// <summary>The element nodes of the element editor that is open, by ID; null while none is.</summary>
        protected virtual System.Collections.Generic.IDictionary<Guid, ElementTreeViewNode> NodesForSerialNo => null;
    }
}
