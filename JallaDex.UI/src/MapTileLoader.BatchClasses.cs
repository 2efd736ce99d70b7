/*
 * Prepares map-tile downloads. A DownloadBatch gathers blocks and a reload flag, then splits them
 * into batches that share its service and settings. When the language changes, TileWorkerGroup
 * sets the language on each batch, starts the matching worker thread and drops the owner's reload
 * timer. The TRACE define keeps the Trace call compiled.
 */
#define TRACE

using GeoClasses;
using InternetMaps;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;

internal partial class MapTileLoader : MapViewport
{
	private partial class DownloadBatch
	{
		internal void AppendBlocks(List<MapBlocks> blocks, SettingsInternetMaps settings)
		{
			Blocks.AddRange(blocks);
			if (!ReloadTiles)
			{
				// The flag only moves from false to true. Tiles reload if the settings ask for it
				// and the map type permits it, or if tiles are to be rewritten.
				ReloadTiles = (settings.Reload && OnLineMapInfoArray.IsReloadTileEnabled(settings.MapType)) || settings.RewriteTile;
			}
		}

		internal DownloadBatch[] SplitIntoChunks(int count)
		{
			// With 10 blocks and count 3, the chunks hold 3, 3 and 4 blocks. With 2 blocks and
			// count 3, there are two one-block chunks. With no blocks, the result is an empty
			// array.
			int chunkSize = Blocks.Count > count ? Blocks.Count / count : 1;
			int chunkCount = Blocks.Count > count ? count : Blocks.Count;
			DownloadBatch[] batches = new DownloadBatch[chunkCount];
			MapBlocks[] allBlocks = Blocks.ToArray();
			for (int i = 0; i < batches.Length; i++)
			{
				MapBlocks[] chunk;
				if (i == batches.Length - 1)
				{
					chunk = new MapBlocks[Blocks.Count - i * chunkSize];
				}
				else
				{
					chunk = new MapBlocks[chunkSize];
				}
				Array.Copy(allBlocks, i * chunkSize, chunk, 0, chunk.Length);
				batches[i] = new DownloadBatch(MapService, chunk, Settings, ReloadTiles);
			}
			return batches;
		}

		internal void SetLanguage(MapLanguage language)
		{
			Settings.mapLanguage = language;
		}
	}

	private class DrawInput
	{
		internal IInternetMaps Source;

		internal InternetMapType[] MapTypes;

		internal SettingsInternetMaps Settings;

		internal SettingsInternetMaps FallbackSettings;

		internal int StartIndex;

		internal int EndIndex;
	}

	private sealed class TileWorkerGroup
	{
		public MapTileLoader Owner;

		public DownloadBatch[] Batches;

		public Thread[] Workers;

		internal void HandleLanguageChanged(object sender, EventArgs e)
		{
			// Any language other than the one matched here falls back to English.
			bool isRussian = Owner.Shell.TwoLetterLang == ResourceStringTable.GetString(24091);
			MapLanguage language = isRussian ? MapLanguage.Russian : MapLanguage.English;
			for (int i = 0; i < Batches.Length; i++)
			{
				Batches[i].SetLanguage(language);
				// Workers and Batches are index-aligned, so Workers needs at least as many
				// threads, none of them started yet. Each thread gets its batch as the start
				// argument.
				Workers[i].Start(Batches[i]);
			}
			Trace.WriteLine(ResourceStringTable.GetString(24100) + DateTime.Now.ToString());
			Owner.ReloadTimer.Enabled = false;
			Owner.ReloadTimer = null;
		}
	}

	[Serializable]
	private sealed class CentreDistanceCache
	{
		public static readonly CentreDistanceCache Instance = new CentreDistanceCache();

		public static Func<MapBlocks, int> CentreDistanceKey;

		internal int GetCentreDistance(MapBlocks block)
		{
			return block.centrDist;
		}
	}
}
