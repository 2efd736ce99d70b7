/*
 * Collects UI helpers for icon-and-text drawing, address and week-date formatting, binary
 * serialization, and building parameter trees and tinted element images from the shell.
 * SerializeToBytes and DeserializeFromBytes share one static SharpSerializer, and a byte array
 * reads back only with the same compress flag it was written with. BuildTreeParameters passes one
 * shared list through two Rows calls, so a parameter ID present in both sets is listed once.
 * GetElementImages renders every element's two images through RenderTintedImage with one reused
 * ImageAttributes.
 */
#region Usings

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.IO.Compression;
using System.Linq;
using AddressBaseAga2;
using AGInterfaces;
using AGInterfaces.Extenders;
using AutoGRAPHMonitor.UI;
using Polenter.Serialization;

#endregion

internal static class ImageExtensions
{
	static ImageExtensions()
	{
		// Type names written to the stream carry no assembly version, culture or public key token.
		settings = new SharpSerializerBinarySettings
		{
			IncludeAssemblyVersionInTypeName = false,
			IncludeCultureInTypeName = false,
			IncludePublicKeyTokenInTypeName = false
		};
		serializer = new SharpSerializer(settings);
	}

	private static readonly SharpSerializerBinarySettings settings;

	private static readonly SharpSerializer serializer;

	public static void DrawIconWithText(this Graphics g, Rectangle r, Font f, Brush b, 
	                                    Image img, string txt)
	{
		var indent = 1;
		// The lock blocks other code that locks this same image instance while it is measured and
		// drawn.
		if (img != null) lock (img)
		{
			// The icon is drawn only when the rectangle is at least as wide as the image, and
			// always at 16x16; indent then becomes 18, so with r.Left = 10 the icon sits at x = 11
			// and the text starts at x = 28.
			if (r.Width >= img.Width)
			{
				g.DrawImage(img, r.Left + indent, r.Top, 16, 16);
				indent += 17;
			}
		}

		if (string.IsNullOrEmpty(txt)) return;

		SizeF size = g.MeasureString(txt, f);

		// Clamps the text box to the space left; e.g. r.Width 100, indent 18 and a measured width
		// of 120 give 82.
		if (size.Width > r.Width - indent)
			size.Width = r.Width - indent;

		g.DrawString(txt, f, b, new RectangleF(r.Left + indent, r.Top, size.Width, size.Height));
	}

	public static string FormatAddress(this ResultFindAddress address, bool withRegion)
	{
		// Null gives "". An empty street drops the street and house, but the region is still
		// appended, so the result then starts with ", ". Street "Lenina", House "5", City "X" with
		// the region gives "Lenina, д. 5, X р-н".
		return address == null
			? ""
			: (string.IsNullOrEmpty(address.Street)
				? ""
				: address.Street + (!string.IsNullOrEmpty(address.House) ? ", д. " + address.House : null))
			  + (withRegion ? ", " + address.City + " р-н" : null);
	}

	public static DateTime GetWeekStart(this DateTime dt)
	{
		// Drops the time of day and steps back to Monday; a Sunday goes back 6 days and a Monday
		// stays.
		return dt.Date.AddDays( -dt.GetDaysSinceMonday() );
	}

	public static int GetDaysSinceMonday(this DateTime date)
	{
		switch (date.DayOfWeek)
		{
			case DayOfWeek.Monday:    return 0;
			case DayOfWeek.Tuesday:   return 1;
			case DayOfWeek.Wednesday: return 2;
			case DayOfWeek.Thursday:  return 3;
			case DayOfWeek.Friday:    return 4;
			case DayOfWeek.Saturday:  return 5;
			case DayOfWeek.Sunday:    return 6;
			// Reached only for a DayOfWeek value cast from an integer outside the seven named
			// days.
			default: throw new InvalidDataException(); 
		}
	}

