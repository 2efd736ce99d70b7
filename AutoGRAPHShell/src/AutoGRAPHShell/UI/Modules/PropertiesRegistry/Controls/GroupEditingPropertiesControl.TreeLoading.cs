/*
 * Builds and maintains a tree of one property's values across several devices, with custom search
 * filtering and change tracking. When find text is set, HandleFilterNode takes over visibility so
 * that matching nodes show and their ancestors expand. UpdateMatchingNodeVisibility and
 * ShowNodesRecursively then reveal the subtrees under visible nodes whose children were all
 * hidden. Cell-change handlers add the IDs of edited devices to changedGroupIds, and the button
 * handler calls ApplyEditedProperties. LoadDeviceProperties fills treeDeviceProperties with one
 * TreeDeviceProperty per device.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using AGInterfaces;
using AGInterfaces.UI;

namespace AutoGRAPHShell.UI.Modules.PropertiesRegistry.Controls
{
    /// <summary>
    /// Контрол для групповой редакции свойств.
    /// </summary>
    public partial class GroupEditingPropertiesControl : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>
        /// Отображает нижестоящие узлы видимых узлов, у которых нет ни одного видимого дочернего узла.
        /// </summary>
        /// <param name="tree">Объект, представляющий текущее дерево.</param>
        private static void UpdateMatchingNodeVisibility(TreeList tree)
        {
            // Only the first root node is examined, and nothing is revealed when it is absent or
            // hidden by the filter.
            var childNode = tree.Nodes.FirstNode;
            if (childNode == null || !childNode.Visible)
                return;

            foreach (TreeListNode virtNode in childNode.Nodes)
            {
                // A visible second-level node whose children are all hidden matched the filter
                // itself, so its whole subtree is shown instead of leaving it with no visible
                // children.
                if (!virtNode.Visible || !virtNode.HasChildren || virtNode.Nodes.Any(x => x.Visible))
                    continue;

                ShowNodesRecursively(virtNode.Nodes);
            }
        }

        /// <summary>
        /// Делает узлы видимыми вместе с нижестоящими узлами, если среди них нет видимых.
        /// </summary>
        /// <param name="nodes">Список узлов в текущей области видимости.</param>
        private static void ShowNodesRecursively(IEnumerable nodes)
        {
            foreach (TreeListNode node in nodes)
            {
                // Every node in the collection becomes visible, but recursion goes on only into
                // nodes whose children are all hidden, so a subtree that already shows some
                // children keeps its filtered state.
                node.Visible = true;
                if (!node.HasChildren || node.Nodes.Any(x => x.Visible))
                    continue;

                ShowNodesRecursively(node.Nodes);
            }
        }

        /// <summary>
        /// Обновляет видимость узлов.
        /// </summary>
        private void HandleFilterNode(object sender, FilterNodeEventArgs e)
        {
            // With empty or whitespace find text the event is left unhandled, so the tree's
            // default filtering applies.
            if (string.IsNullOrWhiteSpace(e.Node.TreeList.FindFilterText))
                return;

            // Marking the event handled makes the tree keep the visibility set here; a matching
            // node also gets its ancestors expanded so it can be reached.
            e.Handled = true;
            e.Node.Visible = e.IsFitDefaultFilter;
            if (e.IsFitDefaultFilter)
                ExpandParentNodes(e.Node);
        }

        /// <summary>
        /// Раскрывает узел и все вышестоящие узлы.
        /// </summary>
        /// <param name="node">Объект, представляющий собой текущий узел области видимости.</param>
        private static void ExpandParentNodes(TreeListNode node)
        {
            if (node == null)
                return;

            // The node itself is expanded too, so a match at depth three expands itself, its
            // parent and its grandparent.
            if (!node.Expanded)
                node.Expanded = true;

            // Recursion ends at a root node, where ParentNode is null.
            ExpandParentNodes(node.ParentNode);
        }

        /// <summary>
        /// Корректирует свойство при изменении ячейки и отмечает устройство как изменённое.
        /// </summary>
        private void HandleRegistryCellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            // Rows whose data record is not a TreeDeviceProperty are ignored.
            if (!(((TreeList)sender).GetDataRecordByNode(e.Node) is TreeDeviceProperty prop))
                return;

            // A ValueColumn edit is reconciled with the property's current type. In valueColumn,
            // the type is taken from propType only while it is still Unknown, and then corrected.
            if (e.Column == ValueColumn)
            {
                prop.CorrectByType();
            }
            else if (e.Column == valueColumn && prop.Type == PropType.Unknown)
            {
                prop.Type = propType;
                prop.CorrectByType();
            }

            // The Contains check keeps each device ID in changedGroupIds only once.
            if (!changedGroupIds.Contains(prop.ID))
                changedGroupIds.Add(prop.ID);
        }

        /// <summary>
        /// Отмечает устройство как изменённое при изменении значения.
        /// </summary>
        private void HandleValueCellChanged(object sender, CellValueChangedEventArgs e)
        {
            if (e.Column != valueColumn)
                return;

            // Edits that leave empty or whitespace text, or a value equal to the stored one by ==,
            // do not mark the device as changed.
            if (!(((TreeList)sender).GetDataRecordByNode(e.Node) is TreeDeviceProperty prop) ||
                string.IsNullOrWhiteSpace(e.Value as string) || prop.Value == e.Value)
                return;

            if (!changedGroupIds.Contains(prop.ID))
                changedGroupIds.Add(prop.ID);
        }

        /// <summary>
        /// Применяет изменённые свойства.
        /// </summary>
        private void HandleButtonPressed(object sender, ButtonPressedEventArgs e)
        {
            ApplyEditedProperties();
        }

        /// <summary>
        /// Считывает свойства с устройств и выводит их на экран.
        /// </summary>
        private void LoadDeviceProperties()
        {
            var allProps = new Dictionary<Guid, PropertyTableItem[]>();
            // Device IDs repeated in TreeNodes are skipped, so each device gets one entry.
            foreach (var deviceID in TreeNodes.Select(x => x.ID).ToList())
            {
                Guid id;
                if (allProps.ContainsKey(id = deviceID))
                    continue;

                // Holds the TableValue of every tableProperties entry for the device, including
                // null ones.
                allProps[id] = tableProperties.Where(pr => pr.ID == id).Select(pr => pr.TableValue).ToArray();
            }

            var props = new Dictionary<Guid, RegistryProperty[]>();
            var tableProps = new Dictionary<Guid, RegistryProperty[]>();
            foreach (var kvp in allProps)
            {
                var regProp = new RegistryProperty(propertyName);
                autoGraphShell.PropertiesRegistry.GetPropsTable(elementType, kvp.Key, true, regProp, false);
                // The type comes from the device's first tableProperties entry, and becomes
                // Unknown when the device has no entries.
                regProp.type = tableProperties.Where(x => x.ID == kvp.Key).Select(x => x.Type).FirstOrDefault();
                if (!tableProperties.Where(x => x.ID == kvp.Key).Select(x => x.Type).Any())
                    regProp.type = PropType.Unknown;

                // The value is treated as a table when there are two or more items, or a single
                // item with startDT or endDT set. For example, one item with no dates goes to the
                // plain-value branch instead.
                if (kvp.Value != null && kvp.Value.Length > 1 ||
                    kvp.Value?.Length == 1 && (kvp.Value[0]?.startDT != null ||
                    kvp.Value[0]?.endDT != null))
                {
                    // Null items are dropped. If all items are null, value keeps whatever
                    // GetPropsTable left in it.
                    if (kvp.Value.Where(x => x != null).ToArray().Any())
                        regProp.value = new PropertyTable(regProp.type) {
                            items = new SortedSet<PropertyTableItem>(kvp.Value.Where(x => x != null).ToArray(), null)
                        };

                    props[kvp.Key] = new[] { regProp };
                }
                else if (kvp.Value?.Length > 0 && kvp.Value[0] != null)
                {
                    regProp.value = kvp.Value[0].value;
                    tableProps[kvp.Key] = new[] { regProp };
                }
                else
                {
                    // No items, or a null first item, gives a null value.
                    regProp.value = null;
                    tableProps[kvp.Key] = new[] { regProp };
                }
            }

            // Plain-value devices are added to treeDeviceProperties before table-valued ones. Each
            // is paired with its matching tree node and the device's time zone.
            if (tableProps.Any())
            {
                foreach (var _ in tableProps)
                {
                    var regProps = _.Value;
                    for (var i = 0; i < regProps.Length; i++)
                    {
                        var dProp = new TreeDeviceProperty(TreeNodes.FirstOrDefault(x =>
                        {
                            return x.ID == _.Key;
                        }), regProps[i], autoGraphShell.GetDeviceTimeZone(_.Key));
                        treeDeviceProperties.Add(dProp);
                    }
                }
            }

            if (!props.Any())
                return;

            // Table-valued devices are added the same way, after the plain ones.
            foreach (var kvp in props)
            {
                var regProps = kvp.Value;
                for (var i = 0; i < regProps.Length; i++)
                {
                    var dProp = new TreeDeviceProperty(TreeNodes.FirstOrDefault(x =>
                    {
                        return x.ID == kvp.Key;
                    }), regProps[i], autoGraphShell.GetDeviceTimeZone(kvp.Key));
                    treeDeviceProperties.Add(dProp);
                }
            }
        }
    }
}
