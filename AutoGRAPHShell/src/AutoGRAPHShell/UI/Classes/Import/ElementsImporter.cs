using AutoGRAPHShell.Classes;

namespace AutoGRAPHShell.UI.Classes.Import
{
    using System;
    using System.Threading;
    using AGInterfaces;

public class ElementsImporter : global::AutoGRAPHShell.ElementsImporter
    {
        /// <summary>
        /// Initializes a new Element Import
        /// </summary>
        /// <param name="globalSettings">Parent GlobalSettings</param>
        /// <param name="elementType">Element Type to import</param>
        /// <param name="reportProgress">optional Report Progress delegate</param>
        /// <param name="cancellationToken">optional CancellationToken</param>
        public ElementsImporter(
            global::AutoGRAPHShell.Classes.GlobalSettings globalSettings,
            ElementType elementType,
            System.Action<int> reportProgress = null,
            System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken),
            Func<GlobalSettings, int?, ElementTreeViewNode, Guid> idGenerator = null)
            : base(globalSettings, elementType, reportProgress, cancellationToken, idGenerator)
        {
        }

        /// <summary>
        /// Sets imported Elements SerialNumber
        /// </summary>
        /// <param name="elem">the element to update</param>
        /// <param name="serialNo">the serial number</param>
        public override void SetSerialNumber(ElementTreeViewNode elem, int serialNo)
        {
            if (_globalSettings.SetSerialNo(
                serialNo,
                elem.ID,
                AppState.CurrentElementType)
                == SetSettingsResult.Success)
            {
                elem.SerialNo = serialNo;
                elem.fixModifiedSettings(SettingsType.NameValuePairs, _globalSettings.serialNumberSelectorModule);
            }
        }
    }
}
