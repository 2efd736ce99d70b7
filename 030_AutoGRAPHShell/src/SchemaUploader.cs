		/// <summary>
		/// Uploads the current scheme to a sync server as an uncompressed zip archive, then sends a
		/// second request to finish the sync and reports the server's answer. UploadAsync shows a
		/// progress popup and builds the archive on a background task through CreateSchemeArchive.
		/// That method saves the loaded scheme into a fresh temporary directory, zips that scheme's
		/// folder into memory and deletes the directory. The continuation adds auth, scheme and
		/// time-zone headers and posts the archive. If that post succeeds, SetHeadersForEndSync
		/// swaps some headers on the same client and posts an empty body, and
		/// EndTransferEventHandler parses the JSON reply.
		/// </summary>
		internal class SchemaUploader : SyncOperationBase
		{
			private const string UploadUrl = "Api/SchemaUploadMultipart";

			private const string UploadCompletedUrl = "Api/SchemaUploadCompleted";

			/// <summary>
			/// Starts unsignaled; within this class only ReleaseThrottler sets it.
			/// </summary>
			private readonly System.Threading.ManualResetEvent _autoUploadingThrottler = new System.Threading.ManualResetEvent(false);

			internal SchemaUploader(string hostName, int port, string userName, string password) : base(hostName, port, userName, password)
			{
				
			}
			
			/// <summary>
			/// Starts the work and returns without waiting for it, so progress and outcome show
			/// only through the popup, the log and message boxes.
			/// </summary>
			internal override System.Threading.Tasks.Task<SyncOperationBase> UploadAsync(string[] notifyEmails, AutoGRAPHShell.DesktopStore desktopStore, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
			{
				// Logs the scheme name, GUID and element counts before any archive or network work
				// starts.
				AutoGRAPHShell.Classes.GlobalSettings.LogInfo(string.Format(AutoGRAPHShell.Classes.GlobalSettings.Resources.GetMessage(AGInterfaces.StringResources.LogMsg_SchemeUploading), AppStartup.AppSettings.CurrentScheme.Name, AppStartup.AppSettings.CurrentScheme.GUID.ToString(), AppStartup.AppSettings.GetElementsCountsForLogger()), new object[0]);
				System.Uri serviceUri = new System.Uri(AutoGRAPHShell.UI.SyncServer.HttpExtenders.BuildSyncUrl(ServerHost, ServerPort, "Api/SchemaUploadMultipart"));
				// The popup button is shown only for this phase; the end-of-sync phase hides it
				// again.
				base.ProgressPopup.ButtonVisible = true;
				base.ProgressPopup.Show(AutoGRAPHShell.Classes.GlobalSettings.Resources.GetMessage(AGInterfaces.StringResources.SyncServer_SendingData), AutoGRAPHShell.Classes.GlobalSettings.Resources.GetMessage(AGInterfaces.StringResources.Title_Dialog_Data_Synchronization), base.StatusFormat);

				// Building the archive runs off the UI thread, and its progress callback always
				// returns true.
				System.Threading.Tasks.Task.Factory.StartNew<System.IO.MemoryStream>(delegate
				{
					return this.CreateSchemeArchive(AppStartup.AppSettings, delegate (int current, int total) { return true; });
				}, cancellationToken).ContinueWith(delegate (System.Threading.Tasks.Task<System.IO.MemoryStream> task)
				{
					// The popup is hidden before the result is checked, so it closes even when
					// archiving failed.
					base.ProgressPopup.Hide();
					// A faulted or canceled archive task ends the upload here, and nothing is
					// sent.
					if (task.IsFaulted || task.IsCanceled)
					{
						return;
					}
					System.Net.WebClient webClient = new AutoGRAPHShell.UI.Classes.ShellProvider().ProxyProvider.CreateWebClient(AGInterfaces.ProxyTarget.SyncServer);
					// CreateSchemeArchive returns null when the scheme cannot be loaded from
					// storage.
					if (task.Result == null)
					{
						AutoGRAPHShell.Classes.GlobalSettings.LogWarn("FileUploader createFinalPackage = null.", new object[0]);
						return;
					}
					System.IO.MemoryStream result = task.Result;
					AutoGRAPHShell.UI.SyncServer.HttpExtenders.AddStandardHeaders(webClient, base.UserName, base.Password);
					// The Length of the archive stream is passed as an int and sent in one of the
					// headers.
					this.SetHeadersForSyncNotifyingEx(webClient, (int)result.Length);
					// The same client is reused afterwards, so the standard auth headers carry
					// over to the end-of-sync request.
					if (base.GetUploadData(webClient, serviceUri, result))
					{
						this.SetHeadersForEndSync(webClient);
					}
				}, cancellationToken);
				return null;
			}

			/// <summary>
			/// Runs only after the archive upload reports success, and reuses that upload's client
			/// and headers.
			/// </summary>
			private void SetHeadersForEndSync(System.Net.WebClient webClient)
			{
				base.ProgressPopup.ButtonVisible = false;
				base.ProgressPopup.Show(ServerHost, base.ElapsedFormat, null);
				// Three headers from the archive upload are removed before the end-of-sync headers
				// are added.
				webClient.Headers.Remove(StringResolver.Decode("", 60853));
				webClient.Headers.Remove(StringResolver.Decode("", 62134));
				webClient.Headers.Remove(StringResolver.Decode("", 61117));
				// The caption is Base64-encoded, so characters that a header value cannot carry
				// still reach the server.
				webClient.Headers.Add(StringResolver.Decode("", 62569), AutoGRAPHShell.UI.SyncServer.HttpExtenders.ToBase64(((AutoGRAPHShell.MultiCaption)AppStartup.AppSettings.CurrentScheme).Caption));
				webClient.Headers.Add(StringResolver.Decode("", 60148), AppStartup.AppSettings.CurrentScheme.NewFormat ? StringResolver.Decode("", 61530) : StringResolver.Decode("", 62638));
				// The handler is attached before UploadDataAsync starts, so the completion event
				// cannot fire unobserved.
				webClient.UploadDataCompleted += new System.Net.UploadDataCompletedEventHandler(this.EndTransferEventHandler);
				// The body is empty, so only the headers carry data in this request.
				webClient.UploadDataAsync(new System.Uri(AutoGRAPHShell.UI.SyncServer.HttpExtenders.BuildSyncUrl(ServerHost, ServerPort, StringResolver.Decode("", 61714))), new byte[0]);
			}

			/// <summary>
			/// Adds the scheme GUID, the archive length and three values describing the local time
			/// zone.
			/// </summary>
			private void SetHeadersForSyncNotifyingEx(System.Net.WebClient webClient, int contentLength)
			{
				webClient.Headers.Add(StringResolver.Decode("", 62212), AppStartup.AppSettings.CurrentScheme.GUID.ToString());
				webClient.Headers.Add(StringResolver.Decode("", 63220), StringResolver.Decode("", 62576));
				webClient.Headers.Add(StringResolver.Decode("", 57821), StringResolver.Decode("", 62576));
				webClient.Headers.Add(StringResolver.Decode("", 62737), contentLength.ToString());
				webClient.Headers.Add(StringResolver.Decode("", 59684), System.TimeZoneInfo.Local.Id);
				// The offset is in whole minutes and truncated toward zero: UTC+03:00 sends "180"
				// and UTC-05:30 sends "-330".
				webClient.Headers.Add(StringResolver.Decode("", 63659), ((int)System.TimeZoneInfo.Local.BaseUtcOffset.TotalMinutes).ToString());
				// Daylight saving is checked for the present moment, not for the base offset.
				webClient.Headers.Add(StringResolver.Decode("", 61860), System.TimeZoneInfo.Local.IsDaylightSavingTime(System.DateTimeOffset.Now) ? StringResolver.Decode("", 62496) : StringResolver.Decode("", 62576));
			}

			/// <summary>
			/// Returns null if the scheme cannot be loaded, throws if saving it fails, and
			/// otherwise returns an archive that the caller owns.
			/// </summary>
			internal System.IO.MemoryStream CreateSchemeArchive(AutoGRAPHShell.Classes.GlobalSettings globalSettings, System.Func<int, int, bool> progress)
			{
				AutoGRAPHShell.AGScheme currentScheme = ((AutoGRAPHShell.UI.Classes.GlobalSettings)globalSettings).CurrentScheme;
				AutoGRAPHShell.SchemeOpeningResult schemeOpeningResult = AppStartup.SchemeStorage.Load(currentScheme.GUID);
				if (schemeOpeningResult == null)
				{
					return null;
				}
				string text = null;
				// Keeps drawing random names until one does not already exist as a directory, so
				// the temporary tree never mixes with existing files.
				while (text == null || System.IO.Directory.Exists(text))
				{
					string randomFileName = System.IO.Path.GetRandomFileName();
					text = System.IO.Path.Combine(System.IO.Path.GetTempPath(), randomFileName);
				}
				DryIoc.IResolverContext resolverContext = AutoGRAPHShell.Classes.GlobalSettings.Container.WithCurrentScope(AutoGRAPHShell.Classes.GlobalSettings.Container.CurrentScope);
				AGInterfaces.Logger.ConstPrefixLogger logger = new AGInterfaces.Logger.ConstPrefixLogger(DryIoc.Resolver.Resolve<NLog.ILogger>(resolverContext, default(DryIoc.IfUnresolved)), "Sync | ");
				// One generator roots both content storages in the temporary directory; the second
				// storage wraps it in the sync name generator.
				AutoGRAPHShell.UI.SchemesSynchronization.ManualFullSchemeFileNameGenerator manualFullSchemeFileNameGenerator = new AutoGRAPHShell.UI.SchemesSynchronization.ManualFullSchemeFileNameGenerator(text);
				AutoGRAPHShell.SchemeStorage.ISchemeSerializer schemeSerializer = DryIoc.Resolver.Resolve<AutoGRAPHShell.SchemeStorage.ISchemeSerializer>(resolverContext, default(DryIoc.IfUnresolved));
				AutoGRAPHShell.SchemeStorage.IElementSerializer elementSerializer = DryIoc.Resolver.Resolve<AutoGRAPHShell.SchemeStorage.IElementSerializer>(resolverContext, default(DryIoc.IfUnresolved));
				AutoGRAPHShell.SchemeStorage.LogTimeSchemeStorage schemeStorage = new AutoGRAPHShell.SchemeStorage.LogTimeSchemeStorage(logger, new AutoGRAPHShell.UI.SchemeStorage.QuantSchemeStorage(logger, manualFullSchemeFileNameGenerator, new AutoGRAPHShell.UI.SchemesSynchronization.FilesSchemeContentStorage(logger, manualFullSchemeFileNameGenerator), new AutoGRAPHShell.UI.SchemesSynchronization.FilesSchemeContentStorage(logger, new AutoGRAPHShell.UI.SchemesSynchronization.SyncFullSchemeFileNameGenerator(manualFullSchemeFileNameGenerator)), schemeSerializer, elementSerializer)
				{
					CanSaveToSync = false
				});
				try
				{
					schemeOpeningResult.DesktopViewStore = null;
					// A failed save throws, which faults the calling task; the finally block still
					// runs.
					if (!schemeStorage.Save(currentScheme.GUID, schemeOpeningResult))
					{
						throw new System.Exception("Can't create scheme archive at service folder! Check the load process for the scheme!");
					}
					System.IO.MemoryStream memoryStream = new System.IO.MemoryStream();
					// Entries are only stored, not compressed, and their names use code page 1251.
					using (Ionic.Zip.ZipFile zipFile = new Ionic.Zip.ZipFile(System.Text.Encoding.GetEncoding(1251))
					{
						CompressionLevel = Ionic.Zlib.CompressionLevel.None
					})
					{
						// Only this scheme's directory under the temporary root goes into the
						// archive.
						string schemeDirectory = manualFullSchemeFileNameGenerator.GetSchemeDirectory(manualFullSchemeFileNameGenerator.SchemesDir, currentScheme.GUID);
						zipFile.AddDirectory(schemeDirectory);
						zipFile.Save(memoryStream);
					}
					// The stream is left undisposed for the caller.
					return memoryStream;
				}
				finally
				{
					// Deletes the whole temporary tree, whether the save and zip worked or threw.
					System.IO.Directory.Delete(text, true);
				}
			}

			/// <summary>
			/// Handles the reply to the end-of-sync request, which reports the overall result of
			/// the upload.
			/// </summary>
			private void EndTransferEventHandler(object sender, System.Net.UploadDataCompletedEventArgs e)
			{
				base.ProgressPopup.Hide();
				if (e.Error != null)
				{
					DevExpress.XtraEditors.XtraMessageBox.Show(base.LabelFormat + StringResolver.Decode("", 62909) + System.Environment.NewLine + e.Error.Message, System.Windows.Forms.Application.ProductName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
					return;
				}
				// The reply bytes are read as UTF-8 and converted to the default code page, where
				// characters that page lacks become replacement characters.
				string response = System.Text.Encoding.Default.GetString(System.Text.Encoding.Convert(System.Text.Encoding.UTF8, System.Text.Encoding.Default, e.Result));
				AGInterfaces.Classes.SchemaOperationResult operationResult = null;
				// Malformed JSON is swallowed and leaves operationResult null.
				try
				{
					operationResult = SyncOperationBase.Serializer.Deserialize(new Newtonsoft.Json.JsonTextReader(new System.IO.StringReader(response)), typeof(AGInterfaces.Classes.SchemaOperationResult)) as AGInterfaces.Classes.SchemaOperationResult;
				}
				catch (System.Exception)
				{
				}
				// A parse failure and a reply with ok false both fall through to the error box.
				if (operationResult != null && operationResult.ok)
				{
					// PopupMessageFormat receives the user name as {0}, the scheme caption as {1}
					// and a newline as {2}.
					AppStartup.MainWindow.ShowPopup(base.PopupTitle, string.Format(base.PopupMessageFormat + System.Environment.NewLine, base.UserName, ((AutoGRAPHShell.MultiCaption)AppStartup.AppSettings.CurrentScheme).Caption, System.Environment.NewLine), AutoGRAPHShell.UI.PopupType.Info, null);
					return;
				}
				// The server's own message is shown when a result was parsed; otherwise the base
				// LabelFormat text is shown.
				DevExpress.XtraEditors.XtraMessageBox.Show(operationResult == null ? base.LabelFormat : operationResult.msg, System.Windows.Forms.Application.ProductName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
			}

			/// <summary>
			/// Ignores its argument, signals the event and always returns true.
			/// </summary>
			private bool ReleaseThrottler(int value)
			{
				_autoUploadingThrottler.Set();
				return true;
			}
		}
