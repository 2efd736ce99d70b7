using AGInterfaces;
using AutoGRAPHShell.UI.Classes;
using AutoGRAPHShell.UI.Modules.PropertiesRegistry.Classes;
using DevExpress.LookAndFeel;
using DevExpress.Skins;
using DevExpress.XtraBars;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using System;
using System.Collections;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

namespace AutoGRAPHShell.UI.Modules.PropertiesRegistry.Controls
{
    /// <summary>
    /// Панель редактирования групповых свойств
    /// </summary>
    public partial class GroupEditingPropertiesControl : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>
        /// Обработка нажатия правой кнопки мыши
        /// </summary>
        /// <param name="sender">Объект, вызвавший данный метод</param>
        /// <param name="e">Аргумент, содержащий сведения о событии</param>
        private void HandleRightClickContextMenu(object sender, MouseEventArgs e)
        {
            // инициализация данных
            var tree = sender as TreeList;

            // проверка состояния кнопки мыши
            if (e.Button != MouseButtons.Right)
            {
                return;
            }

            // проверка состояния дерева
            if (tree.State != TreeListState.Regular)
            {
                // While the tree is in another state, such as editing or dragging, no menu is
                // shown.
                return;
            }

            // получение информации о положении мыши
            var mouseHit = tree.CalcHitInfo(e.Location);

            // проверка на попадание в область ноды
            if (mouseHit.Node == null)
            {
                return;
            }

            // проверка на нажатие не по выделенному узлу
            if (!tree.Selection.Contains(mouseHit.Node))
            {
                // проверка области нажатия
                switch (mouseHit.HitInfoType)
                {
                    // Only these areas select the clicked row; a click on any other part of an
                    // unselected row opens no menu.
                    case HitInfoType.Cell:
                    case HitInfoType.RowIndicator:
                    case HitInfoType.RowFooter:
                    case HitInfoType.Empty:
                        {
                            break;
                        }
                    default:
                        {
                            return;
                        }
                }

                // обработка режима мульти выбора
                if ((Control.ModifierKeys & Keys.Control) != Keys.Control
                    && (Control.ModifierKeys & Keys.Shift) != Keys.Shift)
                {
                    // выбор только по одной строке
                    tree.Selection.Clear();
                    tree.FocusedNode = mouseHit.Node;
                    // FocusedNode was set to mouseHit.Node just before, so this selects the
                    // clicked row.
                    this.treeList.FocusedNode.Selected = true;
                }
            }

            // отображение контекстного меню
            this.contextMenu.ShowPopup(tree.PointToScreen(e.Location));
        }

        /// <summary>
        /// Обработка нажатия кнопки мыши по ячейке
        /// </summary>
        /// <param name="sender">Объект, вызвавший данный метод</param>
        /// <param name="e">Аргумент, содержащий сведения о событии</param>
        private void HandleCellClick(object sender, MouseEventArgs e)
        {
            // проверка на режим множественного выбора
            if ((Control.ModifierKeys & Keys.Control) == Keys.Control)
            {
                return;
            }

            var tree = sender as TreeList;
            var mouseArgs = tree.CalcHitInfo(e.Location);
            var mouseNode = mouseArgs.Node;

            // проверка на пустую ячейку
            if (mouseNode == null)
            {
                return;
            }

            // блок условий отображения окна редактора ячейки
            if (mouseArgs.Column != this.valueColumn)
            {
                return;
            }

            // выбор ячейки по указателю мыши
            tree.FocusedNode = mouseArgs.Node;
            // The editor opens at the focused cell, so the node and column have to be set before
            // ShowEditor.
            tree.FocusedColumn = mouseArgs.Column;

            // отображение окна редактора ячейки значений по указателю мыши
            tree.ShowEditor();
        }

