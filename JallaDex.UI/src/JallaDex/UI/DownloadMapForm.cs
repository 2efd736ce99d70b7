/*
 * Loads two server directory listings in the background and shows the map files they contain on
 * two tabs, each hosted by a ucDownloadFileFromServer control. On Load both controls are
 * configured from files in the host's common data folder. InitializeWorkers then starts two
 * ProgressWorkers, whose DoWork downloads HTML pages, splits them into table rows and matches each
 * row with regular expressions to find subdirectories and files. WebLoadSource and GSMapLoad walk
 * the listing recursively and compare each server file with local copies to give it a Stage.
 * BackgroundSourceCompleted hands the sorted result to the control for that session.
 * SetAutoGraphShell must run before the form loads, because Load, proxy creation and both walkers
 * read the host.
 */
using AGInterfaces;
using DevExpress.XtraEditors;
using DevExpress.XtraTab;
using DevExpress.XtraWaitForm;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.ComponentModel;
using System.Diagnostics;
namespace JallaDex.UI
{
	public class DownloadMapForm : XtraForm
	{
		/// <summary>
		/// Host shell. It is null until SetAutoGraphShell runs, and every host access in this class
		/// assumes it has been set.
		/// </summary>
		private IAutoGRAPHShell m_objHost;
		/// <summary>
		/// Holds UTF-16. GetHTMLDocument converts the downloaded UTF-8 bytes into this encoding and
		/// then decodes them with it, so the page text comes out as a UTF-8 reading of the
		/// download.
		/// </summary>
		private System.Text.Encoding Utf8Encoding = System.Text.Encoding.Unicode;
		/// <summary>
		/// Passed into each MapExportOptions when the workers start.
		/// </summary>
		private int m_nItemsPerPage = 10;
		/// <summary>
		/// Matches a link inside one table row. Group 2 is the last path segment of the href, used
		/// as the item name, and the match position marks where the date and size search begins.
		/// </summary>
		private readonly string m_cstrRegExpEx = "<[^>]*\\s*href=(\"|\')[^\"\']*/([^\"\'/]*)(\"|\')[^>]*>[^<]*</a>[^<]*(<td[^>]*>[^<]*</td>)?[^<]*(<td[^>]*>([^<]*)</td>)?[^<]*<ago";
		/// <summary>
		/// Directory row: group 1 is a day/month-abbreviation/year hour:minute stamp, followed
		/// later by "dir&gt;".
		/// </summary>
		private readonly string m_cstrDirRegExp = "([\\d]{1,2}/[^/]{3}/[\\d]{4}[^\\d]+[\\d]{1,2}:[\\d]{1,2})[^/]*dir>";
		/// <summary>
		/// File row: group 1 is the same stamp, and group 2 is the text of the cell two cells after
		/// the &lt;ago&gt; element, parsed as the size.
		/// </summary>
		private readonly string m_cstrFileRegExp = "([\\d]{1,2}/[^/]{3}/[\\d]{4}[^\\d]+[\\d]{1,2}:[\\d]{1,2})[^/]*\\s*<ago>[^<]*</ago>\\s*</td>\\s*<td[^>]*>[^<]*</td>\\s*<td\\s*[^>]*>([^<]*)</td>";
		/// <summary>
		/// Listing worker for the first tab. It is set to null on completion or cancel, which
		/// IsDownloadIdle relies on.
		/// </summary>
		private ProgressWorker m_objSource;
		/// <summary>
		/// Listing worker for the second tab, with the same null-on-finish rule.
		/// </summary>
		private ProgressWorker m_objWorker;
		private System.ComponentModel.IContainer components = null;
		private ProgressPanel progressPanel1;
		private XtraTabControl xtraTabControl1;
		private DevExpress.XtraTab.XtraTabPage xtraTabPage2;
		private DevExpress.XtraTab.XtraTabPage xtraTabPage3;
		private ucDownloadFileFromServer ucDownloadFileFromServer1;
		private ucDownloadFileFromServer ucDownloadFileFromServer2;
		#region Construction/destruction
		public DownloadMapForm()
		{
			this.InitializeComponent();
		}
		private void DownloadMapForm_Load(object sender, EventArgs e)
		{
			// m_objHost is dereferenced here, so SetAutoGraphShell has to be called before the
			// form is shown.
			string strSavedSetFileName = Path.Combine(m_objHost.CommonDataFolder, "SavedSetting.txt");
			string strTemplatesFileName = Path.Combine(m_objHost.CommonDataFolder, "SERVER_TEMPLATES.XML");

			//Загружаем данные окна.
			this.ucDownloadFileFromServer1.Configure(strSavedSetFileName, true);
			this.ucDownloadFileFromServer2.Configure(strTemplatesFileName, false);

			// Workers start after Configure, so the BaseAddress values they read are the
			// configured ones.
			InitializeWorkers();
		}
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}
		#endregion

