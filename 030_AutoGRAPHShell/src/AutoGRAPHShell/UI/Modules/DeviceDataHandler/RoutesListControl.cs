/*
 * Edits a list of routes and the ordered geofences linked to each one, in three panes: a grid of
 * routes bound through bs to routesList, a tree of all geofences loaded from the shell
 * (treeListFilter), and a flat tree of the focused route's geofences (treeListGeofences) backed by
 * currGeoFencesDS. The module hands routesList in through GetControlSettings, Load binds it and
 * fetches geofences, and SetControlSettings returns it. The middle list is a working copy: its
 * GUIDs are written into a route only when focus leaves it, before copy or delete, and when
 * settings are saved. Every entry's ID is kept equal to its list position, which the reorder, drop
 * and reselect code relies on.
 */
using AGInterfaces;
using AGInterfaces.Extenders;
using AGInterfaces.UI;
using AutoGRAPHShell.Classes;
using AutoGRAPHShell.Extenders;
using AutoGRAPHShell.Modules.DeviceDataHandler;
using AutoGRAPHShell.Modules.ElementSelector;
using AutoGRAPHShell.UI.Controls;
using AutoGRAPHShell.UI.Extenders;
using AutoGRAPHShell.UI.Modules.ElementSelector;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using Polenter.Serialization;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;

#pragma warning disable IDE0051 // Remove unused private members
namespace AutoGRAPHShell.UI.Modules.DeviceDataHandler
{
	/// <summary>
	/// Элемент отображения для редактирования маршрута
	/// </summary>
	public partial class RoutesListControl : ModuleControl
	{
		#region Variables
		/// <summary>
		/// список маршрутов
		/// </summary>
		private List<Route> routesList;

		/// <summary>
		/// оболочка приложения
		/// </summary>
		internal AGInterfaces.IAutoGRAPHShell Shell;

		/// <summary>
		/// геозоны, связанные с выбранным маршрутом
		/// </summary>
		public List<ElementTreeListNode> currGeoFencesDS;

		/// <summary>
		/// список, из которого начато перетаскивание
		/// </summary>
		private TreeList dragFromNode;

		/// <summary>
		/// Used as both the log text and the message box text when PasteRoute fails.
		/// </summary>
		[Translatable]
		public string str_CantPaste = "Не удалось вставить маршрут из буфера обмена";

		public RepositoryItemButtonEdit buttonEdit = new RepositoryItemButtonEdit { Name = "buttonEdit" };

		/// <summary>
		/// Shared by every icon draw; its colour matrix is overwritten with the node's hue just
		/// before each tinted DrawImage call.
		/// </summary>
		private readonly ImageAttributes imageAttributes = new ImageAttributes();
		#endregion

		#region Constructors
		/// <summary>
		/// Конструктор
		/// </summary>
		public RoutesListControl()
		{
			// Shell and routesList are not set here; they arrive later from outside, and
			// RequestGeofences does nothing while Shell is null.
			InitializeComponent();
		}
		#endregion

		#region Implementation
		/// <summary>
		/// обработчик события получения настроек от модуля
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void RouteListForm_GetControlSettings(object sender, ControlSettingsEventArgs e)
		{
			// routesList takes the same List instance as the settings object, so grid edits change
			// that list directly.
			if (e.SettingsObject is RoutesSettings settings)
			{
				routesList = settings.RoutesList;
			}
		}

		/// <summary>
		/// currGeoFencesDS reaches a route only on focus change, so the focused route's current
		/// geofence order is flushed here before the list is handed back.
		/// </summary>
		private void RouteListForm_SetControlSettings(object sender, ControlSettingsEventArgs e)
		{
			if (e.SettingsObject is RoutesSettings settings)
			{
				if (gridView.GetFocusedRow() is Route focRoute)
					focRoute.GeoFences = currGeoFencesDS.Select(r => r.GUID).ToList();
				settings.RoutesList = routesList;
			}
		}

