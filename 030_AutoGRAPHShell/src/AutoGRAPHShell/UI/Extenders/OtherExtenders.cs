/*
 * Extension helpers for the shell UI: deep-copying an image collection, collecting typed
 * containers from a module's controls, building and finding offline store file paths for a schema,
 * and building the data source list for a lookup editor. getSourceItems reads the viewer's trips
 * selector and database GUIDs, resolves each to module info through the shell, sorts them, and
 * turns them into captioned items with an optional leading autoselect entry.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using AutoGRAPHShell.UI.Classes;
using AGInterfaces;
using AGInterfaces.Extenders;
using AGInterfaces.UI;
using AGInterfaces.UI.ModuleProviders;
using AutoGRAPHShell.Classes;
using AutoGRAPHShell.Modules.OnlineDeviceProvider;
using DryIoc;
using System.IO;

namespace AutoGRAPHShell.UI.Extenders
{
	public static partial class OtherExtenders
	{
		/// <summary>
		/// Each image is cloned while locked on the source image, so the copy holds its own Image
		/// objects and keeps each image's key.
		/// </summary>
		public static ImageCollection createCopy(this ImageCollection images)
		{
			 var result = new ImageCollection();
			 result.ImageSize = images.ImageSize;
			 for (var i = 0; i < images.Images.Count; ++i)
			 {
				var img = images.Images[i];
                lock (img)
				{
                    result.AddImage((Image)img.Clone(), images.Images.KeyOf(i));
                }    
			 }
			 return result;
		}
		/// <summary>
		/// Returns null, not an empty array, both when the module has no controls and when no
		/// container is collected; null entries in the control list are skipped.
		/// </summary>
		public static Control[] getModuleContainers<T>(this InstalledModule iModule) where T : Control
		{
			var controls = iModule.GetModuleControls();
			if (controls == null)
				return null;

			var result = new List<T>();
			foreach (var control in controls.Where(e => e != null))
				tro<T>(control, result, 1);

			return result.Count > 0 ? result.ToArray() : null;
		}
		public static string getOfflineStoreFileName(this HostEndPoint server, string dataFolder, Guid schemaGUID, string userLogin)
		{
			// Slashes and the DSC character become dashes so host and login add no path segments;
			// for example host "a/b", port 80 and login "u" give "<guid>-a-b-80-u.bin" inside
			// dataFolder.
			var server_escaped = server.hostName.Replace('/', '-').Replace(GlobalSettings.DSC, '-');
			var user_escaped = userLogin.Replace('/', '-').Replace(GlobalSettings.DSC, '-');
			return Path.Combine(dataFolder, schemaGUID.ToString() + "-" + server_escaped + "-" + server.port + "-" + user_escaped + ".bin");
		}
		public static string[] getOfflineStoreFileNames(this Guid schemaGUID, string dataFolder)
		{
			// Returned names are lower-cased, so comparing them with a name from
			// getOfflineStoreFileName needs the same lower-casing.
			return Directory.EnumerateFiles(dataFolder, schemaGUID.ToString() + "*.bin", SearchOption.TopDirectoryOnly).Select(e => e.ToLower()).ToArray();
		}
		public static LookUpEditItem[] getSourceItems(IAutoGRAPHShell shellProvider, string currName, string str_Autoselect, ref int currIndex)
		{
			var tripsSelectorGuid = ((IViewerProvider)shellProvider.Viewer).GetTripsSelectorGuid();


			var idsFromViewer = ((IViewerProvider)shellProvider.Viewer).GetDataBaseGuidArray();
			var sources = new List<SourceModuleInfo>();

			if(tripsSelectorGuid != Guid.Empty)
				sources.Add(new SourceModuleInfo(SourceModuleInfo.Type.TripsSelector, tripsSelectorGuid));

			if(idsFromViewer != null)
				sources.AddRange(idsFromViewer.Select(e => new SourceModuleInfo(SourceModuleInfo.Type.DataBase, e)));

			if (sources.Count == 0)
				return new LookUpEditItem[0];

			var i = 0;
			var len = sources.Count;
			var source_modules = new ModuleInfo[len];
			foreach (var e in sources)
				source_modules[i++] = shellProvider.GetModuleInfo(e.guid);

			// Exchange sort by ModuleInfo.Compare; sources and source_modules are swapped together
			// so index i1 in both still refers to the same source.
			for (var i1 = 0; i1 < len - 1; i1++)
				for (var j = i1 + 1; j < len; j++)
					if (ModuleInfo.Compare(source_modules[i1], source_modules[j]) > 0)
					{
						var tmp1 = sources[i1];
						sources[i1] = sources[j];
						sources[j] = tmp1;

						var tmp2 = source_modules[i1];
						source_modules[i1] = source_modules[j];
						source_modules[j] = tmp2;
					}


			var result = new List<LookUpEditItem>(1 + len);
			var equals = new bool[len];
			// Only neighbours after sorting are compared, case-insensitively, so a shared caption
			// is seen only when the sort puts its holders next to each other; two null captions
			// also count as equal.
			for (int i1 = 0, j = 1; j < len; i1 = j++)
				if(string.Compare(source_modules[i1] != null ? source_modules[i1].Caption : null, source_modules[j] != null ? source_modules[j].Caption : null, true) == 0)
					equals[j] = equals[i1] = true;

			var found = false;

            for (var i1 = 0; i1 < len; ++i1)
			{
				if (source_modules[i1] != null)
				{
					var local = GlobalSettings.Container.Resolve<ILocale>().LocalizationStorage.CommonFields;
					var caption = ((source_modules[i1].module is IDeviceDataBase) ? local.str_OnlineData : local.str_ReportData);
					// The module name is appended only when this caption is not shared with a
					// neighbour.
					if (!equals[i1])
                        caption += ": " + source_modules[i1].Name;
					if (source_modules[i1].Name == currName)
					{
						found = true;
						currIndex = result.Count;
                    }
						
					result.Add(new LookUpEditItem(sources[i1], caption));
				}
			}
			// With zero or one item no autoselect entry is added; otherwise it goes first and a
			// found currIndex shifts by one, while an unfound currIndex keeps the caller's value.
			if (result.Count <= 1)
				return result.ToArray();

			result.Insert(0, new LookUpEditItem(SourceModuleInfo.Empty, str_Autoselect));
			if(found)
				++currIndex;

			return result.ToArray();
		}
	}
}
