/*
 * Shared caption, group flag and image for toolbar items. Both serializers skip Image, so it
 * travels through ImageBase64 instead, which encodes it as PNG Base64 on read and decodes it into
 * a new Bitmap on write.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace AutoGRAPHUserPanel.Settings
{
	public abstract class ItemSettingsBase
	{
		[MsgPack.Serialization.MessagePackIgnore]
		[Polenter.Serialization.ExcludeFromSerialization]
		public Image Image { get; set; }

		public string ImageBase64
		{
			get
			{
				if (Image != null)
				{
					using (MemoryStream stream = new MemoryStream())
					{
						// Saved as PNG whatever the source format was, so every read re-encodes
						// the image.
						Image.Save(stream, ImageFormat.Png);
						return Convert.ToBase64String(stream.ToArray());
					}
				}
				else
				{
					return null;
				}
			}
			set
			{
				// Null, empty or whitespace clears Image; a malformed string throws from
				// Convert.FromBase64String and leaves Image unchanged.
				if (!string.IsNullOrWhiteSpace(value))
				{
					using (MemoryStream stream = new MemoryStream(Convert.FromBase64String(value)))
					{
						// The bitmap is read while the stream is open and copied, so the stream
						// can be disposed after construction.
						using (Bitmap source = new Bitmap(stream))
						{
							Image = new Bitmap(source);
						}
					}
				}
				else
				{
					Image = null;
				}

			}
		}

		public string Caption { get; set; }

		public bool BeginGroup { get; set; }

		public ItemSettingsBase()
		{

		}

		protected ItemSettingsBase(Image image, string caption, bool beginGroup)
		{
			Image = image;
			Caption = caption;
			BeginGroup = beginGroup;
		}
	}
}