		#region Public methods
		internal void SelectTabPage(int nIndex)
		{
			// Negative indexes are ignored, so -1 leaves the current tab selected.
			if (nIndex > -1)
				this.xtraTabControl1.SelectedTabPageIndex = nIndex;
		}
		internal int GetSelectedTabPage()
		{
			return this.xtraTabControl1.SelectedTabPageIndex;
		}
		/// <summary>
		/// Проверяет, не анализируется ли получение/загрузка документа с сервера
		/// </summary>
		internal bool IsDownloadIdle()
		{
			// Idle only when both listing workers have finished or been cancelled and neither
			// control reports running workers of its own.
			return ((m_objSource == null && m_objWorker == null) && ucDownloadFileFromServer1.HasNoWorkers() && ucDownloadFileFromServer2.HasNoWorkers());
		}
		/// <summary>
		/// Безусловная остановка всех фоновых процессов.
		/// </summary>
		internal void CancelDownloads()
		{
			//Останавливаем анализатор WEB-страниц
			if (m_objSource != null)
			{
				// Detaching first keeps BackgroundSourceCompleted from binding a late result after
				// the cancel. Nulling the field makes IsDownloadIdle treat this worker as finished
				// at once.
				m_objSource.RunWorkerCompleted -= new RunWorkerCompletedEventHandler(this.BackgroundSourceCompleted);
				m_objSource.RequestCancel();
				m_objSource = null;
			}

			//Останавливаем загрузку файла.
			if (m_objWorker != null)
			{
				m_objWorker.RunWorkerCompleted -= new RunWorkerCompletedEventHandler(this.BackgroundSourceCompleted);
				m_objWorker.RequestCancel();
				m_objWorker = null;
			}

			// The controls run their own workers, and those are stopped here as well.
			this.ucDownloadFileFromServer1.CancelWorkers();
			this.ucDownloadFileFromServer2.CancelWorkers();

		}
		internal void SetAutoGraphShell(AGInterfaces.UI.IAutoGRAPHShell objHost)
		{
			m_objHost = objHost;

			// Both controls receive the same host.
			this.ucDownloadFileFromServer1.Shell = objHost;
			this.ucDownloadFileFromServer2.Shell = objHost;

		}

		#endregion

