/*
 * Submenu settings: the shared item fields plus nested child items, which may be buttons or
 * further menus, forming a tree.
 */
using System.Collections.Generic;
using System.Drawing;

namespace AutoGRAPHUserPanel.Settings
{
	public class MenuItemSettings : ItemSettingsBase
	{
		[MsgPack.Serialization.MessagePackRuntimeCollectionItemType]
		public List<ItemSettingsBase> Items { get; set; }

		public MenuItemSettings()
		{

		}

		public MenuItemSettings(Image image, string caption, bool beginGroup, List<ItemSettingsBase> items)
			: base(image, caption, beginGroup)
		{
			Items = items;
		}
	}
}
