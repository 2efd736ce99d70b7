/*
 * Handles user interaction with the group-editing property tree: mouse clicks open cell editors
 * and the context menu, key presses and Ctrl+V feed text into properties, and hovering and the
 * search box drive highlighting and filtering. Each edit records the property ID in
 * changedGroupIds, and SaveGroupProperties later turns those IDs into registry writes and then
 * empties the list. Binary values come from a file picked in openFileDialog. Hover state is kept
 * in highlightedNode and highlightColor, which the cell-style handler reads on each repaint.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using AGInterfaces;
using AutoGRAPHShell.UI.Classes;
using DevExpress.LookAndFeel;
using DevExpress.Skins;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;

namespace AutoGRAPHShell.UI.Modules.PropertiesRegistry.Controls
{
  public partial class GroupEditingPropertiesControl : XtraUserControl
  {
    /// <summary>
    /// Returns true only when a file was chosen, was at most 10,000,000 bytes and was read without
    /// an exception. In that case prop.Value becomes a RegistryPropertyBinaryData holding the bytes
    /// and the file name. Cancelling the dialog, an oversized file or any exception returns false
    /// and leaves prop.Value as it was.
    /// </summary>
    private bool ImportBinaryProperty(DeviceProperty prop)
    {
      // Фильтр файлов в зависимости от типа свойства
      if (prop.Type == PropType.Binary)
        openFileDialog.Filter = StringDecoder.DecodeString("", 60080);
      else
        openFileDialog.Filter = StringDecoder.DecodeString("", 62693);
      // Только при открытии файла
      if (openFileDialog.ShowDialog(this) != DialogResult.OK)
        return false;
      try
      {
        using (Stream fileStream = openFileDialog.OpenFile())
        {
          // Размер файла больше установленного максимума
          if (fileStream.Length > 10000000L)
          {
            XtraMessageBox.Show(this, StrFileTooLarge, StrWarning,
              MessageBoxButtons.OK, MessageBoxIcon.Warning);
            return false;
          }
          // The buffer is sized from the stream length, which the check above limits to 10,000,000
          // bytes, so a 10,000,001-byte file gets the warning before any array is allocated.
          var content = new byte[fileStream.Length];
          var result = new RegistryPropertyBinaryData();
          // Запись двоичного файла
          fileStream.Read(content, 0, content.Length);
          result.content = content;
          // Only the file name is stored, so C:\data\fw.bin is saved as fw.bin.
          result.name = Path.GetFileName(openFileDialog.FileName);
          prop.Value = result;
          return true;
        }
      }
      catch (Exception)
      {
      }
      return false;
    }

    /// <summary>
    /// Each changed ID is looked up in treeDeviceProperties, and its backing property goes into one
    /// of two maps keyed by the tree node's ID: table values go to newTable and all other values go
    /// to newProps. A map holds one property per node, so if two changed properties share a node,
    /// the later one replaces the earlier. The ID list is cleared even when both maps stay empty.
    /// </summary>
    private void SaveGroupProperties()
    {
      // Созданные свойства для элемента
      var newProps = new Dictionary<Guid, RegistryProperty[]>();
      var newTable = new Dictionary<Guid, RegistryProperty[]>();
      // По списку объектов для записи
      foreach (var id in changedGroupIds)
      {
        // Отфильтровать по номеру элемента
        var p = treeDeviceProperties.FirstOrDefault(item => item.ID == id);
        if (p.Value is PropertyTable)
          newTable[p.Node.ID] = new[] {p.BackingProperty};
        else
          newProps[p.Node.ID] = new [] { p.BackingProperty };
      }
      // Если есть новые свойства
      if (newProps.Any())
      {
        // Values are written first and then, if targetDirectory is set, moved into it.
        // PropsChanged is set by each non-empty map.
        autoGraphShell.PropertiesRegistry.SetProps(elementType, newProps, true);
        // 28.09.2017 - Если папка задана, то переместить туда свойство
        if (!string.IsNullOrWhiteSpace(targetDirectory))
          autoGraphShell.PropertiesRegistry.MovePropsToDirectory(elementType, true, newProps, targetDirectory);
        // Свойства изменились
        PropsChanged = true;
      }
      // Если есть новые таблицы
      if (newTable.Any())
      {
        autoGraphShell.PropertiesRegistry.SetPropsTable(elementType, newTable);
        // 01.09.2017 - Если папка задана, то переместить туда свойство
        if (!string.IsNullOrWhiteSpace(targetDirectory))
          autoGraphShell.PropertiesRegistry.MovePropsTableToDirectory(elementType, true, newTable, targetDirectory);
        // Свойства изменились
        PropsChanged = true;
      }
      // Очистить список объектов для записи
      changedGroupIds.Clear();
    }

    private void OnTreeItemClick(object sender, ItemClickEventArgs e)
    {
      ClearSelectedProperties(treeList);
    }

    private void OnTreeMouseDown(object sender, MouseEventArgs e)
    {
      // Only a right click while the tree is in TreeListState.Regular and over a node is handled
      // here.
      var tree = (TreeList) sender;
      var treeState = tree.State;
      if ((e.Button != MouseButtons.Right) ||
          (treeState != TreeListState.Regular)) return;
      var info = tree.CalcHitInfo(e.Location);
      if (info.Node == null) return;
      // Right-clicking a node that is already selected keeps the whole selection and opens the
      // menu for it.
      if (tree.Selection.Contains(info.Node))
      {
        contextMenu.ShowPopup(tree.PointToScreen(e.Location));
      }
      // Выделенная колонка ячейка
      else if (info.HitInfoType == HitInfoType.Cell || info.HitInfoType == HitInfoType.RowIndicator ||
               info.HitInfoType == HitInfoType.RowIndent || info.HitInfoType == HitInfoType.Row)
      {
        // Убрать выделение, если не нажаты ctrl и shift
        if ((Control.ModifierKeys & Keys.Control) != Keys.Control &&
            (Control.ModifierKeys & Keys.Shift) != Keys.Shift)
        {
          // Очистить
          tree.Selection.Clear();
          // выделить
          tree.FocusedNode = info.Node;
          // Выделить
          treeList.FocusedNode.Selected = true;
        }
        // Without Ctrl or Shift, the selection is replaced by the clicked node. With either key
        // held, the selection is kept. Right-clicking other parts of a node opens no menu.
        contextMenu.ShowPopup(tree.PointToScreen(e.Location));
      }
    }

    private void OnTreeMouseClickEdit(object sender, MouseEventArgs e)
    {
      // A click with Ctrl held is left to the tree's default handling and opens no editor.
      if ((Control.ModifierKeys & Keys.Control) == Keys.Control)
        return;
      var tree = (TreeList) sender;
      var info = tree.CalcHitInfo(e.Location);
      var node = info.Node;
      if (node == null) return;
      // Только колонка значения
      if (info.Column != valueColumn) return;
      // Сфокусировать ячейку
      tree.FocusedNode = info.Node;
      // Focusing the clicked value cell first makes ShowEditor open on that cell rather than on
      // the previously focused one.
      tree.FocusedColumn = info.Column;
      // Отобразить редактор
      tree.ShowEditor();
    }

    private void OnTreeKeyPress(object sender, KeyPressEventArgs e)
    {
      // The focused property is prepared for editing. For the types accepted by IsNonEditableType,
      // the typed character is sent again through SendKeys after SetForegroundWindow is called
      // with this control's handle.
      var prop = treeList.GetDataRecordByNode(treeList.FocusedNode) as TreeDeviceProperty;
      if (prop == null) return;
      PreparePropertyForEdit(prop);
      if (IsNonEditableType(prop))
      {
        // Установить фокус на текущее окно
        SetForegroundWindow(Handle);
        // Послать клавишу в окно
        SendKeys.SendWait(e.KeyChar.ToString(CultureInfo.InvariantCulture));
      }
      // The key press is consumed in every case where a focused property exists.
      e.Handled = true;
    }

    /// <summary>
    /// Only Ctrl+V on a focused property is handled and consumed. Every other key returns before
    /// e.Handled is set, so the tree processes it normally.
    /// </summary>
    private void OnTreeKeyDown(object sender, KeyEventArgs e)
    {
      // 09.10.2017 Произошло нажатие ctrl клавиша
      var ctrlDown = e.Control;
      // Мнемоника клавиши вставки (paste)
      switch (e.KeyCode)
      {
        // Скопировать данные из буфера обмена
        case Keys.V:
        {
          // Только при нажатом ctrl
          if (!ctrlDown)
            return;
          // Свойство элемента
          var prop = treeList.GetDataRecordByNode(treeList.FocusedNode) as TreeDeviceProperty;
          if (prop == null)
            return;
          PreparePropertyForEdit(prop);
          if (IsNonEditableType(prop))
          {
            // Значение из буфера обмена
            prop.Value = Clipboard.GetText();
            // Перечитать текст 
            prop.CorrectByType();
            // The pasted, type-corrected value is posted to the tree while updates are suspended.
            // The ID is then recorded once so it is saved later.
            treeList.BeginUpdate();
            treeList.PostEditor();
            treeList.EndUpdate();
          }
          // Изменить свойство
          if(IsNonEditableType(prop) && !changedGroupIds.Contains(prop.ID))
            changedGroupIds.Add(prop.ID);
          break;
        }
        default:
          return;
      }
      e.Handled = true;
    }

    /// <summary>
    /// Returns true for exactly eight types, the ones that key presses and Ctrl+V act on. Binary,
    /// table and all other types return false.
    /// </summary>
    private static bool IsNonEditableType(TreeDeviceProperty prop)
    {
      switch (prop.Type)
      {
          case PropType.Text:
          case PropType.Integer:
          case PropType.Double:
          case PropType.Message:
          case PropType.Password:
          case PropType.ListOfStringsEditable:
          case PropType.ListOfNumericsEditable:
          case PropType.Time:
            return true;
          default:
            return false;
      }
    }

    private void OnCopyItemClick(object sender, ItemClickEventArgs e)
    {
      treeList.CopyToClipboard();
    }

    private void OnResetItemClick(object sender, ItemClickEventArgs e)
    {
      // Reset only runs PreparePropertyForEdit on the focused property and adds nothing to
      // changedGroupIds.
      var prop = treeList.GetDataRecordByNode(treeList.FocusedNode) as TreeDeviceProperty;
      if (prop != null)
        PreparePropertyForEdit(prop);
    }


    /// <summary>
    /// Editing runs only when the focused node's security level is FULL or higher. At lower levels
    /// nothing happens.
    /// </summary>
    private void OnUpdateMenuState(object sender, EventArgs e)
    {
      // Только в режиме редактирования
      if (GetNodeSecurityLevel(treeList.FocusedNode) >= AGInterfaces.Classes.SecurityLevel.FULL)
        ApplyEditedProperties();
    }

    private void ApplyEditedProperties()
    {
      var propTableNode = treeList.GetDataRecordByNode(treeList.FocusedNode) as TreeDeviceProperty;
      TreeDeviceProperty prop;
      if ((prop = propTableNode) == null)
        return;
      PreparePropertyForEdit(prop);
      // Редактировать значение свойства
      if (!EditPropertyValue(prop, PropType.None))
        return;
      // Обновить диалог
      treeList.BeginUpdate();
      // Only the value cell of the focused node is refreshed after a successful edit. If
      // EditPropertyValue returns false, nothing is refreshed or recorded.
      treeList.RefreshCell(treeList.FocusedNode, valueColumn);
      // Обновить диалог
      treeList.EndUpdate();
      // The ID is recorded only once, so repeated edits of the same property do not add
      // duplicates.
      if (changedGroupIds.Contains(prop.ID))
        return;
      changedGroupIds.Add(prop.ID);
    }

    private void OnSkinChanged(object sender, EventArgs e)
    {
      UpdateHighlightColor((UserLookAndFeel) sender);
    }

    private void UpdateHighlightColor(ISkinProvider provider)
    {
      // Цвет выделения текущей темы оформления
      var color = CommonSkins.GetSkin(provider).Colors[CommonColors.Highlight];
      // An alpha of 40 out of 255 turns the skin's highlight color into a faint translucent tint.
      highlightColor = System.Drawing.Color.FromArgb(40, color);
    }

    private void OnTreeMouseHover(object sender, MouseEventArgs e)
    {
      // The node under the cursor becomes the highlighted node, or null when the cursor is over no
      // node.
      SetHighlightedNode(treeList.CalcHitInfo(e.Location).Node);
    }

    private void OnTreeMouseLeave(object sender, EventArgs e)
    {
      SetHighlightedNode(null);
    }

    /// <summary>
    /// Only the cells of the hovered node get the tint. All other cells keep their default
    /// appearance.
    /// </summary>
    private void OnTreeGetCellStyle(object sender, GetCustomNodeCellStyleEventArgs e)
    {
      // Подсветить узел под курсором
      if (e.Node == highlightedNode)
        e.Appearance.BackColor = highlightColor;
    }

    private void OnTreeFilterChanged(object sender, EventArgs e)
    {
      ApplyNodeFilter((TreeList) sender);
    }

    private static void ApplyNodeFilter(TreeList tl)
    {
      // If the search text is blank, the method returns early and node visibility from the
      // previous filter is left as it is.
      var findText = tl.FindFilterText;
      // Фильтр не задан
      if (string.IsNullOrWhiteSpace(findText)) return;
      // The filter operation runs over every node, and then UpdateMatchingNodeVisibility applies
      // its result to the tree.
      var operation = FilterNodeOperation.GetInstance(findText);
      tl.NodesIterator.DoOperation(operation);
      UpdateMatchingNodeVisibility(tl);
    }
  }
}