        /// <summary>
        /// Обработка события нажатия клавиши
        /// </summary>
        /// <param name="sender">Объект, вызвавший данный метод</param>
        /// <param name="e">Аргумент, содержащий сведения о событии</param>
        private void HandleKeyPressForward(object sender, KeyPressEventArgs e)
        {
            var data = this.treeList.GetDataRecordByNode(this.treeList.FocusedNode) as TreeDeviceProperty;

            // проверка на наличие данных для редактирования
            if (data == null)
            {
                return;
            }

            MarkDataDisableRow(data);

            // проверка на режим редактирования
            if (!IsReadOnlyProperty(data))
            {
                e.Handled = true;
                return;
            }

            // подготовка
            var key = e.KeyChar;

            // активация окна программы
            SetForegroundWindow(this.Handle);

            // ввод данных в ячейку
            SendKeys.SendWait(key.ToString(CultureInfo.InvariantCulture));
            // The original key press is consumed; only the replayed keystroke is passed on.
            e.Handled = true;
        }

        /// <summary>
        /// Обработка события нажатия клавиши
        /// </summary>
        /// <param name="sender">Объект, вызвавший данный метод</param>
        /// <param name="e">Аргумент, содержащий сведения о событии</param>
        private void HandleKeyDownCopyPaste(object sender, KeyEventArgs e)
        {
            // проверка на нажатие комбинации Ctrl + V
            if (e.KeyCode != Keys.V || !e.Control)
            {
                return;
            }

            var data = this.treeList.GetDataRecordByNode(this.treeList.FocusedNode) as TreeDeviceProperty;

            // проверка на наличие данных для вставки
            if (data == null)
            {
                return;
            }

            MarkDataDisableRow(data);

            // проверка на режим редактирования
            if (IsReadOnlyProperty(data))
            {
                // редактирование ячейки
                data.Value = Clipboard.GetText();
                // The clipboard text is assigned raw first; CorrectByType then adjusts it to the
                // property type.
                data.CorrectByType();
                // PostEditor runs inside BeginUpdate/EndUpdate so that the tree repaints once
                // after the value changes.
                this.treeList.BeginUpdate();
                this.treeList.PostEditor();
                this.treeList.EndUpdate();
            }

            // проверка на наличие строки в списке
            if (IsReadOnlyProperty(data) && this.modifiedIds.Contains(data.ID) == false)
            {
                this.modifiedIds.Add(data.ID);
            }

            e.Handled = true;
        }

        /// <summary>
        /// Проверка на тип свойства, значение которого вводится с клавиатуры
        /// </summary>
        /// <param name="data">Данные</param>
        /// <returns>Значение</returns>
        private static Boolean IsReadOnlyProperty(TreeDeviceProperty data)
        {
            // Returns true for types whose value is typed as text; despite the name, these are the
            // editable ones that the key and paste handlers let through.
            switch (data.Type)
            {
                case PropType.String:
                case PropType.Number:
                case PropType.Speed:
                case PropType.Length:
                case PropType.Width:
                case PropType.Diameter:
                case PropType.Order:
                case PropType.ProjectNumber:
                    {
                        return true;
                    }
            }

            return false;
        }

        /// <summary>
        /// Обработка нажатия пункта меню копирования
        /// </summary>
        /// <param name="sender">Объект, вызвавший данный метод</param>
        /// <param name="e">Аргумент, содержащий сведения о событии</param>
        private void OnCopyToClipboardItemClick(object sender, ItemClickEventArgs e)
        {
            // копирование значений в буфер обмена
            this.treeList.CopyToClipboard();
        }

        /// <summary>
        /// Обработка нажатия пункта меню выбора свойства
        /// </summary>
        /// <param name="sender">Объект, вызвавший данный метод</param>
        /// <param name="e">Аргумент, содержащий сведения о событии</param>
        private void OnSelectPropertyItemClick(object sender, ItemClickEventArgs e)
        {
            // инициализация данных
            var data = this.treeList.GetDataRecordByNode(this.treeList.FocusedNode) as TreeDeviceProperty;

            // проверка на наличие данных
            if (data != null)
            {
                MarkDataDisableRow(data);
            }
        }

