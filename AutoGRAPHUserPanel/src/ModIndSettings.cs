/*
 * Module-level settings that hold the user toolbar as a list of items, which MsgPack stores with
 * each item's runtime type.
 */
using AGInterfaces;
using AutoGRAPHUserPanel.Settings;
using System.Collections.Generic;
using System.Drawing;

namespace AutoGRAPHUserPanel
{
	public class ModIndSettings : IAutoGRAPHSettings
	{
		public string[] Descriptions => new[] { "User toolbar settings for this module." };

		public Image Image => null;

		[MsgPack.Serialization.MessagePackRuntimeCollectionItemType]
		public List<ItemSettingsBase> Items { get; set; }
	}
}