		#region Private mehtods
		private WebClient CreateWebClient()
		{
			WebClient objWebClient = null;
			try
			{
				// Asks the host's proxy provider for a client set up for map downloads.
				objWebClient = ((AGInterfaces.UI.IAutoGRAPHShell)m_objHost).ProxyProvider.CreateWebClient(ProxyTarget.MapDownload);
			}
			catch (Exception e)
			{
				objWebClient = null;
				Trace.WriteLine("Ошибка при создании прокси: " + e.Message);
			}
			// A proxy client that throws or comes back null falls back to a default WebClient, so
			// listing still runs without proxy settings.
			if (objWebClient == null)
				objWebClient = new WebClient();

			return objWebClient;
		}
		/// <summary>
		///  Загружает и обрабатывает HTML страницу из указанного URL
		/// </summary>
		private ServerFileItem[] GetHTMLDocument(string strUrl)
		{
			Regex objRexExpEx = new Regex(this.m_cstrRegExpEx, RegexOptions.IgnoreCase | RegexOptions.Multiline | RegexOptions.Singleline);

			WebClient objWebClient = CreateWebClient();
			// This is a blocking download. Network errors propagate up to BackgroundWorkerDoWork,
			// which records the message.
			string strDocument = this.Utf8Encoding.GetString(System.Text.Encoding.Convert(System.Text.Encoding.UTF8, Utf8Encoding, objWebClient.DownloadData(strUrl)));
			List<string> objLines = new List<string>();
			int nPos = 0;
			// Splits the page at each "</tr>" so each segment holds roughly one table row. Text
			// after the last marker is kept as a final segment.
			int nIndex = strDocument.IndexOf("</tr>");
			while (nIndex > -1)
			{
				objLines.Add(strDocument.Substring(nPos, nIndex - nPos));
				nPos = nIndex + 4;
				nIndex = strDocument.IndexOf("</tr>", nPos);
				if (nIndex == -1 && nPos < strDocument.Length - 1)
					objLines.Add(strDocument.Substring(nPos, strDocument.Length - nPos));
			}
			// Dates in the listing use English month abbreviations, so they are parsed with the
			// en-US culture whatever the machine's culture is.
			CultureInfo currentCulture = CultureInfo.GetCultureInfo("en-US");
			// Trims a trailing slash so that appending "/" + name yields one separator. A base
			// ending in "maps/" with the name "a.map" gives "maps/a.map".
			if (strUrl.EndsWith("/"))
				strUrl = strUrl.Substring(0, strUrl.Length - 1);

			List<ServerFileItem> objData = new List<ServerFileItem>();
			// The first and last segments are skipped as the table's header and trailer, so a page
			// with fewer than three segments yields nothing.
			for (int i = 1; i < objLines.Count - 1; i++)
			{
				System.Text.RegularExpressions.Match match = objRexExpEx.Match(objLines[i]);
				if (match.Success)
				{
					// The date and size patterns below are matched against the row text from the
					// link onward.
					string strSubLine = objLines[i].Substring(match.Index);
					// The directory pattern is tried first, and a row that matches it is never
					// checked as a file.
					Regex objWorkingRegExp = new Regex(this.m_cstrDirRegExp, RegexOptions.IgnoreCase | RegexOptions.Multiline | RegexOptions.Singleline);
					System.Text.RegularExpressions.Match subMatch = objWorkingRegExp.Match(strSubLine);
					if (subMatch.Success)
					{
						// Directories get Length 0 and use the link's segment both as the name and
						// as the last part of the URL.
						objData.Add(new ServerFileItem
						{
							DT = DateTime.Parse(subMatch.Groups[1].Value, currentCulture, DateTimeStyles.AssumeLocal),
							Length = 0,
							IsDirectory = true,
							Url = strUrl + "/" + Path.GetFileName(match.Groups[2].Value),
							Name = match.Groups[2].Value
						});
						continue;
					}
					objWorkingRegExp = new Regex(this.m_cstrFileRegExp, RegexOptions.IgnoreCase | RegexOptions.Multiline | RegexOptions.Singleline);
					subMatch = objWorkingRegExp.Match(strSubLine);
					// Rows that match neither pattern are dropped silently.
					if (subMatch.Success)
					{
						// The size text must parse as an Int32. A non-numeric or larger value
						// throws and ends the whole listing in DoWork.
						objData.Add(new ServerFileItem
						{
							DT = DateTime.Parse(subMatch.Groups[1].Value, currentCulture, DateTimeStyles.AssumeLocal),
							Length = System.Int32.Parse(subMatch.Groups[2].Value),
							Url = strUrl + "/" + Path.GetFileName(match.Groups[2].Value),
							Name = match.Groups[2].Value
						});
					}
				}
			}

			// Returns null rather than an empty array, and both walkers check for null and empty
			// alike.
			if (objData.Count <= 0)
				return null;

			return objData.ToArray();
		}