		/// <summary>
		/// обработчик события формирования формы.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void RouteListForm_Load(object sender, EventArgs e)
		{
			// загружаем список маршрутов и отображения сетки
			bs.DataSource = routesList;
			// bs is bound first so that gridView already has a focused row when RequestGeofences
			// looks for one.
			RequestGeofences();
		}

		/// <summary>
		/// загружаем список элементов
		/// </summary>
		private void RequestGeofences()
		{
			if (Shell == null)
				return;
			// These delegates let the list extenders look up names, serial numbers, node info and
			// images for each geofence node.
			var gp = new GetElementProps(Shell.PropertiesRegistry.GetProps);
			var gsn = new GetSerialNo(Shell.GetSerialNumber);
			var gen = new GetElementNodeInfo(Shell.GetElementNodeInfo);
			var imgp = new GetImageProps(Shell.GetImageProps);
			// The first geofence image collection serves as SelectImageList for both trees and is
			// the icon source in treeListFilter_CustomDrawNodeImages.
			var ic = ((AGInterfaces.UI.IAutoGRAPHShell)Shell).GetModuleImages(ElementType.Geofence)[0];
			var geofences = Shell.GetElementNodes(ElementType.Geofence, default(Guid), true);
			var geofenceList = new List<ElementTreeListNode>();
			// A null result from the shell leaves the right tree bound to an empty list.
			if (geofences != null)
			{
				// id starts at 1 and is passed by reference so CreateList can advance it while
				// building nodes.
				int id = 1;
				var gl = ElementTreeListNodeExtenders.CreateList(geofences, false, false, ref id, null, null, null, null, null, true, null);
				gl.SetNamesAndNumbers(ElementType.Geofence, gp, gsn, gen);
				gl.SetImageIndexes(ElementType.Geofence, imgp, ic);
				geofenceList.AddRange(gl);
			}
			treeListFilter.DataSource = geofenceList;
			treeListFilter.ExpandAll();
			treeListFilter.SelectImageList = ic;
			treeListGeofences.SelectImageList = ic;
			// The middle tree is unbound first, so it stays empty when no route row is focused.
			treeListGeofences.DataSource = null;
			if (gridView.GetFocusedRow() is Route route)
			{
				currGeoFencesDS = GetTree(route.GeoFences);
				treeListGeofences.DataSource = currGeoFencesDS;
			}
			groupControl.Controls.Add(treeListGeofences);
		}

		/// <summary>
		/// реакция на выбор строки с маршрутом. Перезагружается список геозон
		/// по выбранному маршруту
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void gridView_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
		{
			// The leaving route is saved before EnableGroups rebuilds currGeoFencesDS for the new
			// row; reversing the order would store the new route's list into the old one.
			if (gridView.GetRow(e.PrevFocusedRowHandle) is Route route)
				route.GeoFences = currGeoFencesDS.Select(r => r.GUID).ToList();
			EnableGroups();
		}

		/// <summary>
		/// блочим доступ к элементам, если мы не можем работать
		/// </summary>
		private void EnableGroups()
		{
			// With no focused route, currGeoFencesDS keeps its previous list, but the tree shows
			// nothing and both panels and both arrow buttons are disabled.
			treeListGeofences.DataSource = null;
			if (gridView.GetFocusedRow() is Route route)
			{
				groupControl.Enabled = true;
				groupControl1.Enabled = true;
				buttonMoveDown.Enabled = true;
				buttonMoveUp.Enabled = true;
				currGeoFencesDS = GetTree(route.GeoFences);
				treeListGeofences.DataSource = currGeoFencesDS;
			}
			else
			{
				groupControl.Enabled = false;
				groupControl1.Enabled = false;
				buttonMoveDown.Enabled = false;
				buttonMoveUp.Enabled = false;
			}
		}

		/// <summary>
		/// добавляет геозоны из списка в список геозон для маршрута
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void treeListFilter_DoubleClick(object sender, EventArgs e)
		{
			AddGeoFences(-1);
		}

		private void button_Add_Click(object sender, EventArgs e)
		{
			AddGeoFences(-1);
		}

