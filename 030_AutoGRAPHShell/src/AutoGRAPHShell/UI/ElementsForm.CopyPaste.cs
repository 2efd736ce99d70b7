/*
 * Clipboard copy and paste for the element settings form, plus the bar-button and options-tab
 * handlers around it. Copying elements saves settings, packs the selected element tree nodes into
 * ElementExchangeItem objects and hands them to CopyPaste; pasting elements passes them to
 * PasteTreeList. Copying options packs the focused options node, together with the context type
 * names of its tabs, into an OptionsExchangeItem. Pasting options checks tab security for each
 * selected element and then writes the settings through ApplyPastedSettings. All handlers share
 * elementTree, optionsTree, optionsNodes and tabControl, and UpdateBarItemStates derives button
 * availability from the focused nodes of both trees.
 */
using AutoGRAPHShell.Classes;
using AutoGRAPHShell.Modules.SerialNumberSelector;
using AutoGRAPHShell.UI.Classes;
using AGInterfaces;
using AGInterfaces.Classes;
using AGInterfaces.Extenders;
using AGInterfaces.UI;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraTab;
using DevExpress.XtraTreeList.Nodes;

namespace AutoGRAPHShell.UI
{
    // Класс формы для настройки элементов
    public partial class ElementsForm : CustomSetupForm
    {
        /// <summary>
        /// Метод для обновления доступности кнопок копирования, вставки и раскрытия
        /// </summary>
        private void UpdateBarItemStates()
        {
            // Получение выбранного объекта дерева элементов
            ElementTreeViewNode elementNode = GetElementNode(elementTree.FocusedNode);
            // Получение выбранного объекта дерева параметров
            OptionsTreeViewNode optionsNode = GetOptionsNode(optionsTree.FocusedNode);
            // isTarget is computed first, and canUse adds the other conditions: both focused nodes
            // must exist and be visible, and the options node must have a nonzero Type.
            bool isTarget = IsTargetNode(elementNode, optionsNode);
            // The && chain short-circuits, so FocusedNode.Visible is read only after the null
            // check on the same node has passed.
            bool canUse = isTarget
                          && elementTree.FocusedNode != null && elementTree.FocusedNode.Visible
                          && optionsTree.FocusedNode != null && optionsTree.FocusedNode.Visible
                          && optionsNode.Type != 0;

            // Копирование разрешено, если параметры используются или существуют
            copyBarItem.Enabled = canUse && (optionsNode.Use == true || optionsNode.ElementSettings != null);
            // Вставка разрешена при наличии данных в буфере обмена
            pasteBarItem.Enabled = Clipboard.ContainsData(StringResolver.Decode("", 61080));
            // Expanding is offered only for a group node that has children, and only when the
            // options node is not limited to element-level settings.
            expandBarItem.Enabled = canUse
                                    && !optionsNode.hasElementSettingsOnly
                                    && elementNode.Type == GroupNodeType.Group
                                    && elementTree.FocusedNode.HasChildren;
        }

        /// <summary>
        /// Runs before the tab switch. The Tag of the page being left holds a ModuleSettingsPair,
        /// and its control, if any, is deactivated before the new tab becomes active.
        /// </summary>
        private void OnOptionsTabChanging(object sender, TabPageChangingEventArgs e)
        {
            // Pages without a Tag have no module control, so there is nothing to deactivate.
            if (e.PrevPage != null && e.PrevPage.Tag != null)
            {
                ModuleControl control = ((ModuleSettingsPair)e.PrevPage.Tag).Control;
                if (control != null)
                    control.OnDeactivate();
            }
        }

        /// <summary>
        /// Runs after the switch. The new tab index is stored first, and the tab content is loaded
        /// afterwards.
        /// </summary>
        private void OnOptionsTabChanged(object sender, TabPageChangedEventArgs e)
        {
            // The index is stored on the entry in optionsNodes keyed by the focused node's Id.
            // Without a focused node nothing is stored.
            if (optionsTree.FocusedNode != null)
                optionsNodes[optionsTree.FocusedNode.Id].TabIndex = tabControl.SelectedTabPageIndex;
            LoadTabContent();
        }

        private void OnCopyElementsItemClick(object sender, ItemClickEventArgs e)
        {
            CopySelectedElements();
        }