		/// <summary>
		/// Парсим HTML файл. Список карт на сервере.
		/// </summary>
		/// <param name="items">Список найденных карт</param>
		/// <param name="strUrl">Путь до закачиваемой карты на Сервере</param>
		/// <param name="strTargetPath">Папка с локальными картами</param>
		private void WebLoadSource(List<FileTransferItem> items, string strUrl, string strTargetPath)
		{
			bool bConvertMap = strUrl.Contains("");
			bool bConvertRasterMap = strUrl.Contains("");
			// Each call downloads one page. Directory rows recurse, so the server tree is walked
			// depth-first and all items go into one shared list.
			ServerFileItem[] objData = GetHTMLDocument(strUrl);

			if (objData == null || objData.Length == 0)
				return;
			for (int index = 0; index < objData.Length; index++)
			{
				ServerFileItem node = objData[index];

				if (node.IsDirectory)
				{
					// Recursion keeps the same target folder, so local files for nested
					// directories are all looked up in one flat folder.
					WebLoadSource(items, node.Url, strTargetPath);
				}
				else if (Path.GetExtension(node.Url).ToLower() == ".map")
				{
					// Default status when no local copy is found. In that case strPaths stays
					// null.
					Stage objFileStatus = Stage.NotExist;
					string[] strPaths = null;
					//вот нашли старые карты - проверяем их 
					if (bConvertMap)
					{
						// A local .sit with the same base name is checked first, then a local
						// .map.
						string strMapFileName = System.IO.Path.ChangeExtension(node.Name, ".sit");
						strMapFileName = System.IO.Path.Combine(strTargetPath, strMapFileName);
						if (System.IO.File.Exists(strMapFileName))
						{
							strPaths = new string[1];
							strPaths[0] = strMapFileName;
							DateTime dt = System.IO.File.GetCreationTime(strMapFileName);
							// A server stamp later than the local creation time marks the file as
							// ChangeFile. An equal or earlier stamp means it Exists and is
							// current.
							objFileStatus = (node.DT > dt) ? Stage.ChangeFile : Stage.Exist;
						}
						else
						{
							strMapFileName = System.IO.Path.ChangeExtension(strMapFileName, ".map");
							if (System.IO.File.Exists(strMapFileName))
							{
								strPaths = new string[1];
								strPaths[0] = strMapFileName;
								DateTime dt = System.IO.File.GetCreationTime(strMapFileName);
								objFileStatus = (node.DT > dt) ? Stage.ChangeFile : Stage.Exist;
							}
						}
					}
					else if (bConvertRasterMap)
					{
						//Вот нашли старую растровую карту
						string strMapFileName = System.IO.Path.ChangeExtension(node.Name, ".ags");
						strMapFileName = System.IO.Path.Combine(strTargetPath, strMapFileName);
						if (System.IO.File.Exists(strMapFileName))
						{
							// The .ags file comes first, followed by each companion file beside it
							// whose extension is taken from RasterMapLayer.MenuCaptions.
							List<string> objPaths = new List<string>();
							objPaths.Add(strMapFileName);
							//проверка потоков
							for (int i = 0; i < RasterMapLayer.MenuCaptions.Length; i++)
							{
								string strFileName = System.IO.Path.ChangeExtension(strMapFileName,
									RasterMapLayer.MenuCaptions[i]);
								if (System.IO.File.Exists(strFileName))
									objPaths.Add(strFileName);
							}
							strPaths = objPaths.ToArray();
							DateTime dt = System.IO.File.GetCreationTime(strMapFileName);
							objFileStatus = (node.DT > dt) ? Stage.ChangeFile : Stage.Exist;
						}
					}
					// Only .map entries become items. Every such entry is added, including those
					// still at NotExist.
					items.Add(new FileTransferItem(ToggleState.HTML, node, objFileStatus, strPaths, m_objHost.SchemeGuid));
				}
			}
		}
		private void GSMapLoad(List<FileTransferItem> items, string strUrl, string strTargetPath)
		{
			ServerFileItem[] objData = GetHTMLDocument(strUrl);

			if (objData == null || objData.Length == 0)
				return;
			// Read once, so every item from this call carries the same scheme GUID.
			Guid schemeGuid = m_objHost.SchemeGuid;
			for (int index = 0; index < objData.Length; index++)
			{
				ServerFileItem objItem = objData[index];
				if (objItem.IsDirectory)
				{
					GSMapLoad(items, objItem.Url, strTargetPath);
				}
				else if (System.IO.Path.GetExtension(objItem.Url).ToLower() == "")
				{
					Stage objFileStatus = Stage.NotExist;
					string[] strPaths = null;
					// Candidate local files are the .sit map, a second file derived with
					// ChangeExtension, and a scheme-specific file named by BuildFileName.
					string strMapFile = System.IO.Path.ChangeExtension(objItem.Name, ".sit");
					strMapFile = System.IO.Path.Combine(strTargetPath, strMapFile);
					string strXmlFile = System.IO.Path.ChangeExtension(objItem.Name, "");
					strXmlFile = System.IO.Path.Combine(strTargetPath, strXmlFile);
					string strSchemeFile = FileTransferItem.BuildFileName(schemeGuid, objItem.Name, true);
					strSchemeFile = System.IO.Path.Combine(strTargetPath, strSchemeFile);
					//вот нашли старые карты - проверяем их 
					if (System.IO.File.Exists(strMapFile))
					{
						strPaths = new string[1];
						strPaths[0] = strMapFile;
						DateTime dt = System.IO.File.GetCreationTime(strMapFile);
						// Example: the .sit exists but is older than the server entry. If the
						// derived file and the scheme file both exist, the result is ChangeFile
						// when the derived file is also older than the server entry, and Converted
						// when it is newer.
						if (objItem.DT > dt)
						{
							if (System.IO.File.Exists(strXmlFile) && System.IO.File.Exists(strSchemeFile))
							{
								dt = System.IO.File.GetCreationTime(strXmlFile);
								objFileStatus = (objItem.DT > dt) ? Stage.ChangeFile : Stage.Converted;
							}
							else
								objFileStatus = Stage.ChangeFile;
						}
						else
							objFileStatus = (System.IO.File.Exists(strXmlFile) && System.IO.File.Exists(strSchemeFile)) ? Stage.Converted : Stage.Exist;

						// If both the scheme-specific file and the Guid.Empty file exist, the
						// status becomes Complete, overriding any earlier result, even ChangeFile.
						string strFile = FileTransferItem.BuildFileName(schemeGuid, objItem.Name, false);
						strFile = System.IO.Path.Combine(strTargetPath, strFile);
						string strCommonFile = FileTransferItem.BuildFileName(Guid.Empty, objItem.Name, false);
						strCommonFile = System.IO.Path.Combine(strTargetPath, strCommonFile);
						if (System.IO.File.Exists(strFile) && System.IO.File.Exists(strCommonFile))
							objFileStatus = Stage.Complete;
					}
					else if (System.IO.File.Exists(strXmlFile) && System.IO.File.Exists(strSchemeFile))
					{
						// Without the .sit, the derived file and the scheme file alone can still
						// give Converted or ChangeFile.
						DateTime dt = System.IO.File.GetCreationTime(strXmlFile);
						objFileStatus = (objItem.DT > dt) ? Stage.ChangeFile : Stage.Converted;
					}
					items.Add(new FileTransferItem(ToggleState.GSMAPLOAD, objItem, objFileStatus, strPaths, schemeGuid));
				}
			}
		}

