using System.Collections.Generic;
using System.Linq;
using AGInterfaces.UI;
using DevExpress.XtraBars;

namespace AutoGRAPHUserPanel.UI.Form
{
	public partial class UserPanelSettingsForm
	{
		/// <summary>
		/// Редактируемый элемент бара. The action edited for the item being left is kept in it
		/// first; the editor then shows the new item (or is cleared for null).
		/// </summary>
		private BarItem currentItem
		{
			get { return _currentItem; }
			set
			{
				updateItemActionModel();
				_currentItem = value;
				showItemSettings(value);
				updateItemActionEditor();
			}
		}

		/// <summary>
		/// Caption for a new item: the base caption numbered one past those items of the same kind
		/// already on the bar or in its menus (e.g. "Кнопка 1", "Кнопка 2").
		/// </summary>
		private string createNewCaption<T>(string baseCaption)
		{
			var captions = new HashSet<string>(findItems<T>(barMain.ItemLinks).Select(item => item.Caption));
			var number = 1;
			while (captions.Contains(baseCaption + " " + number))
				number++;
			return baseCaption + " " + number;
		}

		/// <summary>
		/// Puts the saved items on the bar, each top-level one in RootItemPaintStyle, followed by
		/// the "Create" submenu that adds new top-level items in front of it.
		/// </summary>
		private void UserPanelSettingsForm_GetControlSettings(object sender, ControlSettingsEventArgs e)
		{
			var controlData = e.SettingsObject as ModIndSettings;

			if (controlData == null) return;

			currentItem = null;
			barMain.ItemLinks.Clear();

			foreach (var item in getBarItems(controlData.Items))
			{
				item.PaintStyle = RootItemPaintStyle;
				barMain.ItemLinks.Add(item);
			}

			barMain.ItemLinks.Add(createAddMenu(barMain.ItemLinks));
		}
	}
}