        /// <summary>
        /// Copies the selected elements and then triggers copyButton2's click, so that button's own
        /// action runs right after the element copy.
        /// </summary>
        private void OnCopyAllItemClick(object sender, ItemClickEventArgs e)
        {
            CopySelectedElements();
            copyButton2.PerformClick();
        }

        /// <summary>
        /// Внутренний метод копирования выбранных узлов
        /// </summary>
        private void CopySelectedElements()
        {
            // Сохранение параметров
            SaveSettings(false, false);
            // Копирование объектов
            CopyPaste<ElementExchangeItem[]>.Copy(GetSelectedExchangeItems(), "Скопирован элемент");
        }

        /// <summary>
        /// Внутренний метод для перевода выбранных элементов дерева элементов в буфер
        /// </summary>
        /// <returns>Массив элементов для буфера</returns>
        private ElementExchangeItem[] GetSelectedExchangeItems()
        {
            // selItem is reused across iterations and is read from the tree record before the skip
            // test below.
            ElementTreeViewNode selItem = null;
            List<ElementExchangeItem> selectedItems = new List<ElementExchangeItem>();
            // Each selected node is considered; the output keeps selection order, minus skipped
            // nodes.
            foreach (TreeListNode select in elementTree.Selection)                                                      // Перебор всех выбранных в дереве элементов
            {
                // The filter holds the node under test, and its IsMatchingParentNode test is
                // applied to every node in the selection.
                ParentNodeMatchFilter filter = new ParentNodeMatchFilter();
                filter.parentNode = select;
                selItem = (ElementTreeViewNode)elementTree.GetDataRecordByNode(filter.parentNode);
                // A node that has a parent is left out when some selected node passes the filter's
                // test. Root nodes, whose ParentNode is null, are always included.
                if (filter.parentNode.ParentNode != null
                    && elementTree.Selection.OfType<TreeListNode>().FirstOrDefault(filter.IsMatchingParentNode) != null)
                    continue;
                // Each exchange item is built from the node record, the form's ElementKind and the
                // elementNodesById lookup.
                selectedItems.Add(new ElementExchangeItem(selItem, ElementKind, elementNodesById));                   // Добавление элемента в буфер обмена
            }
            return selectedItems.ToArray();
        }

        /// <summary>
        /// Вставляет скопированные элементы из буфера
        /// </summary>
        private void OnPasteElementsItemClick(object sender, ItemClickEventArgs e)
        {
            // The pasted array is handed to PasteTreeList with zero numeric arguments and null for
            // the last two.
            ElementExchangeItem[] nodeArr = CopyPaste<ElementExchangeItem[]>.Paste("Вставить");
            PasteTreeList(nodeArr, 0, 0, 0, null, null);
        }

        /// <summary>
        /// Получение заводского номера элемента
        /// </summary>
        /// <param name="node">Элемент дерева</param>
        /// <returns>Заводской номер или null</returns>
        private static int? GetSerialNumber(ElementTreeViewNode node)
        {
            // A serial number exists only when a serial-number-selector module is installed, the
            // node is an Element, and its common element settings contain an entry for that
            // module.
            InstalledModule module = AppStartup.AppSettings.serialNumberSelectorModule;
            if (module != null
                && node.Type == GroupNodeType.Element
                && node.ElmComSettings.Settings.TryGetValue(module.ModuleInfo, out IAutoGRAPHSettings[] settings))
            {
                // Helpers.To picks a DevComSettings out of the module's settings array. If it
                // yields null, the method falls through and returns null.
                DevComSettings devSettings = Helpers.To<DevComSettings>(settings);
                if (devSettings != null)
                    return devSettings.serialNumber;
            }
            return null;
        }

        /// <summary>
        /// Копирование параметров выбранного объекта дерева параметров в буфер
        /// </summary>
        private void OnCopyOptionsItemClick(object sender, ItemClickEventArgs e)
        {
            // Settings are saved before the exchange item is built, so the item reflects the state
            // after saving.
            SaveSettings(false, false);
            OptionsExchangeItem optionsItem = new OptionsExchangeItem(GetOptionsNode(optionsTree.FocusedNode));
            // OptionTabs keeps the context type names of the tabs that have a context set. On
            // paste, these names decide the security level needed for each tab.
            optionsItem.OptionTabs = tabControl.TabPages.Cast<XtraTabPage>()
                                               .Select(DelegateCache.Instance.GetTabPageContext)
                                               .Where(DelegateCache.Instance.IsContextSet)
                                               .Select(DelegateCache.Instance.GetContextTypeName)
                                               .ToArray();
            CopyPaste<OptionsExchangeItem>.Copy(optionsItem, StringResolver.Decode("", 57360));
        }