		private void InitializeWorkers()
		{
			//Инициализируем поток анализирующий HTML документ.
			m_objSource = new ProgressWorker();
			//Необходимо указать, что поток может отменяться.
			m_objSource.WorkerSupportsCancellation = true;
			m_objSource.DoWork += new DoWorkEventHandler(this.BackgroundWorkerDoWork);
			m_objSource.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.BackgroundSourceCompleted);

			m_objWorker = new ProgressWorker();
			m_objWorker.WorkerSupportsCancellation = true;
			m_objWorker.DoWork += new DoWorkEventHandler(this.BackgroundWorkerDoWork);
			m_objWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.BackgroundSourceCompleted);

			// Centers the panel over the form. A width of 600 with the 180-pixel panel gives x =
			// (600 - 180) >> 1 = 210.
			progressPanel1.Location = new Point((this.Width - progressPanel1.Width) >> 1, (this.Height - progressPanel1.Height) >> 1);
			progressPanel1.Visible = true;

			// The first worker handles ToggleState.HTML and the second GSMAPLOAD, and DoWork picks
			// the walker by that value.
			m_objSource.StartWork(new MapExportOptions(ToggleState.HTML, "", ucDownloadFileFromServer1.BaseAddress, m_nItemsPerPage), 0);
			m_objWorker.StartWork(new MapExportOptions(ToggleState.GSMAPLOAD, "", ucDownloadFileFromServer2.BaseAddress, m_nItemsPerPage), 0);
		}
		/// <summary>
		/// Shared by both workers. The sender decides which field is cleared, and the progress
		/// panel hides only once both workers are done.
		/// </summary>
		private void BackgroundSourceCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			//Определяем вызвавший прерывание метод объект BackGround
			ProgressWorker worker = sender as ProgressWorker;
			if (sender as ProgressWorker == m_objSource)
				m_objSource = null;

			if (worker == m_objWorker)
				m_objWorker = null;

			if (m_objSource == null && m_objWorker == null)
				progressPanel1.Visible = false;

			// Results from a worker whose cancel was requested are discarded.
			if (!worker.CancellationRequested)
			{
				//результат работы фонового процесса.
				ImportRequest objInputItems = e.Result as ImportRequest;
				if (objInputItems != null)
				{
					// HTML results go to the first tab; any other session goes to the second.
					if (objInputItems.Session == ToggleState.HTML)
						ucDownloadFileFromServer1.BindResults(objInputItems);
					else
						ucDownloadFileFromServer2.BindResults(objInputItems);
				}
			}
		}
		/// <summary>
		/// Runs on the worker thread. It reads Owner to pick the walker, MapName as the start URL
		/// and OutputPath as the local folder.
		/// </summary>
		private void BackgroundWorkerDoWork(object sender, DoWorkEventArgs e)
		{
			//Получаем пришедшие аргументы
			MapExportOptions objInputArg = e.Argument as MapExportOptions;

			List<FileTransferItem> objInputNeedForDownload = new List<FileTransferItem>();
			string strParseError = string.Empty;
			try
			{
				if (objInputArg.Owner == ToggleState.HTML)
					WebLoadSource(objInputNeedForDownload, objInputArg.MapName, objInputArg.OutputPath);
				else
					GSMapLoad(objInputNeedForDownload, objInputArg.MapName, objInputArg.OutputPath);
			}
			catch (Exception exc)
			{
				// Exceptions are kept only as a message, and items collected before the failure
				// are still returned beside it. An empty list is passed on as null, and any items
				// are ordered by Name.
				strParseError = exc.Message;
			}

			//Подготавливаем и прикрепляем результат работы.
			e.Result = new ImportRequest(
				objInputArg.Owner, 
				objInputNeedForDownload.Count > 0 ? objInputNeedForDownload.OrderBy(d => d.Name).ToArray() : null,
				strParseError, null);
		}
		#endregion

		#region Windows Form Designer generated code
		/// <summary>
		/// Also wires Load to DownloadMapForm_Load, which is what starts the workers. The progress
		/// panel is added before the tab control, which places it above the tabs.
		/// </summary>
		private void InitializeComponent()
		{
			this.progressPanel1 = new ProgressPanel();
			this.xtraTabControl1 = new XtraTabControl();
			this.xtraTabPage2 = new DevExpress.XtraTab.XtraTabPage();
			this.ucDownloadFileFromServer1 = new ucDownloadFileFromServer();
			this.xtraTabPage3 = new DevExpress.XtraTab.XtraTabPage();
			this.ucDownloadFileFromServer2 = new ucDownloadFileFromServer();
			((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).BeginInit();
			this.xtraTabControl1.SuspendLayout();
			this.xtraTabPage2.SuspendLayout();
			this.xtraTabPage3.SuspendLayout();
			this.SuspendLayout();
			// 
			// progressPanel1
			// 
			this.progressPanel1.Appearance.BackColor = Color.Transparent;
			this.progressPanel1.Appearance.Options.UseBackColor = true;
			this.progressPanel1.AppearanceCaption.Font = new Font("", 12F);
			this.progressPanel1.AppearanceCaption.Options.UseFont = true;
			this.progressPanel1.AppearanceDescription.Font = new Font("", 8.25F);
			this.progressPanel1.AppearanceDescription.Options.UseFont = true;
			this.progressPanel1.BarAnimationElementThickness = 2;
			this.progressPanel1.Location = new Point(142, 137);
			this.progressPanel1.Name = "progressPanel1";
			this.progressPanel1.ShowCaption = false;
			this.progressPanel1.Size = new Size(180, 66);
			this.progressPanel1.TabIndex = 1;
			// 
			// xtraTabControl1
			// 
			this.xtraTabControl1.Dock = DockStyle.Fill;
			this.xtraTabControl1.Location = new Point(0, 0);
			this.xtraTabControl1.Name = "xtraTabControl1";
			this.xtraTabControl1.SelectedTabPage = this.xtraTabPage2;
			this.xtraTabControl1.Size = new Size(570, 373);
			this.xtraTabControl1.TabIndex = 2;
			this.xtraTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
				this.xtraTabPage2,
				this.xtraTabPage3});
			// 
			// xtraTabPage2
			// 
			this.xtraTabPage2.Controls.Add(this.ucDownloadFileFromServer1);
			this.xtraTabPage2.Name = "xtraTabPage2";
			this.xtraTabPage2.Size = new Size(564, 345);
			this.xtraTabPage2.Text = "";
			// 
			// ucDownloadFileFromServer1
			// 
			this.ucDownloadFileFromServer1.Dock = DockStyle.Fill;
			this.ucDownloadFileFromServer1.Location = new Point(0, 0);
			this.ucDownloadFileFromServer1.Name = "ucDownloadFileFromServer1";
			this.ucDownloadFileFromServer1.Size = new Size(564, 345);
			this.ucDownloadFileFromServer1.TabIndex = 0;
			// 
			// xtraTabPage3
			// 
			this.xtraTabPage3.Controls.Add(this.ucDownloadFileFromServer2);
			this.xtraTabPage3.Name = "xtraTabPage3";
			this.xtraTabPage3.Size = new Size(564, 345);
			this.xtraTabPage3.Text = "";
			// 
			// ucDownloadFileFromServer2
			// 
			this.ucDownloadFileFromServer2.Dock = DockStyle.Fill;
			this.ucDownloadFileFromServer2.Location = new Point(0, 0);
			this.ucDownloadFileFromServer2.Name = "ucDownloadFileFromServer2";
			this.ucDownloadFileFromServer2.Size = new Size(564, 345);
			this.ucDownloadFileFromServer2.TabIndex = 1;
			// 
			// DownloadMapForm
			// 
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new Size(570, 373);
			this.Controls.Add(this.progressPanel1);
			this.Controls.Add(this.xtraTabControl1);
			this.Name = "DownloadMapForm";
			this.ShowIcon = false;
			this.StartPosition = FormStartPosition.Manual;
			this.Text = "";
			this.Load += new EventHandler(this.DownloadMapForm_Load);
			((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).EndInit();
			this.xtraTabControl1.ResumeLayout(false);
			this.xtraTabPage2.ResumeLayout(false);
			this.xtraTabPage3.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
