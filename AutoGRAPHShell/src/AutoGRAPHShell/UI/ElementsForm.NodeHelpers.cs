/*
 * Helpers for the element selection form that read tree nodes and look up a group's main image.
 * FindMainImage asks the configured main image selector module for the common settings of a
 * settings ID, passing InheritType.Both and the form's nodesByGuid, and unwraps the first result.
 * The node helpers read the visible index, focus state and bound record ID from elementTree.
 */
using System;
using System.Windows.Forms;
using AutoGRAPHShell.Modules;
using AGInterfaces;
using AutoGRAPHShell.UI.Extenders;
using AutoGRAPHShell.UI.StartForm;
using AutoGRAPHShell.UI.Classes;
using System.Security.Cryptography;
using DevExpress.XtraEditors;
using AutoGRAPHShell.UI.Modules.DeviceDataHandler;
using AutoGRAPHShell.Extenders;
using DevExpress.XtraTreeList;
using DevExpress.XtraGrid;
using KML;
using AGInterfaces.Classes;
using DevExpress.XtraTreeList.Nodes;
using AGInterfaces.UI;
using DevExpress.XtraTab;
using AutoGRAPHShell.UI.SchemesSynchronization;

namespace AutoGRAPHShell.UI
{
    /// <summary>
    /// Форма выбора измерительных элементов
    /// </summary>
    public partial class ElementsForm : CustomSetupForm
    {
        /// <summary>
        /// Возвращает основное изображение элемента из общих настроек группы
        /// </summary>
        MainImageProps FindMainImage(ElementType elementType, Guid settingsID)
        {
            InstalledModule module = AppState.AppSettings.mainImageSelectorModule;
            if (module != null)
            {
                bool hasSettings;
                // The hasSettings flag is not read; only the returned array decides the result.
                IAutoGRAPHSettings[] settings = AppState.AppSettings.mainImageSelectorModule.getGroupableCommonSettings(settingsID, InheritType.Both, null, nodesByGuid, true, out hasSettings);
                if (settings != null)
                    if (settings.Length > 0)
                    {
                        // Only the first settings object is used, and "as" gives null for any
                        // other type, which falls through to null.
                        AutoGRAPHShell.Modules.MainImageSelector.GrpElmComSettings mainImageSelector = settings[0] as AutoGRAPHShell.Modules.MainImageSelector.GrpElmComSettings;
                        if (mainImageSelector != null)
                            return mainImageSelector.mainImage;
                    }
            }
            // Reached when no selector module is configured or no matching settings came back.
            return null;
        }

        /// <summary>
        /// Возвращает порядковый номер ноды
        /// </summary>
        int GetVisibleIndex(TreeListNode node)
        {
            return elementTree.GetVisibleIndexByNode(node);
        }

        /// <summary>
        /// Возвращает true, если нода не в фокусе
        /// </summary>
        bool IsNotFocusedNode(TreeListNode node)
        {
            // A null node counts as focused only when the tree has no focused node.
            return node != elementTree.FocusedNode;
        }

        /// <summary>
        /// Возвращает идентификатор ноды
        /// </summary>
        Guid GetElementId(TreeListNode node)
        {
            // The cast throws if the node's data record is not an ElementTreeViewNode.
            return ((ElementTreeViewNode)elementTree.GetDataRecordByNode(node)).ID;
        }

        /// <summary>
        /// Space and tab, held in one static array shared by all form instances.
        /// </summary>
        static char[] searchSeparators = new char[] { ' ', '\t' };
    }
}