        /// <summary>
        /// Вставка параметров из буфера во все выбранные элементы
        /// </summary>
        private void OnPasteOptionsItemClick(object sender, ItemClickEventArgs e)
        {
            // The matcher carries the form, the pasted item and the security levels, and its
            // methods serve as predicates for the LINQ calls below.
            OptionsModuleMatcher matcher = new OptionsModuleMatcher();
            matcher.OwnerForm = this;
            // A null result means nothing usable was on the clipboard, so an error box is shown
            // and nothing changes.
            matcher.OptionsItem = CopyPaste<OptionsExchangeItem>.Paste(StringResolver.Decode("", 62134));
            if (matcher.OptionsItem == null)
            {
                XtraMessageBox.Show(str_CantPaste, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            // The pasted item must match an existing options node. If none matches, the paste ends
            // with no message.
            OptionsTreeViewNode optionsNode = optionsNodes.FirstOrDefault(matcher.MatchesOptionsNode);
            if (optionsNode == null)
                return;
            // Security levels come from the matched node's module and depend on the pasted item's
            // settings type.
            matcher.SecurityLevels = ((InstalledModule)optionsNode.iModule).GetSecurityLevels(matcher.OptionsItem.Type);
            try
            {
                // The loop runs over an array copied from the selection before any settings are
                // written.
                TreeListNode[] nodes = elementTree.Selection.ToArray();
                for (int index = 0; index < nodes.Length; index++)
                {
                    TreeListNode node = nodes[index];
                    if (node == null)
                        continue;
                    ElementTreeViewNode element = GetElementNode(node);
                    if (element == null)
                        continue;
                    SortedDictionary<string, ServerSecurityInfo> securityInfos = CollectSecurityInfos(element);
                    // The tab security check runs only when not every security entry of the
                    // element satisfies GetElementNodeValue.
                    if (!securityInfos.All(DelegateCache.Instance.GetElementNodeValue))
                    {
                        // Проверка уровня доступа к вкладкам вставляемых параметров
                        SecurityCheckContext check = new SecurityCheckContext();
                        check.Context = matcher;
                        check.ServerSecurityKeys = securityInfos.Keys;
                        // The lowest level resolved across the pasted tabs decides the outcome: if
                        // any tab resolves below Write, the element is skipped. If OptionTabs is
                        // empty, Min throws, and control passes to the catch block.
                        if (check.Context.OptionsItem.OptionTabs.Min(check.ResolveSecurityLevel) < SecurityLevel.Write)
                            continue;
                    }
                    // Elements that pass the checks receive the pasted settings one at a time.
                    ApplyPastedSettings(element, matcher.OptionsItem);
                }
                // The tree is refreshed once, after all elements are processed.
                FilterAndFindNode(true);
            }
            catch (Exception ex)
            {
                // An exception stops the loop, and elements already updated keep their new
                // settings. The error is logged without a module and shown to the user.
                GlobalSettings.LogError(str_CantPaste, ex, (InstalledModule)null);
                XtraMessageBox.Show(str_CantPaste, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Запись вставленных параметров в элемент
        /// </summary>
        /// <param name="element">Элемент, в который вставляются параметры</param>
        /// <param name="optionsItem">Вставляемые параметры</param>
        private static void ApplyPastedSettings(ElementTreeViewNode element, OptionsExchangeItem optionsItem)
        {
            InstalledModule module;
            // The module that owns the pasted settings is found by type full name for
            // GrpComSettings and by name for GrpIndSettings. Any other settings type is ignored.
            OptionsItemMatcher matcher = new OptionsItemMatcher();
            matcher.OptionsItem = optionsItem;
            // Поиск модуля, которому принадлежат параметры
            if (matcher.OptionsItem.Type == SettingsType.GrpComSettings)
                module = AppStartup.AppSettings.installedModules.FirstOrDefault(matcher.MatchesTypeFullName);
            else if (matcher.OptionsItem.Type == SettingsType.GrpIndSettings)
                module = AppStartup.AppSettings.installedModules.FirstOrDefault(matcher.MatchesName);
            else
                return;
            // When no installed module matches, the element is left untouched and copySettings is
            // not called.
            if (module == null)
                return;

            // copySettings runs before any branch check, so it runs even when a later return
            // writes nothing.
            element.copySettings();
            SettingsType settingsType = matcher.OptionsItem.Type;
            if (settingsType == SettingsType.GrpComSettings)
            {
                // Общие параметры
                if (matcher.OptionsItem.IsIndividualSettings)
                {
                    // Individual settings go only to Element nodes. A group node, or a missing
                    // ElementSettings payload, ends the paste for this element.
                    if (matcher.OptionsItem.ElementSettings == null || element.Type != GroupNodeType.Element)
                        return;
                    KeyValuePair<ModuleClassInfo, IAutoGRAPHSettings[]> setting = default(KeyValuePair<ModuleClassInfo, IAutoGRAPHSettings[]>);
                    if (element.ElmComSettings.Settings != null)
                        setting = element.ElmComSettings.Settings.FirstOrDefault(matcher.MatchesName);
                    // FirstOrDefault returns the default pair when no entry matches, so equality
                    // with default means there is no entry. Example: a matching key is overwritten
                    // in place; otherwise addSettings inserts a new entry at SettingsArrayIndex.
                    if (!default(KeyValuePair<ModuleClassInfo, IAutoGRAPHSettings[]>).Equals(setting))
                        element.ElmComSettings.Settings[setting.Key] = matcher.OptionsItem.ElementSettings;
                    else
                        element.ElmComSettings.addSettings(module, matcher.OptionsItem.ElementSettings, matcher.OptionsItem.SettingsArrayIndex);
                    // The element-level common settings for this module are marked as modified
                    // after the write.
                    element.fixModifiedSettings(SettingsType.ElmComSettings, module);
                    return;
                }
                // Group-level common settings need a Settings payload; without one, only
                // copySettings has taken effect.
                if (matcher.OptionsItem.Settings == null)
                    return;
                // Non-individual common settings are written at group level using the stored array
                // index.
                element.GrpComSettings.addSettings(module, matcher.OptionsItem.Settings, matcher.OptionsItem.SettingsArrayIndex);
                element.fixModifiedSettings(SettingsType.GrpComSettings, module);
            }
            else if (settingsType == SettingsType.GrpIndSettings)
            {
                // Индивидуальные параметры
                if (matcher.OptionsItem.IsIndividualSettings)
                {
                    // Same rule as the common branch: Element nodes only, and a payload is
                    // required.
                    if (matcher.OptionsItem.ElementSettings == null || element.Type != GroupNodeType.Element)
                        return;
                    KeyValuePair<InstalledModule, IAutoGRAPHSettings[]> setting = default(KeyValuePair<InstalledModule, IAutoGRAPHSettings[]>);
                    if (element.ElmIndSettings.Settings != null)
                        setting = element.ElmIndSettings.Settings.FirstOrDefault(matcher.MatchesName);
                    // A missing match or a null Settings dictionary leads to addSettings; an
                    // existing entry is replaced.
                    if (!default(KeyValuePair<InstalledModule, IAutoGRAPHSettings[]>).Equals(setting))
                        element.ElmIndSettings.Settings[setting.Key] = matcher.OptionsItem.ElementSettings;
                    else
                        element.ElmIndSettings.addSettings(module, matcher.OptionsItem.ElementSettings, matcher.OptionsItem.SettingsArrayIndex);
                    // Marks the element-level individual settings of this module as modified.
                    element.fixModifiedSettings(SettingsType.ElmIndSettings, module);
                    return;
                }
                if (matcher.OptionsItem.Settings == null)
                    return;
                element.GrpIndSettings.addSettings(module, matcher.OptionsItem.Settings, matcher.OptionsItem.SettingsArrayIndex);
                element.fixModifiedSettings(SettingsType.GrpIndSettings, module);
            }
        }
    }
}