	public static byte[] SerializeToBytes(this object o, bool compress)
	{
		if (o == null) return null;
		try
		{
			MemoryStream ms = new MemoryStream();
			// With compression, the serializer writes through gzip into ms; without it, it writes
			// to ms directly.
			Stream gzStream = compress ? new GZipStream(ms, CompressionMode.Compress) : (Stream)ms;
			serializer.Serialize(o, gzStream);
			if (compress)
				(gzStream as GZipStream).Flush();
			// Closing finishes the gzip stream and closes ms; MemoryStream.ToArray still returns
			// its bytes after close.
			gzStream.Close();

			return ms.ToArray();
		}
		catch
		{
			// Any serialization error is swallowed, so null means either a null input or a
			// failure.
			return null;
		}			
	}

	public static T DeserializeFromBytes<T>(this byte[] array, bool compress)
	{
		if (array == null) return default(T);
		try
		{
			using (MemoryStream ms = new MemoryStream(array))
			{
				if (!compress) return (T)serializer.Deserialize(ms);

				// Decompresses the whole stream in 1 KB chunks into a separate buffer, which is
				// rewound before deserializing.
				MemoryStream decomprMS = new MemoryStream();
				using (var bs = new GZipStream(ms, CompressionMode.Decompress))
				{
					var buffer = new Byte[1024];
					int length;
					while ((length = bs.Read(buffer, 0, buffer.Length)) > 0)
						decomprMS.Write(buffer, 0, length);
				}
				decomprMS.Position = 0;
				return (T)serializer.Deserialize(decomprMS);
			}
		}
		catch
		{
			// A read failure, a flag mismatch or a failed cast to T all end here as default(T).
			return default(T);
		}
	}

	public static TreeParametersContainer BuildTreeParameters(this IAutoGRAPHShell ctrl, Guid deviceId)
	{
		// Only the first module entry in the dictionary is used; a null or empty result becomes an
		// empty array.
		Dictionary<ModuleInfo, DevPrmsGroupInfo[]> colls = ctrl.GetDeviceDataHandlersDevPrmInfo(deviceId, DevPrmsType.All, ImagesSize.Small);
		if (colls == null) colls = new Dictionary<ModuleInfo, DevPrmsGroupInfo[]>();

		KeyValuePair<ModuleInfo, DevPrmsGroupInfo[]> handler_prms = colls.FirstOrDefault();
		DevPrmsGroupInfo[] variables = handler_prms.Value;
		if (variables == null)
			variables = new DevPrmsGroupInfo[0];

		Dictionary<ModuleInfo, DevPrmsGroupInfo[]> calcThetas = ctrl.GetDeviceDataHandlersDevPrmInfo(deviceId, DevPrmsType.CalcThetas, ImagesSize.Small);
		if (calcThetas == null) calcThetas = new Dictionary<ModuleInfo, DevPrmsGroupInfo[]>();

		KeyValuePair<ModuleInfo, DevPrmsGroupInfo[]> calcThetas_prms = calcThetas.FirstOrDefault();
		DevPrmsGroupInfo[] thetas = calcThetas_prms.Value;
		if (thetas == null)
			thetas = new DevPrmsGroupInfo[0];

		List<ParmItem> items = new List<ParmItem>();
		// Regular parameters get role false and calculated ones true; both calls add into the same
		// items list.
		var prms = items.Rows(variables, false);
		var calcThetasPrms = items.Rows(thetas, true);

		return new TreeParametersContainer(prms, calcThetasPrms, items);
	}