        /// <summary>
        /// Обработка события смены выбранной строки
        /// </summary>
        /// <param name="sender">Объект, вызвавший данный метод</param>
        /// <param name="e">Аргумент, содержащий сведения о событии</param>
        private void OnFocusedNodeChanged(object sender, EventArgs e)
        {
            // проверка уровня выбранного узла
            if ((int)GetNodeSecurityLevel(this.treeList.FocusedNode) >= 2)
            {
                this.SelectFocusedProperty();
            }
        }

        /// <summary>
        /// Обработка выбора свойства в выбранной строке
        /// </summary>
        private void SelectFocusedProperty()
        {
            // инициализация данных
            var data = this.treeList.GetDataRecordByNode(this.treeList.FocusedNode) as TreeDeviceProperty;

            // проверка наличия данных
            if (data == null)
            {
                return;
            }

            MarkDataDisableRow(data);

            // проверка на наличие редактирования
            if (!EditPropertyTable(data, PropType.Undefined))
            {
                return;
            }

            // блокирования обновления данных
            this.treeList.BeginUpdate();

            // отображение состояния свойства
            this.treeList.RefreshCell(this.treeList.FocusedNode, this.valueColumn);

            // разблокирование обновления данных
            this.treeList.EndUpdate();

            // проверка на наличие строки в списке
            if (this.modifiedIds.Contains(data.ID) == false)
            {
                this.modifiedIds.Add(data.ID);
            }
        }

        /// <summary>
        /// Обработка события при изменении темы.
        /// </summary>
        /// <param name="sender">Объект, вызвавший данный метод</param>
        /// <param name="e">Аргумент, содержащий сведения о событии.</param>
        private void OnLookAndFeelChanged(object sender, EventArgs e)
        {
            // инициализация данных
            var laf = (UserLookAndFeel)sender;

            // изменение цвета обрамления
            this.UpdateHighlightColor(laf);
        }

        /// <summary>
        /// Обновление цвета выделения строки по теме.
        /// </summary>
        /// <param name="sender">Поставщик темы</param>
        private void UpdateHighlightColor(ISkinProvider sender)
        {
            // инициализация данных
            var skin = CommonSkins.GetSkin(sender);
            var color = skin.Colors[CommonColors.Highlight];

            // изменение цвета строки для редактирования
            this.highlightColor = Color.FromArgb(40, color);
        }

        /// <summary>
        /// Обработка отображения свойства для редактирования
        /// </summary>
        /// <param name="node">Строка для редактирования</param>
        private void SetHoveredNode(TreeListNode node)
        {
            // проверка наличия нового выделения
            if (this.hoveredNode == node)
            {
                return;
            }

            // инициируем отрисовку новой строки
            var oldRow = this.hoveredNode;
            // The field is updated before the repaint so that OnGetCustomNodeCellStyle paints the
            // old row plain and the new row highlighted.
            this.hoveredNode = node;
            // The old row is repainted to clear its tint; either node may be null, for example
            // when the cursor enters from outside or leaves the tree.
            this.treeList.RefreshNode(oldRow);
            this.treeList.RefreshNode(this.hoveredNode);
        }

        /// <summary>
        /// Обработка перемещения мыши
        /// </summary>
        /// <param name="sender">Объект, вызвавший данный метод</param>
        /// <param name="e">Аргумент, содержащий сведения о событии</param>
        private void OnTreeListMouseMove(object sender, MouseEventArgs e)
        {
            // инициализация данных
            var node = this.treeList.CalcHitInfo(e.Location).Node;

            // отображения строки редактирования
            this.SetHoveredNode(node);
        }

        /// <summary>
        /// Обработка события при уходе курсора с области панели
        /// </summary>
        /// <param name="sender">Объект, вызвавший данный метод</param>
        /// <param name="e">Аргументы события</param>
        private void OnTreeListMouseLeave(object sender, EventArgs e)
        {
            // отображения строки редактирования
            this.SetHoveredNode(null);
        }

        /// <summary>
        /// Обработка создания отображения строки
        /// </summary>
        /// <param name="sender">Объект, вызвавший данный метод</param>
        /// <param name="e">Аргумент, содержащий сведения о событии</param>
        private void OnGetCustomNodeCellStyle(object sender, GetCustomNodeCellStyleEventArgs e)
        {
            // отображение строки редактирования
            if (e.Node == this.hoveredNode)
            {
                e.Appearance.BackColor = this.highlightColor;
            }
        }