		/// <summary>
		/// функция добавления в список геозон, связанных с маршрутом
		/// </summary>
		/// <param name="insertIndex">позиция в списке геозон, связанных с маршрутом для вставки новых
		/// геозон. -1 - вставка в конец списка</param>
		private void AddGeoFences(int insertIndex = -1)
		{
			// Only Element entries of the right tree's selection are taken; groups and other
			// records are skipped. The same geofence can be added more than once, each time as a
			// separate copy.
			var added = new List<ElementTreeListNode>();
			foreach (var n in treeListFilter.Selection)
			{
				var elem = (treeListFilter.GetDataRecordByNode(n) as ElementTreeListNode);
				if (elem == null || elem.Type != GroupNodeType.Element)
					continue;
				if (gridView.GetFocusedRow() is Route route)
				{
					// добавляем новую
					var geofence = GeofenceCopy(elem, currGeoFencesDS.Count);

					if (insertIndex == -1)
						// вставка в конец
						currGeoFencesDS.Add(geofence);
					else
						// вставка в список
						// увеличиваем позицию для следующей вставки
						currGeoFencesDS.Insert(insertIndex++, geofence);

					// запоминаем список добавленных элементов
					added.Add(geofence);
				}
			}
			// корректируем ID добавленных(или пород глубинной копии) элементов
			ReloadGeofencesIds();
			// пытаемся выбрать добавленные
			treeListGeofences.RefreshDataSource();
			// Selection is restored by the renumbered IDs, because the added objects are the same
			// references that were just renumbered.
			treeListGeofences.Selection.Clear();
			if (added.Count > 0)
				treeListGeofences.FocusedNode = treeListGeofences.FindNodeByKeyID(added[0].ID);
			foreach (var q in added)
			{
				treeListGeofences.Selection.Add(treeListGeofences.FindNodeByKeyID(q.ID));
			}
		}

		/// <summary>
		/// сделать глубинную копию узла с геозоной
		/// </summary>
		/// <param name="e"></param>
		/// <param name="c"></param>
		/// <returns></returns>
		private ElementTreeListNode GeofenceCopy(ElementTreeListNode e, int c)
		{
			// After the deep copy, the GUID and hue are set from the source, and ParentID -1 with
			// Type Element makes it a top-level leaf in the flat middle list.
			var geofence = e.CloneObject();
			geofence.GUID = e.GUID;
			geofence.ID = c;
			geofence.ParentID = -1;
			geofence.Type = GroupNodeType.Element;
			geofence.hue = e.hue;
			return geofence;
		}

        private void gridView_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            // The plain EditorButton has the Ellipsis kind and opens the caption editor for the
            // route description; Close deletes rows.
            switch (e.Button.Kind)
            {
                case ButtonPredefines.Ellipsis:
                {
                        if (gridView.GetFocusedRow() is not Route focRoute)
                            return;
                        // PostEditor then HideEditor commits any name typed in the cell before the
                        // dialog opens.
                        gridView.PostEditor();
						gridView.HideEditor();
						var deviceMulti = new DeviceMultiCaption(string.Empty);
						deviceMulti.LoadMultiCaption(focRoute.description);
						var multiCaptionConstructor = new ConstructorEditCaptionForm { RightToLeft = RightToLeft };
						TranslateExtendersUi.TranslateForm(multiCaptionConstructor);
						multiCaptionConstructor.multiCaption = deviceMulti;
						multiCaptionConstructor.ShowDialog(this);
						// Closing the dialog without changes leaves description untouched.
						if (!multiCaptionConstructor.modified)
							return;
						focRoute.description = deviceMulti.CreateStore();
						return;
					}
					case ButtonPredefines.Close:
					{
                        if (gridView.GetFocusedRow() is Route focRoute)
                        {
                            focRoute.GeoFences = currGeoFencesDS.Select(r => r.GUID).ToList();
                        }
						// The focus handler is detached during deletion so that focus moving
						// between rows cannot write the current geofence list into another route;
						// EnableGroups is passed as the callback that reloads the panes.
						this.gridView.FocusedRowChanged -= new FocusedRowChangedEventHandler(this.gridView_FocusedRowChanged);
						GridViewExtenders.DeleteSelectedRowsOnKey<Route>(gridView, routesList, new KeyEventArgs(Keys.Delete), view => EnableGroups());
						this.gridView.FocusedRowChanged += new FocusedRowChangedEventHandler(this.gridView_FocusedRowChanged);

						break;
					}
			}
		}
        #endregion

