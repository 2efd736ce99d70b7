/*
 * Extension helpers for saved UI state and small utilities. They clamp a stored options form size
 * to a bounds rectangle, serialize a DesktopStore and write it only when the bytes differ from the
 * file, create a new randomly named directory, and pick the most specific exception from a faulted
 * task. Saving runs GetBytes, then Write, which hands off to FileExtenders.Write.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using System.Drawing;

using AutoGRAPHShell.Classes;
using AGInterfaces.UI;

namespace AutoGRAPHShell.UI.Extenders
{
	#region DesktopStoreExtenders

	public static class DesktopStoreExtenders
	{
		/// <summary>
		/// Width and height are clamped independently, and layout widths are checked against the
		/// clamped width. Only the size of bounds is used, not its position. Example: formSize
		/// 1600x900 with bounds 1280x1024 gives 1280x900, and leftLayoutWidth 1400 becomes 1280.
		/// </summary>
		public static void trimFormSize(this OptionsFormStore optionsFormStore, Rectangle bounds)
		{
			Size formSize = optionsFormStore.formSize;
			int width = formSize.Width;
			int height = formSize.Height;

			if (width > bounds.Width)
			{
				width = bounds.Width;
			}
			if (height > bounds.Height)
			{
				height = bounds.Height;
			}
			if (optionsFormStore.leftLayoutWidth > width)
			{
				optionsFormStore.leftLayoutWidth = width;
			}
			if (optionsFormStore.middleLayoutWidth > width)
			{
				optionsFormStore.middleLayoutWidth = width;
			}
			optionsFormStore.formSize = new Size(width, height);
		}

		public static void SaveDesktopStore(this DesktopStore desktopStore, string fileName)
		{
			Write(GetBytes(desktopStore), fileName);
		}

		public static byte[] GetBytes(this DesktopStore desktopStore)
		{
			// The output format comes from GlobalSettings.serializerXmlSettings.
			Polenter.Serialization.SharpSerializer sharpSerializer = new Polenter.Serialization.SharpSerializer(GlobalSettings.serializerXmlSettings);
			MemoryStream memoryStream = new MemoryStream();
			try
			{
				sharpSerializer.Serialize(desktopStore, memoryStream);
				return memoryStream.ToArray();
			}
			catch (Exception ex)
			{
				GlobalSettings.LogError("DesktopStore serialization fault !", ex);
				// After a logged failure, callers receive an empty array, and SaveDesktopStore
				// passes it on to Write.
				return new byte[0];
			}
			finally
			{
				if (memoryStream != null)
				{
					((IDisposable)memoryStream).Dispose();
				}
			}
		}

		private static void Write(byte[] data, string fileName)
		{
			// Identical content is not rewritten, but the whole existing file is read to compare
			// it.
			if (File.Exists(fileName) && data.SequenceEqual(File.ReadAllBytes(fileName)))
			{
				return;
			}
			FileExtenders.Write(data, fileName, true);
		}
	}

	#endregion

	#region DirectoryExtenders

	public static class DirectoryExtenders
	{
		public static string GetTempPath(string baseDir)
		{
			string path;
			// Path.GetRandomFileName is retried until the combined path is not an existing
			// directory.
			do
			{
				path = Path.Combine(baseDir, Path.GetRandomFileName());
			}
			while (Directory.Exists(path));

			// CreateDirectory also creates baseDir if it is missing.
			Directory.CreateDirectory(path);
			return path;
		}
	}

	#endregion

	#region ExceptionExtenders

	public static class ExceptionExtenders
	{
		/// <summary>
		/// Returns null for tasks that completed or were cancelled. For faulted tasks it prefers
		/// the first exception in the AggregateException, then its InnerException, then the
		/// aggregate itself.
		/// </summary>
		public static Exception TaskException(this System.Threading.Tasks.Task task)
		{
			if (!task.IsFaulted)
			{
				return null;
			}
			if (task.Exception == null)
			{
				return null;
			}
			if (task.Exception.InnerExceptions != null && task.Exception.InnerExceptions.Any())
			{
				return task.Exception.InnerExceptions[0];
			}
			return task.Exception.InnerException ?? task.Exception;
		}
	}

	#endregion
}