        /// <summary>
        /// Обработка события редактирования фильтра
        /// </summary>
        /// <param name="sender">Объект, вызвавший данный метод</param>
        /// <param name="e">Аргумент, содержащий сведения о событии</param>
        private void OnFilterChanged(object sender, EventArgs e)
        {
            // обработка ввода фильтра
            ApplyFilter((TreeList)sender);
        }

        /// <summary>
        /// Фильтрация дерева
        /// </summary>
        /// <param name="tree">Дерево</param>
        private static void ApplyFilter(TreeList tree)
        {
            // получения признака ввода фильтра
            var isValueEmpty = string.IsNullOrWhiteSpace(tree.FindFilterText);

            // фильтр не установлен
            if (isValueEmpty)
            {
                // An empty or whitespace-only filter leaves node visibility as it is.
                return;
            }

            // инициализация данных
            var filter = FilterNodeOperation.GetInstance(tree.FindFilterText);

            // обработка дерева
            tree.NodesIterator.DoOperation(filter);

            // обработка всего дерева
            ResetNodeVisibility(tree);
        }

        /// <summary>
        /// Отображения всего дерева свойств
        /// </summary>
        /// <param name="tree">Дерево</param>
        private static void ResetNodeVisibility(TreeList tree)
        {
            // обработка первого объекта фильтра
            var firstNode = tree.Nodes.FirstNode;

            // Only the first root node is examined; if the filter hid it, nothing beneath it is
            // restored.
            if (!firstNode.Visible)
            {
                return;
            }

            foreach (TreeListNode groupNode in firstNode.Nodes)
            {
                if (!groupNode.Visible || groupNode.HasChildren == false)
                {
                    continue;
                }

                // A group that stays visible but has no visible children would show as an empty
                // branch, so its whole subtree is shown again instead.
                if (!groupNode.Nodes.Any(v => v.Visible))
                {
                    ShowNodeTree(groupNode.Nodes);
                }
            }
        }

        /// <summary>
        /// Отображение свойств
        /// </summary>
        /// <param name="nodes">Свойства</param>
        private static void ShowNodeTree(IEnumerable nodes)
        {
            foreach (TreeListNode node in nodes)
            {
                node.Visible = true;
                // Recursion stops at any node that already has a visible child, so the filter's
                // result below that point is kept.
                if (node.HasChildren && node.Nodes.Any(v => v.Visible) == false)
                {
                    ShowNodeTree(node.Nodes);
                }
            }
        }

        /// <summary>
        /// Обработка события фильтра
        /// </summary>
        /// <param name="sender">Объект, вызвавший данный метод</param>
        /// <param name="e">Аргумент, содержащий сведения о событии</param>
        private void OnFilterNode(Object sender, FilterNodeEventArgs e)
        {
            // получения признака ввода фильтра
            var isValueEmpty = string.IsNullOrWhiteSpace(e.Node.TreeList.FindFilterText);

            // фильтр не установлен
            if (isValueEmpty)
            {
                return;
            }

            // Setting Handled means the tree's own filtering does not run for this node, so this
            // visibility is what remains for it.
            e.Node.Visible = e.IsFitDefaultFilter;
            e.Handled = true;

            // обработка родительских объектов
            if (e.IsFitDefaultFilter)
            {
                // Every ancestor of a match is expanded, up to the root, so that the match can be
                // seen without opening branches by hand.
                ExpandAncestors(e.Node);
            }
        }

        /// <summary>
        /// Раскрытие родительских свойств
        /// </summary>
        /// <param name="node">Свойство</param>
        private static void ExpandAncestors(TreeListNode node)
        {
            // обработка свойства
            for (var parentNode = node; parentNode != null; parentNode = parentNode.ParentNode)
            {
                if (!parentNode.Expanded)
                {
                    parentNode.Expanded = true;
                }
            }
        }
    }
}
