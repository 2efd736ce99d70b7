using System.Drawing;
using System.Globalization;
using System.Resources;

namespace AutoGRAPHUserPanel.UI.Properties
{
	/// <summary>
	/// The pictures of the toolbar editor: BitmapOne for a new button, BitmapTwo for a new menu,
	/// BitmapThree for an item without picture.
	/// </summary>
	internal static class Resources
	{
		private static ResourceManager resourceMan;

		internal static ResourceManager ResourceManager
		{
			get
			{
				if (resourceMan == null)
					resourceMan = new ResourceManager("AutoGRAPHUserPanel.UI.Properties.Resources", typeof(Resources).Assembly);
				return resourceMan;
			}
		}

		internal static CultureInfo Culture { get; set; }

		internal static Bitmap BitmapOne => (Bitmap)ResourceManager.GetObject("BitmapOne", Culture);

		internal static Bitmap BitmapTwo => (Bitmap)ResourceManager.GetObject("BitmapTwo", Culture);

		internal static Bitmap BitmapThree => (Bitmap)ResourceManager.GetObject("BitmapThree", Culture);
	}
}