	/// <summary>
	/// Entries that are not DevPrmInfo become group nodes with a fresh GUID ID, and their children
	/// point to that ID through ParentID. DevPrmInfo entries become top-level items. Both kinds are
	/// sorted by caption.
	/// </summary>
	private static Dictionary<string, ParmItem> Rows(this List<ParmItem> dest, IEnumerable<DevPrmsGroupInfo> collection, bool role)
	{
		var items = new Dictionary<string, ParmItem>();
		var groups = new Dictionary<string, string>();

		foreach (var prms in collection.OrderBy(p => p.caption))
		{
			DevPrmInfo prm = prms as DevPrmInfo;

			if (prm == null)
			{
				string parentID;
				// Groups with the same caption merge into one node within a call, but the lookup
				// is per call, so the second call adds its own group node.
				if (!groups.TryGetValue(prms.caption, out parentID))
				{
					Guid new_id = Guid.NewGuid();
					parentID = new_id.ToString();
					var item = new ParmItem(null, false)
					           {
						           ID = parentID, 
						           Name = prms.caption
					           };
					groups.Add(prms.caption, item.ID);
					dest.Add(item);
				}
				// A group with a null array keeps its node but gets no children.
				if (prms.devPrmInfoArray == null) continue;
				foreach (var prm_item in prms.devPrmInfoArray.OrderBy(p => p.caption))
				{
					var _item = new ParmItem(prm_item, role)
					           {
						           ID = prm_item.name, 
						           Name = prm_item.caption, 
						           ParentID = parentID
					           };
					if (!dest.Any(r => r.ID == _item.ID))
						dest.Add(_item);
					// A name repeated within one call makes Dictionary.Add throw, even when dest
					// already skipped that ID.
					items.Add(_item.ID, _item);
				}
			}
			else
			{
				var item = new ParmItem(prm, role)
				           {
					           ID = prm.name, 
					           Name = prm.caption
				           };
				if (!dest.Any(r => r.ID == item.ID))
					dest.Add(item);
				items.Add(item.ID, item);
			}
		}

		return items;
	}

	public static Dictionary<GroupOrElementInfo, ElementImage> GetElementImages(this IAutoGRAPHShell ctrl, ElementType elemType, Func<GroupOrElementInfo, bool> filter = null)
	{
		ImageCollection[] ics = ((AGInterfaces.UI.IAutoGRAPHShell)ctrl).GetModuleImages(elemType);
		var svg_small_imgs = ics[0];
		var bmp_small_imgs = ics[2];
		// The image stored under the empty key is the fallback whenever an element's own image is
		// missing.
		Image bmp_small_img = bmp_small_imgs.Images[string.Empty];
		var svg_small_imgs_size = new Rectangle(0, 0, svg_small_imgs.ImageSize.Width, svg_small_imgs.ImageSize.Height);
		Image svg_small_img = svg_small_imgs.Images[string.Empty];
		var bmp_small_imgs_size = new Rectangle(0, 0, bmp_small_imgs.ImageSize.Width, bmp_small_imgs.ImageSize.Height);
		IEnumerable<GroupOrElementInfo> elements = ctrl.GetElementNodes(elemType, default(Guid), true);

		IEnumerable<GroupOrElementInfo> _elements = filter != null ? elements.Where(filter) : elements;
		// ToDictionary runs eagerly inside the using block, so every render finishes before ia is
		// disposed.
		using (var ia = new ImageAttributes())
		{
			return _elements.ToDictionary(e => e
			                              , e =>
			                                {
				                                MainImageProps img_props = ctrl.GetImageProps(elemType, e.GUID);

				                                // Without image properties, the element gets an
				                                // empty name, hue 0 and the untinted fallback
				                                // images.
				                                if (img_props == null)
					                                return new ElementImage("", 0, bmp_small_img, svg_small_img);

				                                var props = img_props;
				                                return new ElementImage(props.image, img_props.hue, 
				                                                             props.RenderTintedImage(ia, bmp_small_imgs.Images[props.image], bmp_small_img, bmp_small_imgs_size),
				                                                             props.RenderTintedImage(ia, svg_small_imgs.Images[props.image], svg_small_img, svg_small_imgs_size));

			                                });
		}
	}

	public static Image RenderTintedImage(this MainImageProps imgProps, ImageAttributes ia,
	                                      Image svgImage, Image bitmap, Rectangle rect)
	{
		// The first image parameter is preferred, and the second is used only when it is null.
		Image img = svgImage ?? bitmap;
		Image outimg = new Bitmap(img.Width, img.Height);
		using (var g = Graphics.FromImage(outimg))
		{
			// The hue integer is read as an ARGB color, and it replaces whatever matrix the shared
			// ia held before.
			ia.SetColorMatrix(ColorExtenders.getColorMatrix(Color.FromArgb(imgProps.hue)));
			// Only the region given by the collection's ImageSize is copied, to the same place in
			// an output sized like the source image.
			g.DrawImage(img, rect, rect.Left, rect.Top, rect.Width, rect.Height, GraphicsUnit.Pixel, ia);
		}
		return outimg;
	}
}