        #region Drawing
        /// <summary>
        /// рисуем пиктограммы геозон с учётом их цвета
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void treeListFilter_CustomDrawNodeImages(object sender, CustomDrawNodeImagesEventArgs e)
		{
			// Group nodes and non-ElementTreeListNode records keep default drawing; for the rest,
			// Handled suppresses it, so nothing is drawn if the tree has no image collection.
			if (!(((TreeList)sender).GetDataRecordByNode(e.Node) is ElementTreeListNode geofence) || geofence.Type == GroupNodeType.Group)
				return;
			e.Handled = true;
			DevExpress.Utils.ImageCollection ic1 = (DevExpress.Utils.ImageCollection)((TreeList)sender).SelectImageList;
			if (ic1 == null)
				return;
			Image currIcon = e.SelectImageIndex >= 0 ? ic1.Images[e.SelectImageIndex] : null;
			switch (geofence.Type)
			{
				// A prototype draws the base "Geofence" image, then the tinted node icon shrunk
				// inside it, with k scaling offsets to the icon width against 32 px: a 32 px icon
				// lands at offset (3,5) sized 26x26, a 16 px icon at offset (1,2) sized 13x13.
				case GroupNodeType.Prototype:
					Image geofenceIcon = ic1.Images["Geofence"];
					// The lock serialises use of the shared Image instance with any other code
					// that locks the same object.
					lock (geofenceIcon)
						e.Graphics.DrawImage(geofenceIcon, e.SelectImageLocation);
					if (currIcon == null)
						return;
					float k = currIcon.Width / 32f;
					imageAttributes.SetColorMatrix(geofence.hue.getColorMatrix());
					e.Graphics.DrawImage(currIcon, new Rectangle((int)(e.SelectImageLocation.X + 3f * k), (int)(e.SelectImageLocation.Y + 5f * k), (int)(currIcon.Width - 6f * k), (int)(currIcon.Height - 6f * k)),
						0, 0, currIcon.Width, currIcon.Height, GraphicsUnit.Pixel, imageAttributes);
					return;

				// Plain elements draw their icon at full size with the hue tint.
				case GroupNodeType.Element:
					if (currIcon == null)
						return;
					imageAttributes.SetColorMatrix(geofence.hue.getColorMatrix());
					e.Graphics.DrawImage(currIcon, new Rectangle(e.SelectImageLocation.X, e.SelectImageLocation.Y, currIcon.Width, currIcon.Height),
						0, 0, currIcon.Width, currIcon.Height, GraphicsUnit.Pixel, imageAttributes);
					return;

				default:
					return;
			}
		}

		/// <summary>
		/// реакция на ввод текста в строке поиска node
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void treeListFilter_FilterNode(object sender, FilterNodeEventArgs e)
		{
			// Empty or whitespace find text leaves filtering to the tree's default behaviour.
			bool bAllPass = string.IsNullOrWhiteSpace(e.Node.TreeList.FindFilterText);
			if (bAllPass)
				return;
			e.Handled = true;
			// A matching node is shown and its ancestors are expanded so the match is reachable; a
			// non-matching node is hidden.
			e.Node.Visible = e.IsFitDefaultFilter;
			if (e.IsFitDefaultFilter)
				CheckParentExpanded(e.Node);
		}

		/// <summary>
		/// функция рекурсивного раскрытия родителей для элемента списка
		/// </summary>
		/// <param name="node"></param>
		private static void CheckParentExpanded(TreeListNode node)
		{
			// Expands the given node and every ancestor up to the root; the root's null parent
			// ends the recursion.
			if (node == null)
				return;
			if (!node.Expanded)
				node.Expanded = true;
			CheckParentExpanded(node.ParentNode);
		}
        #endregion

