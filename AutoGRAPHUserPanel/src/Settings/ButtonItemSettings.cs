/*
 * Toolbar button settings: the shared caption, image and group flag plus one action, which is
 * stored with its concrete action type.
 */
using System;
using System.Drawing;

namespace AutoGRAPHUserPanel.Settings
{
	public class ButtonItemSettings : ItemSettingsBase
	{
		[MsgPack.Serialization.MessagePackRuntimeType]
		public ActionSettingsBase Action { get; set; }

		public ButtonItemSettings()
		{

		}

		public ButtonItemSettings(Image image, string caption, bool beginGroup, ActionSettingsBase actionSettings)
			: base(image, caption, beginGroup)
		{
			Action = actionSettings;
		}
	}
}
