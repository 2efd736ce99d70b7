internal partial class MapTileLoader : MapViewport
{
	private void CopyBlocks(System.Collections.Generic.List<InternetMaps.MapBlocks> e)
	{
		SelectedBlocks.Clear();
		if (e != null)
		{
			for (int i = 0; i < e.Count; i++)
			{
				SelectedBlocks.Add((InternetMaps.MapBlocks)e[i].Clone());
			}
		}
	}
	
	private void StopWorkers()
	{
		CopyBlocks(null);
		ClearStatus();
		if (ReloadTimer != null)
		{
			ReloadTimer.Enabled = false;
			ReloadTimer = null;
		}

		if (workerThreads != null)
		{
			ResetLoadCounters();
			// Setting this shared event is what DownloadTiles polls after each tile, so every
			// running batch stops at its next check. The field is then cleared so the next
			// CreateWorkers call makes a fresh, unsignalled event.
			WorkersReadyEvent.Set();
			WorkersReadyEvent = null;
			workerThreads = null;
			ResumeTimer.Enabled = false;
			// Discards results that workers queued before they saw the event, so nothing from the
			// stopped run is consumed afterwards.
			DrainRequests();
		}
	}
	
	/// <summary>
	/// Empties PendingRequests by dequeuing until IsEmpty reports true. The dequeued pairs are
	/// thrown away.
	/// </summary>
	private void DrainRequests()
	{
		bool flag;
		MapTileLoader.BlockPair pair;
		while (!PendingRequests.IsEmpty)
		{
			flag = PendingRequests.TryDequeue(out pair);
		}
	}
	
	/// <summary>
	/// Makes one thread per batch. All batches share one ManualResetEvent as their CompletionEvent,
	/// so a single Set stops them all. The threads are only created here, not started, and a 500 ms
	/// WinForms timer bound to the group is switched on.
	/// </summary>
	private System.Threading.Thread[] CreateWorkers(MapTileLoader.DownloadBatch[] e)
	{
		MapTileLoader.TileWorkerGroup group = new MapTileLoader.TileWorkerGroup();
		group.Owner = this;
		group.Batches = e;
		WorkersReadyEvent = new System.Threading.ManualResetEvent(false);
		group.Workers = new System.Threading.Thread[group.Batches.Length];
		for (int i = 0; i < group.Batches.Length; i++)
		{
			group.Batches[i].CompletionEvent = WorkersReadyEvent;
			group.Workers[i] = CreateWorker(i);
		}
		ReloadTimer = new System.Windows.Forms.Timer();
		ReloadTimer.Interval = 500;
		ReloadTimer.Tick += new System.EventHandler(group.HandleLanguageChanged);
		ReloadTimer.Enabled = true;
		return group.Workers;
	}

	private System.Threading.Thread CreateWorker(int e)
	{
		// The thread runs DownloadTiles, which returns at once unless the object passed to
		// Thread.Start is a DownloadBatch.
		return new System.Threading.Thread(new System.Threading.ParameterizedThreadStart(DownloadTiles));
	}
	
	private void DownloadTiles(object e)
	{
		MapTileLoader.DownloadBatch batch = e as MapTileLoader.DownloadBatch;
		if (batch == null)
		{
			return;
		}
		System.Collections.Generic.List<InternetMaps.MapBlocks> blocks = batch.Blocks;
		if (blocks != null)
		{
			// Orders the blocks by the value GetCentreDistance returns, smallest first, so those
			// tiles are fetched earlier. ToList builds a new list and leaves batch.Blocks in its
			// original order.
			blocks = System.Linq.Enumerable.ToList<InternetMaps.MapBlocks>(System.Linq.Enumerable.OrderBy<InternetMaps.MapBlocks, int>(blocks, new System.Func<InternetMaps.MapBlocks, int>(MapTileLoader.CentreDistanceCache.Instance.GetCentreDistance)));
			// The same completion event is also handed to the map service settings as
			// abortDrawEvent.
			System.Threading.ManualResetEvent completionEvent = batch.CompletionEvent;
			batch.Settings.ExternalAbortDelegate = null;
			batch.Settings.abortDrawEvent = completionEvent;
			batch.Settings.ExternalGetHttpWebRequestDelegate = new InternetMaps.GetHttpWebRequestDelegate(CreateWebRequest);
			int num = 0;
			while (num < blocks.Count)
			{
				InternetMaps.MapBlocks tile = batch.MapService.DownloadCashe(blocks[num], batch.Settings);
				// The event is checked only after a download returns. If stop is signalled while,
				// say, the third tile is fetching, that tile is not queued and the loop ends.
				if (completionEvent.WaitOne(0, false))
				{
					break;
				}
				// Each pair holds whether a tile came back, the tile itself (possibly null) and a
				// clone of the requested block, so the consumer is not tied to this thread's
				// sorted list.
				PendingRequests.Enqueue(new MapTileLoader.BlockPair(tile != null, tile, (InternetMaps.MapBlocks)blocks[num].Clone()));
				num++;
			}
		}
	}

	/// <summary>
	/// Starts one background pass over a copy of PendingBlocks, and only when IsTrackVisible is set
	/// and the mode is not OnlyCached. ToArray lets PendingBlocks change while the pass runs.
	/// </summary>
	private void StartTileLoad()
	{
		if (IsTrackVisible)
		{
			if (loadMode != InternetMaps.ModeLoadTile.OnlyCached)
			{
				MainWorker = new ProgressWorker();
				MainWorker.WorkerSupportsCancellation = true;
				MainWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(OnTileDownloadWork);
				MainWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(OnTileLoadCompleted);
				MainWorker.StartWork(new MapTileLoader.TileBatch(MapService, PendingBlocks.ToArray()), 0);
				return;
			}
		}
	}
	
	private void CancelTileLoad()
	{
		if (MainWorker != null)
		{
			// The completion handler is unhooked first, so a cancelled pass never reaches
			// OnTileLoadCompleted, removes nothing and starts no new pass.
			MainWorker.RunWorkerCompleted -= new System.ComponentModel.RunWorkerCompletedEventHandler(OnTileLoadCompleted);
			MainWorker.RequestCancel();
			MainWorker = null;
		}
	}
	
	/// <summary>
	/// After a pass without error, removes each written block from PendingBlocks and starts another
	/// pass while any remain. If 5 blocks were sent and 2 failed, those 2 stay pending and the next
	/// pass retries only them.
	/// </summary>
	private void OnTileLoadCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
	{
		MainWorker = null;
		if (e.Error != null)
			return;
		System.Collections.Generic.List<InternetMaps.MapBlocks> list = (e.Result as MapTileLoader.TileBatch).Results;
		for (int i = 0; i < list.Count; i++)
		{
			InternetMaps.MapBlocks mapBlocks = list[i];
			int num = PendingBlocks.IndexOf(mapBlocks);
			// IndexOf finds the first equal block, which is removed only if it is the very same
			// object, so an equal block added later stays pending.
			if (num != -1 && object.ReferenceEquals(PendingBlocks[num], mapBlocks))
			{
				PendingBlocks.RemoveAt(num);
			}
		}
		bool flag = PendingBlocks.Count > 0;
		if (flag)
		{
			StartTileLoad();
		}
	}
	
	/// <summary>
	/// Runs on the worker thread and writes the blocks one by one, checking for cancellation before
	/// each one. A failed write is followed by a 200 ms pause and is not retried in this pass.
	/// </summary>
	private void OnTileDownloadWork(object sender, System.ComponentModel.DoWorkEventArgs e)
	{
		MapTileLoader.TileBatch batch = e.Argument as MapTileLoader.TileBatch;
		InternetMaps.IInternetMaps mapService = batch.MapService;
		InternetMaps.MapBlocks[] blocks = batch.Blocks;
		ProgressWorker worker = sender as ProgressWorker;
		System.Collections.Generic.List<InternetMaps.MapBlocks> results = new System.Collections.Generic.List<InternetMaps.MapBlocks>();
		int num = 0;
		while (num < blocks.Length)
		{
			if (worker.PollCancellation())
			{
				break;
			}
			InternetMaps.MapBlocks mapBlocks = blocks[num];
			if (mapService.WriteCashe(mapBlocks))
			{
				results.Add(mapBlocks);
			}
			else
			{
				System.Threading.Thread.Sleep(200);
			}

			num++;
		}
		batch.Results = results;
		e.Result = batch;
	}
	
	internal override bool HasPendingChanges()
	{
		return MapService != null;
	}

	/// <summary>
	/// Captures the current offset, zoom, load mode, timer interval, layer switches and map type,
	/// the last stored as an int.
	/// </summary>
	internal JallaDex.SettingsInternetMapLayer BuildLayerSettings()
	{
		return new JallaDex.SettingsInternetMapLayer
		{
			Dx = contentLeft,
			Dy = contentTop,
			Level = contentScale,
			modeLoadTile = loadMode,
			ReloadTrafficInterval = TileTimer.Interval,
			IsShowAdditionalLayers = IsGridVisible,
			IsShowTraffic = IsScaleVisible,
			iTypeMap = (int)mapType
		};
	}

	internal void ApplyLayerSettings(JallaDex.SettingsInternetMapLayer e)
	{
		JallaDex.SettingsInternetMapLayer settingsInternetMapLayer = e;
		if (settingsInternetMapLayer != null)
		{
			// The restored offset goes into both the live content position and offsetX.
			offsetX = (contentLeft = e.Dx);
			offsetY = (contentTop = e.Dy);
			contentScale = e.Level;
			loadMode = e.modeLoadTile;
			// A zero or negative stored interval keeps the timer's current one.
			if (e.ReloadTrafficInterval > 0)
			{
				TileTimer.Interval = e.ReloadTrafficInterval;
			}
			IsGridVisible = e.IsShowAdditionalLayers;
			IsScaleVisible = e.IsShowTraffic;
			// A stored value of 0 falls back to TypeMap. A nonzero value is taken only if it is
			// not above the last entry's publicMapType; otherwise mapType stays as it was.
			if (e.iTypeMap == 0)
			{
				mapType = e.TypeMap;
				return;
			}
			if (e.iTypeMap <= (int)System.Linq.Enumerable.Last<InternetMaps.InternetMapInfo>(InternetMaps.OnLineMapInfoArray.onLineMapInfo).publicMapType)
			{
				mapType = (InternetMaps.InternetMapType)e.iTypeMap;
			}
		}
	}
	
	/// <summary>
	/// Both this and GetLayerOrder expect a DrawInput; any other argument gives a
	/// NullReferenceException.
	/// </summary>
	internal override int GetLayerIndex(object e)
	{
		return (e as MapTileLoader.DrawInput).FallbackSettings.Level;
	}
	
	internal override int GetLayerOrder(object e)
	{
		return (e as MapTileLoader.DrawInput).Settings.Level;
	}
	
	/// <summary>The view drawn now is kept (offset, view size, map type and zoom), which IsViewUnchanged compares.</summary>
	internal override void SaveContentPosition()
	{
		base.SaveContentPosition();
		padding = ViewWidth;
		margin = ViewHeight;
		ActiveMapType = mapType;
		defaultIndex = contentScale;
	}

	internal override bool IsViewUnchanged()
	{
		// The first mismatch among offset, view size, map type and zoom falls through to false.
		if (savedContentLeft == contentLeft)
		{
			if (savedContentTop == contentTop)
			{
				if (padding == ViewWidth)
				{
					if (margin == ViewHeight)
					{
						if (ActiveMapType == mapType)
						{
							return defaultIndex == contentScale;
						}
					}
				}
			}
		}
		return false;
	}
	
	internal override System.Drawing.Size GetContentSize()
	{
		if (MapService != null)
		{
			// The side length doubles per level: 256 at level 1, 512 at level 2, 1024 at level 3.
			int num = 256 * (1 << contentScale - 1);
			return new System.Drawing.Size(num, num);
		}
		return System.Drawing.Size.Empty;
	}
	
	internal static string GetMapName(InternetMaps.InternetMapType e)
	{
		return InternetMaps.OnLineMapInfoArray.GetMap(e).publicNameMap;
	}
	
	internal override void ApplyModification(object e)
	{
		// After the type changes, the selected map types are refreshed to match it.
		mapType = (InternetMaps.InternetMapType)e;
		UpdateSelectedMapTypes();
	}
	
	internal override bool IsLayerSource(object e)
	{
		return e is InternetMaps.InternetMapType;
	}
	
	internal override void SetScale(double e)
	{
		// Without a map service the zoom level is left unchanged.
		if (MapService != null)
		{
			contentScale = MapService.ZoomConverter(e);
		}
	}
	
	internal override double GetZoomFactor()
	{
		// Degrees per pixel at the current zoom level, or 0.0 when no service is set.
		if (MapService != null)
		{
			return MapService.GetDegreePerPixel(new InternetMaps.SettingsInternetMaps
			{
				Level = contentScale
			});
		}
		return 0.0;
	}
}