        /// <summary>
        /// обработчик нажатий на кнопки со стрелками в списке элементов
        /// геозон, выбранных для связанных маршрутов
        /// переносим элементы в списке треклиста
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void treeListGeofences_ButtonClick(object sender, ButtonPressedEventArgs e)
		{
			switch (e.Button.Kind)
			{
				case ButtonPredefines.SpinUp:
				{
					if (!(treeListGeofences.GetDataRecordByNode(treeListGeofences.FocusedNode) is ElementTreeListNode l))
						return;
					// Swapping relies on ID equalling the position: in [A0,B1,C2] with C focused,
					// index 2 and prevId 1 find B; the removes and inserts give [A,C,B], and the
					// IDs are then swapped to match. At the top, prevId -1 matches nothing and the
					// method returns.
					int index = currGeoFencesDS.IndexOf(l);
					int prevId = index - 1;
					var e3 = currGeoFencesDS.FirstOrDefault(r => r.ID == prevId);
					if (e3 == null)
						return;
					currGeoFencesDS.Remove(l);
					currGeoFencesDS.Remove(e3);
					currGeoFencesDS.Insert(prevId, l);
					currGeoFencesDS.Insert(index, e3);
					l.ID = prevId;
					e3.ID = index;
					treeListGeofences.RefreshDataSource();
					treeListGeofences.FocusedNode = treeListGeofences.FindNodeByKeyID(prevId);
					return;
				}
				case ButtonPredefines.SpinDown:
				{
					if (!(treeListGeofences.GetDataRecordByNode(treeListGeofences.FocusedNode) is ElementTreeListNode l))
						return;
					// With A focused in [A0,B1,C2], nextId 1 finds B; the steps give [B,A,C]. The
					// last entry has no next ID and is left in place.
					int index = currGeoFencesDS.IndexOf(l);
					int nextId = index + 1;
					var e3 = currGeoFencesDS.FirstOrDefault(r => r.ID == nextId);
					if (e3 == null)
						return;
					currGeoFencesDS.Remove(l);
					currGeoFencesDS.Remove(e3);
					currGeoFencesDS.Insert(index, e3);
					currGeoFencesDS.Insert(nextId, l);
					l.ID = nextId;
					e3.ID = index;
					treeListGeofences.RefreshDataSource();
					treeListGeofences.FocusedNode = treeListGeofences.FindNodeByKeyID(nextId);
					return;
				}
				case ButtonPredefines.Close:
					if (treeListGeofences.FocusedNode == null)
						return;
					// After deleting the focused node, the remaining IDs are renumbered to their
					// positions.
					treeListGeofences.DeleteNode(treeListGeofences.FocusedNode);
					ReloadGeofencesIds();
					treeListGeofences.RefreshDataSource();
					break;
			}
		}

		private void treeListGeofences_DragOver(object sender, DragEventArgs e)
		{
			// Only dragged tree nodes are accepted, always as a move.
			e.Effect = DragDropEffects.None;
			if (e.Data.GetDataPresent(typeof(TreeListNode)))
				e.Effect = DragDropEffects.Move;
		}

		/// <summary>
		/// Hit-tests the current mouse position rather than the drop point passed in the event. Bit
		/// 4 of KeyState is the Shift key; with Shift the target becomes the hit node's parent,
		/// which is null for a top-level node.
		/// </summary>
		private TreeListNode GetTargetNodeForDrop(TreeList tree, int keyState)
		{
			TreeListHitInfo hitInfo = tree.CalcHitInfo(tree.PointToClient(Control.MousePosition));
			if (hitInfo.Node == null)
				return null;
			if ((keyState & 4) != 0)
				return hitInfo.Node.ParentNode;
			return hitInfo.Node;
		}

		private void treeListGeofences_DragDrop(object sender, DragEventArgs e)
		{
			if (e.Effect == DragDropEffects.Move)
			{
				// From the right tree, geofences are inserted before the drop target, since its ID
				// equals its position, or appended when dropped on empty space.
				if (dragFromNode == treeListFilter)
				{
					TreeListNode targetNode = GetTargetNodeForDrop((TreeList)sender, e.KeyState);
					if (targetNode != null)
					{
						var targetData = treeListGeofences.GetDataRecordByNode(targetNode) as ElementTreeListNode;
						AddGeoFences(targetData.ID);
					}
					else
						AddGeoFences(-1);
				}
				else if (dragFromNode == treeListGeofences)
				{
					// Reordering inside the list: in [A0,B1,C2,D3], dragging A onto C gives
					// insertIndex 2, minus 1 for A lying before C, plus 1 because all dragged
					// nodes were at or before C, so [B,C,A,D]. Dragging D onto B gives index 1 and
					// [A,D,B,C].
					TreeListNode targetNode = GetTargetNodeForDrop((TreeList)sender, e.KeyState);
					int insertIndex = 0;
					int targetId = -1;
					if (targetNode != null)
					{
						var targetData = treeListGeofences.GetDataRecordByNode(targetNode) as ElementTreeListNode;
						insertIndex = targetData.ID;
						targetId = targetData.ID;
					}
					List<ElementTreeListNode> draggingNodes = treeListGeofences.Selection.Cast<TreeListNode>()
						.Select(n => treeListGeofences.GetDataRecordByNode(n) as ElementTreeListNode).ToList();
					// Dropping a single node onto itself changes nothing.
					if (draggingNodes.Count == 1 && targetId == draggingNodes[0].ID)
						return;
					bool moveAfter = targetId != -1 && draggingNodes.Max(r => r.ID) <= insertIndex;
					foreach (ElementTreeListNode m in draggingNodes)
					{
						if (targetId != -1 && m.ID < targetId)
							insertIndex--;
					}
					if (moveAfter)
						insertIndex++;
					foreach (ElementTreeListNode m in draggingNodes)
						currGeoFencesDS.Remove(m);
					if (targetId == -1)
					{
						currGeoFencesDS.AddRange(draggingNodes);
					}
					else
					{
						// Clamping guards InsertRange after the removals have shortened the list.
						if (insertIndex > currGeoFencesDS.Count)
							insertIndex = currGeoFencesDS.Count;
						currGeoFencesDS.InsertRange(insertIndex, draggingNodes);
					}
					// Renumbering makes the IDs positions again before the moved nodes are
					// reselected by ID.
					ReloadGeofencesIds();
					treeListGeofences.RefreshDataSource();
					treeListGeofences.Selection.Clear();
					if (draggingNodes.Count > 0)
						treeListGeofences.FocusedNode = treeListGeofences.FindNodeByKeyID(draggingNodes[0].ID);
					foreach (ElementTreeListNode m in draggingNodes)
						treeListGeofences.Selection.Add(treeListGeofences.FindNodeByKeyID(m.ID));
				}
			}
			// The effect and drag source are cleared after every drop, so the next drag starts
			// fresh.
			e.Effect = DragDropEffects.None;
			dragFromNode = null;
		}

		/// <summary>
		/// Restores the rule that each linked geofence's ID equals its index; SpinUp, SpinDown,
		/// drops and FindNodeByKeyID depend on it.
		/// </summary>
		private void ReloadGeofencesIds()
		{
			int c = 0;
			foreach (var q in currGeoFencesDS)
				q.ID = c++;
		}

		private void treeListFilter_DragOver(object sender, DragEventArgs e)
		{
			// The full geofence tree never accepts drops.
			e.Effect = DragDropEffects.None;
		}

		private void treeListGeofences_BeforeDragNode(object sender, BeforeDragNodeEventArgs e)
		{
			// Both trees share this handler; the recorded source tells DragDrop whether to add
			// copies or reorder.
			dragFromNode = sender as TreeList;
		}

		private void treeListGeofences_MouseDown(object sender, EventArgs e)
		{
			// Clicking empty space, with no node under the mouse, clears the selection; keyState 0
			// avoids the Shift parent substitution.
			if (GetTargetNodeForDrop((TreeList)sender, 0) == null)
				((TreeList)sender).Selection.Clear();
		}

		private void treeListGeofences_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode != Keys.Delete)
				return;
			// Deletes every selected node, then renumbers the remaining IDs to their positions.
			treeListGeofences.DeleteSelectedNodes();
			ReloadGeofencesIds();
			treeListGeofences.RefreshDataSource();
			e.Handled = true;
		}

		private void gridControl_KeyDown(object sender, KeyEventArgs e)
		{
			switch (e.KeyCode)
			{
				// Ctrl+C and Ctrl+V copy and paste the focused route; plain C or V fall through to
				// the grid.
				case Keys.C:
					if (!e.Control)
						return;
					CopyRoute();
					e.Handled = true;
					return;
				case Keys.V:
					if (!e.Control)
						return;
					PasteRoute();
					e.Handled = true;
					return;
				case Keys.Insert:
					// Unlike Delete, this passes the key straight to the helper without saving
					// geofences, detaching the focus handler or supplying a callback.
					GridViewExtenders.DeleteSelectedRowsOnKey<Route>(gridView, routesList, e, null);
					return;
				case Keys.Delete:
					// Same sequence as the Close button: save the focused route, detach the focus
					// handler while rows are removed, and let EnableGroups reload.
					if (gridView.GetFocusedRow() is Route focRoute)
						focRoute.GeoFences = currGeoFencesDS.Select(r => r.GUID).ToList();
					this.gridView.FocusedRowChanged -= new FocusedRowChangedEventHandler(this.gridView_FocusedRowChanged);
					GridViewExtenders.DeleteSelectedRowsOnKey<Route>(gridView, routesList, e, view => EnableGroups());
					this.gridView.FocusedRowChanged += new FocusedRowChangedEventHandler(this.gridView_FocusedRowChanged);
					return;
			}
		}

		/// <summary>
		/// копирует выбранный маршрут в буфер обмена
		/// </summary>
		private void CopyRoute()
		{
			using (var stream = new MemoryStream())
			{
				if (!(gridView.GetFocusedRow() is Route route))
					return;
				// Flushes the middle list into the route first, so the copy carries the geofence
				// order on screen.
				route.GeoFences = currGeoFencesDS.Select(r => r.GUID).ToList();
				new SharpSerializer(GlobalSettings.serializerXmlSettings).Serialize(route, stream);
				try
				{
					// The route travels as serialized bytes in the Serializable clipboard format,
					// which PasteRoute reads back; clipboard errors are logged and shown.
					Clipboard.SetData(DataFormats.Serializable, stream.ToArray());
				}
				catch (Exception ex)
				{
					GlobalSettings.LogError("Ошибка копирования маршрута в буфер обмена", ex, (object[])null);
					XtraMessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
				}
			}
		}

		/// <summary>
		/// вставляет маршрут из буфера обмена в конец списка
		/// </summary>
		private void PasteRoute()
		{
			try
			{
				// Clipboard data that is not a byte array is ignored silently.
				if (Clipboard.GetData(DataFormats.Serializable) is byte[] data)
				{
					using (var stream = new MemoryStream(data))
					{
						var route = new SharpSerializer(GlobalSettings.serializerXmlSettings).Deserialize(stream) as Route;
						if (route == null)
						{
							GlobalSettings.LogWarn("В буфере обмена нет маршрута");
							return;
						}
						// Fresh GUIDs keep the pasted route from sharing identity with the route
						// it was copied from.
						route.RouteGuid = Guid.NewGuid();
						route.RouteReserveGuid = Guid.NewGuid();
						routesList.Add(route);
						gridControl.RefreshDataSource();
						// Moving focus to the appended row lets the focus handler store the
						// previous route's list and load the pasted one.
						gridView.MoveLast();
					}
				}
			}
			catch (Exception ex)
			{
				// Any failure, including a deserialization error, is logged and reported with the
				// same translatable text.
				GlobalSettings.LogError(str_CantPaste, ex, (object[])null);
				XtraMessageBox.Show(str_CantPaste, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}
	}
}
