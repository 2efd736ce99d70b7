/*
 * Shows a support contact sheet in a grouped DevExpress grid and launches one of two
 * remote-support executables. SetLogo is the entry point: it sets the header image, starts an
 * asynchronous download of a partner card keyed by the current scheme's server host, and appends
 * developer rows to infoRows; when the card arrives, AddPartnerInfo appends the partner rows. Both
 * buttons go through RunSupportTool, which either starts the local executable or downloads a zip,
 * extracts its first entry to the temp folder, moves it into the support folder and starts it,
 * asking for elevation when the user lacks Modify rights on the file. The grid handlers pick an
 * editor per cell value, keep groups expanded, draw a separator under each group's last row and
 * resize the form to fit the grid.
 */
using AGInterfaces;
using AutoGRAPHShell.Classes;
using AutoGRAPHShell.SchemeStorage.ServerInfoProvider;
using AutoGRAPHShell.UI.Classes;
using AutoGRAPHShell.UI.Properties;
using AutoGRAPHShell.UI.SchemesSynchronization;
using DataLoader;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraLayout;
using Ionic.Zip;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Linq;
using System.Net;
using System.Security;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Windows.Forms;

namespace AutoGRAPHShell.UI.Modules.RemoteSupport
{
	public class RemoteSupportPanel : XtraForm
	{
		/// <summary>
		/// Executable name looked up in supportFolder for the developer button; a freshly
		/// downloaded file is instead named after its zip entry.
		/// </summary>
		private const String AGSupportTeamViewer = "AGSupportTV.exe";

		private const String AGSupportAnyDesk = "AGSupportAA.exe";

		/// <summary>
		/// Both DownloadSource URIs are built by plain concatenation, so this base must keep its
		/// trailing slash.
		/// </summary>
		private const String UpdatesUrl = "http://i.support.example/soft/AGSupport/";

		/// <summary>
		/// Base for partner logo paths that are not absolute URLs; AddPartnerInfo makes sure
		/// exactly one slash joins them.
		/// </summary>
		private const String DevContactUrl = "http://i.support.example/soft/AGSupport/Partners";

		/// <summary>
		/// Caption color shared by the address column cells and the group separator pen.
		/// </summary>
		private static readonly Color TextColor = Color.FromArgb(255, 204, 0);

		/// <summary>
		/// Caption of the message box StartTool shows when the process cannot be started.
		/// </summary>
		[Translatable]
		public String StrFileAccessError = "Ошибка доступа к файлу";

		/// <summary>
		/// Caption for failures while starting or completing the tool download.
		/// </summary>
		[Translatable]
		public String StrDownloadingError = "Ошибка загрузки";

		/// <summary>
		/// Caption for failures while reading or extracting the downloaded archive.
		/// </summary>
		[Translatable]
		public String StrZipError = "Ошибка чтения архива обновления";

		/// <summary>
		/// Serves both as the developer working-time caption and as the caption of the partner's
		/// worktimes.
		/// </summary>
		[Translatable]
		public String StrWorkingTimeHeader = "Время работы";

		[Translatable]
		public String StrWorkingTimeText = "ПН-ПТ 09-00 — 18-00. СБ 09-00 - 18-00. ВС Выходной";

		[Translatable]
		public String StrPhone = "Телефон";

		[Translatable]
		public String StrFax = "Факс";

		[Translatable]
		public String StrSite = "Сайт";

		[Translatable]
		public String StrAddress = "Адрес";

		/// <summary>
		/// Third Info argument of every partner row, so all partner rows share one value.
		/// </summary>
		[Translatable]
		public String StrPartnerSupport = "Партнер симулятора";

		/// <summary>
		/// Third Info argument of every developer row.
		/// </summary>
		[Translatable]
		public String StrDevSupport = "Разработчик симулятора";

		/// <summary>
		/// Archive and version-text locations for the developer button's tool; IsUpdateAvailable
		/// reads the version text.
		/// </summary>
		private readonly DownloadSource teamViewerSource = new DownloadSource(
			new Uri(UpdatesUrl + "AGSupportTV.zip"),
			new Uri(UpdatesUrl + "AGSupportTVVer.txt"));

		/// <summary>
		/// Archive and version-text locations for the partner button's tool.
		/// </summary>
		private readonly DownloadSource anyDeskSource = new DownloadSource(
			new Uri(UpdatesUrl + "AGSupportAA.zip"),
			new Uri(UpdatesUrl + "AGSupportAAVer.txt"));

		/// <summary>
		/// Staging folder: the zip entry is extracted here first and is started from here if the
		/// move into supportFolder fails.
		/// </summary>
		private readonly String tempFolder = Path.GetTempPath();

		/// <summary>
		/// Data source of gcAboutCompany; rows are only appended here, nothing in this class
		/// removes them, so each append is followed by RefreshDataSource.
		/// </summary>
		private readonly List<Info> infoRows = new List<Info>();

		/// <summary>
		/// Folder under the shell folder holding the executables; MoveToSupportFolder creates it on
		/// demand.
		/// </summary>
		private readonly String supportFolder;

		/// <summary>
		/// Bold 9.75 pt font applied to group rows while they are drawn.
		/// </summary>
		private readonly Font groupFont;

		/// <summary>
		/// Half-pixel line drawn under the last cell row of each group.
		/// </summary>
		private readonly Pen separatorPen = new Pen(TextColor, 0.5f);

		/// <summary>
		/// Cast to AGInterfaces.UI.IAutoGRAPHShell wherever its ProxyProvider is needed to create
		/// web clients and requests.
		/// </summary>
		private readonly AGInterfaces.IAutoGRAPHShell shell = new ShellProvider();

		/// <summary>
		/// May be null; LoadPartnerCard then falls back to the saved connection file.
		/// </summary>
		private readonly IServerInfoProvider serverInfoProvider;

		/// <summary>
		/// One-shot flag: OnCustomDrawGroupRow refits and centers the form on the next group-row
		/// paint and clears it; AddPartnerInfo sets it again.
		/// </summary>
		private Boolean needResize = true;

		private IContainer components;

		private EmptySpaceItem prioritySeparator;

		private SimpleButton sbDevSupport;

		private SimpleButton sbPartnerSupport;

		private LabelControl lbWorkingTime;

		private PictureBox pbSupportPartnerPicture;

		private PanelControl pnButtons;

		private DevExpress.XtraGrid.GridControl gcAboutCompany;

		private GridView gvEmptyGrid;

		private GridColumn colAddress;

		private GridColumn colValue;

		private RepositoryItemPictureEdit rePicture;

		private RepositoryItemHyperLinkEdit reHyperLink;

		private GridColumn colRow;

		private RepositoryItemMemoEdit reMemo;

		/// <summary>
		/// Marked obsolete as an error so code cannot call it; it leaves groupFont, supportFolder
		/// and serverInfoProvider unset.
		/// </summary>
		[Obsolete("Use constructor with parameters", true)]
		public RemoteSupportPanel()
		{
			this.InitializeComponent();
		}

		public RemoteSupportPanel(String shellFolder, IServerInfoProvider serverInfoProvider)
		{
			this.InitializeComponent();
			// Needs InitializeComponent to have run, since it reads the view's group footer font
			// family.
			this.groupFont = new Font(this.gvEmptyGrid.Appearance.GroupFooter.Font.FontFamily, 9.75f, FontStyle.Bold);
			this.gcAboutCompany.DataSource = this.infoRows;
			this.colAddress.AppearanceCell.ForeColor = TextColor;
			this.colValue.AppearanceCell.ForeColor = Color.White;
			this.colAddress.AppearanceCell.TextOptions.VAlignment = VertAlignment.Center;
			this.colValue.AppearanceCell.TextOptions.VAlignment = VertAlignment.Center;
			// For example a shell folder C:\Shell gives C:\Shell\RemoteSupport.
			this.supportFolder = Path.Combine(shellFolder, "RemoteSupport");
			this.serverInfoProvider = serverInfoProvider;
		}

		/// <summary>
		/// Only the exact value "picturechat" selects the wgs image; anything else, null included,
		/// selects wgr. The partner card download then starts before the developer rows are added,
		/// and both fill the same list.
		/// </summary>
		internal void SetLogo(String value)
		{
			PictureBox pictureBox = this.pbSupportPartnerPicture;
			Bitmap image;
			if (value != "picturechat")
			{
				image = Resources.wgr;
			}
			else
			{
				image = Resources.wgs;
			}
			pictureBox.Image = image;
			this.LoadPartnerCard();
			this.AddDevSupportInfo();
		}

		/// <summary>
		/// Adds six developer rows between BeginUpdate and EndUpdate so the view redraws once.
		/// </summary>
		private void AddDevSupportInfo()
		{
			this.gvEmptyGrid.BeginUpdate();
			this.infoRows.Add(new Info(this.StrWorkingTimeHeader + ":", this.StrWorkingTimeText, this.StrDevSupport));
			this.infoRows.Add(new Info(this.StrPhone + ":", "tel:+70000000000", this.StrDevSupport));
			this.infoRows.Add(new Info("www.support.example", "http://support.example", this.StrDevSupport));
			this.infoRows.Add(new Info("support@mail.example", "mailto:support@mail.example", this.StrDevSupport));
			// An empty caption and value give a blank spacer row; GetEditorFor returns null for
			// it, so the grid's default editor applies.
			this.infoRows.Add(new Info("", "", this.StrDevSupport));
			this.infoRows.Add(new Info("vk.com/support_example", "http://vk.com/support_example", this.StrDevSupport));
			this.gvEmptyGrid.EndUpdate();
			this.gcAboutCompany.RefreshDataSource();
		}

		/// <summary>
		/// Builds the partner block: a logo row, then addresses, worktimes, typed contacts and
		/// custom fields, each list expanded into rows by AddPartnerValues.
		/// </summary>
		private void AddPartnerInfo(PartnerFile partner)
		{
			this.gvEmptyGrid.BeginUpdate();
			// Fallback logo kept when the logo URL is missing, unreachable or not a readable
			// image, since the try below swallows every exception.
			Object logo = Resources.whm;
			try
			{
				String logoUrl = partner.LogoUrl;
				// A relative path such as "img/a.png" becomes DevContactUrl + "/img/a.png"; an
				// absolute http or https URL is used as given.
				if (!logoUrl.StartsWith("http://") && !logoUrl.StartsWith("https://"))
				{
					if (!logoUrl.StartsWith("/"))
					{
						logoUrl = "/" + logoUrl;
					}
					logoUrl = DevContactUrl + logoUrl;
				}
				using (WebResponse response = ((AGInterfaces.UI.IAutoGRAPHShell)this.shell).ProxyProvider.CreateWebRequest(ProxyTarget.Internet, logoUrl).GetResponse())
				{
					logo = LoadScaledLogo(response.GetResponseStream());
				}
			}
			catch (Exception)
			{
			}
			// The logo Bitmap goes in the first Info argument; GetEditorFor maps Bitmap cells to
			// the picture editor.
			this.infoRows.Add(new Info(logo, partner.Name, this.StrPartnerSupport));
			this.AddPartnerValues(partner.Addresses, this.StrAddress, null);
			this.AddPartnerValues(partner.Worktimes, this.StrWorkingTimeHeader, null);
			// Each contact kind picks a caption; some kinds also set a prefix that
			// AddPartnerValues prepends to every value. A kind not listed keeps an empty caption,
			// so its first row reads just ":".
			foreach (KeyValuePair<PartnerContactKind, String[]> contact in partner.Contacts)
			{
				String label = String.Empty;
				String prefix = String.Empty;
				switch (contact.Key)
				{
					case PartnerContactKind.WorkingTime:
						label = "Время работы";
						prefix = "1PN-2PT 09-00 — 18-00. 3b 09-00 - 18-00. 4 Выходной";
						break;
					case PartnerContactKind.Phone:
						label = this.StrPhone;
						prefix = "tel:+70000000000";
						break;
					case PartnerContactKind.Fax:
						label = this.StrFax;
						prefix = "tel:+70000000000";
						break;
					case PartnerContactKind.Email:
						label = "Электронная почта";
						prefix = "mailto:support@mail.example";
						break;
					case PartnerContactKind.ChatRoom:
						label = "Чат-комната";
						break;
					case PartnerContactKind.Skype:
						label = "Skype";
						break;
					case PartnerContactKind.Website:
						label = this.StrSite;
						break;
					case PartnerContactKind.Viber:
						label = "Viber";
						break;
					case PartnerContactKind.WhatsApp:
						label = "WhatsApp";
						break;
					case PartnerContactKind.Telegram:
						label = "Telegram";
						break;
					case PartnerContactKind.Other:
						label = "Другое";
						break;
				}
				this.AddPartnerValues(contact.Value, label, prefix);
			}
			// Custom fields use their key as the caption and take no prefix.
			foreach (KeyValuePair<String, String[]> field in partner.CustomFields)
			{
				this.AddPartnerValues(field.Value, field.Key, null);
			}
			this.gvEmptyGrid.EndUpdate();
			this.gcAboutCompany.RefreshDataSource();
			// The row count changed, so the form must be refit and recentered on the next
			// group-row paint.
			this.needResize = true;
		}

		/// <summary>
		/// Only the first value carries the caption. For example values ["1","2"], caption "Phone"
		/// and prefix "tel:" give rows ("Phone:", "tel:1") and ("", "tel:2"). An empty array adds
		/// nothing; a null array throws, which OnPartnerCardDownloaded catches and logs.
		/// </summary>
		private void AddPartnerValues(String[] values, String caption, String prefix = null)
		{
			for (Int32 i = 0; i < values.Length; i++)
			{
				this.infoRows.Add(new Info(i == 0 ? caption + ":" : String.Empty, String.IsNullOrWhiteSpace(prefix) ? values[i] : prefix + values[i], this.StrPartnerSupport));
			}
		}

		private void OnRowCountChanged(Object sender, EventArgs e)
		{
			this.FitGridHeight(sender);
		}

		/// <summary>
		/// Asks the view for the height it needs, bounded by the screen's working-area height, sets
		/// the grid to it and changes the form by the same amount. For example a 200 px grid
		/// needing 260 px grows the form by 60 px; the vertical scrollbar is never shown, so this
		/// is what keeps every row visible.
		/// </summary>
		private void FitGridHeight(Object sender)
		{
			GridView gridView = (GridView)sender;
			GridViewInfo gridViewInfo = (GridViewInfo)gridView.GetViewInfo();
			Int32 height = gridView.GridControl.Height;
			Rectangle workingArea = Screen.GetWorkingArea(this);
			Int32 height2 = gridViewInfo.CalcRealViewHeight(new Rectangle(0, 0, base.ClientSize.Width, workingArea.Height), true);
			gridView.GridControl.Height = height2;
			base.Height = base.Height - height + height2;
		}

		/// <summary>
		/// Fits the image into a 100 x 100 box keeping its aspect ratio; images already within the
		/// box are returned unscaled.
		/// </summary>
		private static Bitmap LoadScaledLogo(Stream stream)
		{
			Bitmap bitmap = new Bitmap(stream);
			if (bitmap.Width <= 100 && bitmap.Height <= 100)
			{
				return bitmap;
			}
			Int32 width;
			Int32 height;
			// Taller than wide: 80 x 400 gives width round(8000 / 400) = 20 and height 100.
			// Otherwise 300 x 150 gives height round(15000 / 300) = 50 and width 100.
			if (bitmap.Width * 100 < 100 * bitmap.Height)
			{
				width = (Int32)Math.Round((Double)(100 * bitmap.Width) / (Double)bitmap.Height, MidpointRounding.AwayFromZero);
				height = 100;
			}
			else
			{
				height = (Int32)Math.Round((Double)(100 * bitmap.Height) / (Double)bitmap.Width, MidpointRounding.AwayFromZero);
				width = 100;
			}
			Bitmap bitmap2 = new Bitmap(width, height);
			Graphics graphics = Graphics.FromImage(bitmap2);
			graphics.PixelOffsetMode = PixelOffsetMode.Half;
			graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
			graphics.DrawImage(bitmap, 0, 0, width, height);
			return bitmap2;
		}

		private void OnDevSupportClick(Object sender, EventArgs e)
		{
			this.RunSupportTool(AGSupportTeamViewer, this.teamViewerSource);
		}

		private void OnPartnerSupportClick(Object sender, EventArgs e)
		{
			this.RunSupportTool(AGSupportAnyDesk, this.anyDeskSource);
		}

		/// <summary>
		/// Buttons are disabled first so a second click cannot start a parallel download. On the
		/// download path this method returns at once and OnToolDownloaded re-enables them; on the
		/// local path they are re-enabled right after the start.
		/// </summary>
		private void RunSupportTool(String fileName, DownloadSource source)
		{
			this.SetButtonsEnabled(false);
			String path = Path.Combine(this.supportFolder, fileName);
			if (!File.Exists(path) || this.IsUpdateAvailable(path, source.VersionUri))
			{
				try
				{
					using (WebClient webClient = ((AGInterfaces.UI.IAutoGRAPHShell)this.shell).ProxyProvider.CreateWebClient(ProxyTarget.Download))
					{
						webClient.DownloadDataCompleted += this.OnToolDownloaded;
						webClient.DownloadDataAsync(source.DownloadUri);
					}
				}
				catch (Exception ex)
				{
					XtraMessageBox.Show(this, ex.Message, this.StrDownloadingError);
					this.SetButtonsEnabled(true);
				}
				return;
			}
			this.StartTool(path);
			this.SetButtonsEnabled(true);
		}

		/// <summary>
		/// Returns true to force a download when the local file has no readable version, including
		/// a version string that Version cannot parse; returns false to keep the local copy when
		/// the remote version cannot be fetched or parsed.
		/// </summary>
		private Boolean IsUpdateAvailable(String path, Uri versionUri)
		{
			Version version;
			Version version2;
			try
			{
				FileVersionInfo versionInfo = FileVersionInfo.GetVersionInfo(path);
				if (versionInfo.FileVersion == null)
				{
					return true;
				}
				version = new Version(versionInfo.FileVersion);
			}
			catch
			{
				return true;
			}
			try
			{
				version2 = new Version(((AGInterfaces.UI.IAutoGRAPHShell)this.shell).ProxyProvider.CreateWebClient(ProxyTarget.Internet).DownloadString(versionUri));
			}
			catch
			{
				return false;
			}
			return version < version2;
		}

		/// <summary>
		/// Only the archive's first entry is used; it is extracted to the temp folder overwriting
		/// any earlier copy, and its own file name decides the target name. The finally re-enables
		/// the buttons on every path, including an empty archive and an extraction error.
		/// </summary>
		private void OnToolDownloaded(Object sender, DownloadDataCompletedEventArgs e)
		{
			if (e.Error != null)
			{
				XtraMessageBox.Show(this, e.Error.Message, this.StrDownloadingError);
				this.SetButtonsEnabled(true);
				return;
			}
			String tempFile = null;
			String targetFile = null;
			try
			{
				try
				{
					using (MemoryStream memoryStream = new MemoryStream(e.Result))
					{
						using (ZipFile zipFile = ZipFile.Read(memoryStream))
						{
							ZipEntry zipEntry = zipFile.FirstOrDefault<ZipEntry>();
							if (zipEntry == null)
							{
								return;
							}
							zipEntry.Extract(this.tempFolder, ExtractExistingFileAction.OverwriteSilently);
							tempFile = Path.Combine(this.tempFolder, zipEntry.FileName);
							targetFile = Path.Combine(this.supportFolder, zipEntry.FileName);
						}
					}
				}
				catch (Exception ex)
				{
					XtraMessageBox.Show(this, ex.Message, this.StrZipError);
					return;
				}
				// If the move fails the tool still starts, from the temp copy.
				this.StartTool(this.MoveToSupportFolder(tempFile, targetFile) ? targetFile : tempFile);
			}
			finally
			{
				this.SetButtonsEnabled(true);
			}
		}

		/// <summary>
		/// File.Move fails when the target exists, so an existing target is deleted first. On
		/// UnauthorizedAccessException the delete and move are retried through UACOperations, and
		/// any failure there yields false. Other exceptions are not caught here.
		/// </summary>
		private Boolean MoveToSupportFolder(String sourceFile, String targetFile)
		{
			try
			{
				if (!Directory.Exists(this.supportFolder))
				{
					Directory.CreateDirectory(this.supportFolder);
				}
				if (File.Exists(targetFile))
				{
					File.Delete(targetFile);
				}
				File.Move(sourceFile, targetFile);
				return true;
			}
			catch (UnauthorizedAccessException)
			{
				try
				{
					if (File.Exists(targetFile))
					{
						UACOperations.Delete(new String[]
						{
							targetFile
						});
					}
					UACOperations.Move(sourceFile, targetFile);
					return true;
				}
				catch (Exception)
				{
					return false;
				}
			}
		}

		/// <summary>
		/// Starts through the shell so the runas verb can request elevation; only Win32Exception,
		/// such as a declined elevation prompt, is shown to the user.
		/// </summary>
		private void StartTool(String path)
		{
			try
			{
				ProcessStartInfo processStartInfo = new ProcessStartInfo(path)
				{
					UseShellExecute = true,
					WindowStyle = ProcessWindowStyle.Normal
				};
				if (RemoteSupportPanel.RequiresElevation(path))
				{
					processStartInfo.Verb = "runas";
				}
				Process.Start(processStartInfo);
			}
			catch (Win32Exception ex)
			{
				XtraMessageBox.Show(this, ex.Message, this.StrFileAccessError);
			}
		}

		/// <summary>
		/// Any failure to read the current identity or the file's ACL means elevation. Otherwise it
		/// scans explicit and inherited rules, and returns false only when a rule for the user or
		/// one of the user's groups includes every Modify bit. The two log messages tell "no rule
		/// applies" from "a rule applies but lacks Modify".
		/// </summary>
		private static Boolean RequiresElevation(String path)
		{
			WindowsIdentity current;
			try
			{
				current = WindowsIdentity.GetCurrent();
			}
			catch (SecurityException ex)
			{
				GlobalSettings.LogError("Ошибка получения прав доступа.", ex, (InstalledModule)null);
				return true;
			}
			if (current == null)
			{
				GlobalSettings.LogError("Ошибка получения прав доступа.");
				return true;
			}
			FileSecurity accessControl;
			try
			{
				accessControl = File.GetAccessControl(path, AccessControlSections.Access);
			}
			catch (PlatformNotSupportedException ex2)
			{
				GlobalSettings.LogError("Ошибка получения прав доступа.", ex2, (InstalledModule)null);
				return true;
			}
			catch (UnauthorizedAccessException ex3)
			{
				GlobalSettings.LogError("Ошибка получения прав доступа.", ex3, (InstalledModule)null);
				return true;
			}
			catch (SystemException ex4)
			{
				GlobalSettings.LogError("Ошибка получения прав доступа.", ex4, (InstalledModule)null);
				return true;
			}
			AuthorizationRuleCollection accessRules = accessControl.GetAccessRules(true, true, typeof(NTAccount));
			Boolean ruleFound = false;
			Boolean requiresElevation = true;
			foreach (FileSystemAccessRule fileSystemAccessRule in accessRules)
			{
				if (RemoteSupportPanel.RuleAppliesTo(fileSystemAccessRule, current))
				{
					ruleFound = true;
					if (fileSystemAccessRule.FileSystemRights.HasFlag(FileSystemRights.Modify))
					{
						requiresElevation = false;
						break;
					}
				}
			}
			if (!ruleFound)
			{
				GlobalSettings.LogInfo("У пользователя " + current.Name + " отсутствует полный доступ к папке файла поддержки.");
			}
			else if (requiresElevation)
			{
				GlobalSettings.LogInfo("У пользователя " + current.Name + " недостаточно прав для обновления файла поддержки.");
			}
			return requiresElevation;
		}

		/// <summary>
		/// Compares the rule's account name case-insensitively with the user name, then with each
		/// group SID translated to an account name.
		/// </summary>
		private static Boolean RuleAppliesTo(AuthorizationRule rule, WindowsIdentity identity)
		{
			if (rule.IdentityReference.Value.Equals(identity.Name, StringComparison.CurrentCultureIgnoreCase))
			{
				return true;
			}
			Type typeFromHandle = typeof(NTAccount);
			foreach (IdentityReference group in identity.Groups)
			{
				String text = group.Translate(typeFromHandle).Value;
				if (rule.IdentityReference.Value.Equals(text, StringComparison.CurrentCultureIgnoreCase))
				{
					return true;
				}
			}
			return false;
		}

		private void SetButtonsEnabled(Boolean enabled)
		{
			this.sbDevSupport.Enabled = enabled;
			this.sbPartnerSupport.Enabled = enabled;
		}

		/// <summary>
		/// The host comes from the server info provider for the current scheme, else from the saved
		/// connection file; with no host no partner card is requested and only the developer rows
		/// are shown. Synchronous failures while starting the request are swallowed.
		/// </summary>
		private void LoadPartnerCard()
		{
			String text = null;
			if (this.serverInfoProvider != null)
			{
				ServerInfo serverInfo = this.serverInfoProvider.GetServerInfo(AppStartup.AppSettings.CurrentScheme.GUID);
				if (serverInfo != null)
				{
					text = serverInfo.Host;
				}
			}
			if (text == null)
			{
				RecentConnectionInfo recentConnectionInfo = SchemeServerInfoCrypt.LoadDataFromFile(AppStartup.AppSettings.CurrentScheme.GUID);
				if (recentConnectionInfo != null)
				{
					text = recentConnectionInfo.Host;
				}
			}
			String text2 = text;
			if (text2 == null)
			{
				return;
			}
			try
			{
				String address = "http://downloads.example/DownloadFile.ashx?id=AGTSupport&local=" + text2 + "&Ver3=1";
				using (WebClient webClient = ((AGInterfaces.UI.IAutoGRAPHShell)this.shell).ProxyProvider.CreateWebClient(ProxyTarget.Internet))
				{
					webClient.DownloadDataCompleted += this.OnPartnerCardDownloaded;
					webClient.DownloadDataAsync(new Uri(address));
				}
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// A failed download or a blank body leaves only the developer rows; parse errors and
		/// errors thrown while adding the rows are logged.
		/// </summary>
		private void OnPartnerCardDownloaded(Object sender, DownloadDataCompletedEventArgs e)
		{
			if (e.Error != null)
			{
				return;
			}
			using (MemoryStream memoryStream = new MemoryStream(e.Result))
			{
				String text = new StreamReader(memoryStream).ReadToEnd();
				if (!String.IsNullOrWhiteSpace(text))
				{
					try
					{
						PartnerFile partner = JsonConvert.DeserializeObject<PartnerFile>(text);
						this.AddPartnerInfo(partner);
					}
					catch (Exception exception)
					{
						GlobalSettings.LogError("Ошибка загрузки файла карточки партнера с сервера.", exception, (InstalledModule)null);
					}
				}
			}
		}

		/// <summary>
		/// A null editor leaves the grid's default in place; the colors are set on shared
		/// repository items, so they apply to every cell using that editor.
		/// </summary>
		private void OnCustomRowCellEdit(Object sender, CustomRowCellEditEventArgs e)
		{
			e.RepositoryItem = this.GetEditorFor(e.CellValue);
			if (e.RepositoryItem == null)
			{
				return;
			}
			e.RepositoryItem.Appearance.BackColor = Color.Black;
			e.RepositoryItem.Appearance.ForeColor = Color.White;
		}

		/// <summary>
		/// Order matters: Bitmap gives the picture editor, blank text gives null, text starting
		/// with one of the listed tags gives the hyperlink editor, and any other text gives the
		/// memo editor.
		/// </summary>
		private RepositoryItem GetEditorFor(Object value)
		{
			Bitmap bitmap = value as Bitmap;
			if (bitmap != null)
			{
				return this.rePicture;
			}
			String text = value as String;
			if (String.IsNullOrWhiteSpace(text))
			{
				return null;
			}
			if (RemoteSupportPanel.IsHyperlink(text))
			{
				return this.reHyperLink;
			}
			return this.reMemo;
		}

		private static Boolean HasLinkText(String text)
		{
			if (text.Contains("http"))
			{
				return true;
			}
			if (text.Contains("ftp"))
			{
				return true;
			}
			if (text.Contains("pop"))
			{
				return true;
			}
			return text.Contains("smtp");
		}

		/// <summary>
		/// Case-sensitive prefix test for a fixed set of HTML tags; plain URLs do not match.
		/// </summary>
		private static Boolean IsHyperlink(String text)
		{
			if (String.IsNullOrWhiteSpace(text))
			{
				return false;
			}
			if (text.StartsWith("<div"))
			{
				return true;
			}
			if (text.StartsWith("<span"))
			{
				return true;
			}
			if (text.StartsWith("<img"))
			{
				return true;
			}
			if (text.StartsWith("<input"))
			{
				return true;
			}
			if (text.StartsWith("<link"))
			{
				return true;
			}
			if (text.StartsWith("<meta"))
			{
				return true;
			}
			return text.StartsWith("<style");
		}

		/// <summary>
		/// The editor opens only on cells whose text passes HasLinkText or IsHyperlink; every other
		/// cell stays read-only display.
		/// </summary>
		private void OnShowingEditor(Object sender, CancelEventArgs e)
		{
			String text = ((GridView)sender).FocusedValue as String;
			if (RemoteSupportPanel.HasLinkText(text) || RemoteSupportPanel.IsHyperlink(text))
			{
				return;
			}
			e.Cancel = true;
		}

		/// <summary>
		/// Changes only the displayed text by removing the listed substrings; the cell value itself
		/// is left as is.
		/// </summary>
		private void OnLinkCustomDisplayText(Object sender, CustomDisplayTextEventArgs e)
		{
			String text = e.Value as String;
			if (!String.IsNullOrWhiteSpace(text))
			{
				e.DisplayText = text.Replace("&deg;", String.Empty).Replace("&copy;", String.Empty).Replace("Естествознание", String.Empty).Replace("Иванов И.И.", String.Empty).Replace("Петров П.П._", String.Empty);
			}
		}

		/// <summary>
		/// Together with AutoExpandAllGroups and hidden expand buttons, this keeps every group
		/// permanently expanded.
		/// </summary>
		private void OnGroupRowCollapsing(Object sender, RowAllowEventArgs e)
		{
			e.Allow = false;
		}

		private void OnRowStyle(Object sender, RowStyleEventArgs e)
		{
			e.Appearance.BackColor = Color.Black;
			e.Appearance.ForeColor = Color.White;
			e.Appearance.TextOptions.HAlignment = HorzAlignment.Center;
		}

		/// <summary>
		/// Marks the grouping comparison as handled without setting a result, so the grid's own
		/// grouping comparison is not used.
		/// </summary>
		private void OnCustomColumnGroup(Object sender, CustomColumnSortEventArgs e)
		{
			e.Handled = true;
		}

		/// <summary>
		/// Group rows are painted after layout, so this is where the pending refit and recentering
		/// run, at most once per needResize.
		/// </summary>
		private void OnCustomDrawGroupRow(Object sender, RowObjectCustomDrawEventArgs e)
		{
			AppearanceObject appearance = e.Appearance;
			appearance.Font = this.groupFont;
			if (!this.needResize)
			{
				return;
			}
			this.FitGridHeight(sender);
			this.CenterToScreen();
			this.needResize = false;
		}

		/// <summary>
		/// Only the last child row of its group is custom drawn: default drawing first, then a line
		/// along its bottom edge. Other cells return without Handled and are drawn normally.
		/// </summary>
		private void OnCustomDrawCell(Object sender, RowCellCustomDrawEventArgs e)
		{
			GridView gridView = (GridView)sender;
			Int32 parentRowHandle = gridView.GetParentRowHandle(e.RowHandle);
			Int32 childRowCount = gridView.GetChildRowCount(parentRowHandle);
			if (gridView.GetChildRowHandle(parentRowHandle, childRowCount - 1) != e.RowHandle)
			{
				return;
			}
			e.DefaultDraw();
			Rectangle bounds = e.Bounds;
			Int32 bottom = bounds.Y + bounds.Height;
			e.Graphics.DrawLine(this.separatorPen, bounds.X, bottom, bounds.X + bounds.Width + 1, bottom);
			e.Handled = true;
		}

		/// <summary>
		/// components is never assigned in this class, so only base disposal runs here.
		/// </summary>
		protected override void Dispose(Boolean disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// The four top-docked controls are added in reverse, so the picture ends up on top, then
		/// the grid, the label and the button panel. The view groups by colRow with the group count
		/// fixed at one, sorts ascending by that column, is read-only and never shows a vertical
		/// scrollbar, which FitGridHeight compensates for.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(RemoteSupportPanel));
			this.prioritySeparator = new EmptySpaceItem();
			this.lbWorkingTime = new LabelControl();
			this.sbDevSupport = new SimpleButton();
			this.sbPartnerSupport = new SimpleButton();
			this.pbSupportPartnerPicture = new PictureBox();
			this.pnButtons = new PanelControl();
			this.gcAboutCompany = new DevExpress.XtraGrid.GridControl();
			this.gvEmptyGrid = new GridView();
			this.colRow = new GridColumn();
			this.colAddress = new GridColumn();
			this.colValue = new GridColumn();
			this.rePicture = new RepositoryItemPictureEdit();
			this.reHyperLink = new RepositoryItemHyperLinkEdit();
			this.reMemo = new RepositoryItemMemoEdit();
			((ISupportInitialize)this.prioritySeparator).BeginInit();
			((ISupportInitialize)this.pbSupportPartnerPicture).BeginInit();
			((ISupportInitialize)this.pnButtons).BeginInit();
			this.pnButtons.SuspendLayout();
			((ISupportInitialize)this.gcAboutCompany).BeginInit();
			((ISupportInitialize)this.gvEmptyGrid).BeginInit();
			((ISupportInitialize)this.rePicture).BeginInit();
			((ISupportInitialize)this.reHyperLink).BeginInit();
			((ISupportInitialize)this.reMemo).BeginInit();
			this.SuspendLayout();
			this.prioritySeparator.AllowHotTrack = false;
			this.prioritySeparator.CustomizationFormText = "prioritySepareter";
			this.prioritySeparator.Location = new Point(135, 289);
			this.prioritySeparator.Name = "prioritySepareter";
			this.prioritySeparator.Size = new Size(356, 26);
			this.prioritySeparator.TextSize = new Size(0, 0);
			this.lbWorkingTime.Appearance.Font = new Font("Tahoma", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 204);
			this.lbWorkingTime.Appearance.ForeColor = Color.White;
			this.lbWorkingTime.Appearance.TextOptions.HAlignment = HorzAlignment.Center;
			this.lbWorkingTime.AutoSizeMode = LabelAutoSizeMode.None;
			this.lbWorkingTime.Dock = DockStyle.Top;
			this.lbWorkingTime.Location = new Point(0, 310);
			this.lbWorkingTime.Name = "lbWorkingTime";
			this.lbWorkingTime.Size = new Size(350, 20);
			this.lbWorkingTime.TabIndex = 5;
			this.lbWorkingTime.Text = "8-000-000-00-01";
			this.sbDevSupport.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left);
			this.sbDevSupport.Appearance.BackColor = Color.Black;
			this.sbDevSupport.Appearance.Options.UseBackColor = true;
			this.sbDevSupport.ButtonStyle = BorderStyles.UltraFlat;
			this.sbDevSupport.Image = Resources.wsg;
			this.sbDevSupport.Location = new Point(7, 7);
			this.sbDevSupport.Margin = new Padding(0);
			this.sbDevSupport.Name = "sbDevSupport";
			this.sbDevSupport.Size = new Size(160, 54);
			this.sbDevSupport.TabIndex = 1;
			this.sbDevSupport.Click += this.OnDevSupportClick;
			this.sbPartnerSupport.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left);
			this.sbPartnerSupport.Appearance.BackColor = Color.Black;
			this.sbPartnerSupport.Appearance.Options.UseBackColor = true;
			this.sbPartnerSupport.AutoSize = true;
			this.sbPartnerSupport.ButtonStyle = BorderStyles.UltraFlat;
			this.sbPartnerSupport.Image = Resources.wgt;
			this.sbPartnerSupport.Location = new Point(181, 8);
			this.sbPartnerSupport.Margin = new Padding(0);
			this.sbPartnerSupport.Name = "sbPartnerSupport";
			this.sbPartnerSupport.Size = new Size(160, 54);
			this.sbPartnerSupport.TabIndex = 4;
			this.sbPartnerSupport.Click += this.OnPartnerSupportClick;
			this.pbSupportPartnerPicture.Dock = DockStyle.Top;
			this.pbSupportPartnerPicture.Location = new Point(0, 0);
			this.pbSupportPartnerPicture.Margin = new Padding(0);
			this.pbSupportPartnerPicture.Name = "pbSupportPartnerPicture";
			this.pbSupportPartnerPicture.Size = new Size(350, 110);
			this.pbSupportPartnerPicture.TabIndex = 8;
			this.pbSupportPartnerPicture.TabStop = false;
			this.pnButtons.Appearance.BackColor = Color.Black;
			this.pnButtons.Appearance.Options.UseBackColor = true;
			this.pnButtons.BorderStyle = BorderStyles.NoBorder;
			this.pnButtons.Controls.Add(this.sbDevSupport);
			this.pnButtons.Controls.Add(this.sbPartnerSupport);
			this.pnButtons.Dock = DockStyle.Top;
			this.pnButtons.Location = new Point(0, 330);
			this.pnButtons.Name = "pnButtons";
			this.pnButtons.Size = new Size(350, 68);
			this.pnButtons.TabIndex = 13;
			this.gcAboutCompany.Dock = DockStyle.Top;
			this.gcAboutCompany.Location = new Point(0, 110);
			this.gcAboutCompany.MainView = this.gvEmptyGrid;
			this.gcAboutCompany.Name = "gcAboutCompany";
			this.gcAboutCompany.RepositoryItems.AddRange(new RepositoryItem[]
			{
				this.rePicture,
				this.reHyperLink,
				this.reMemo
			});
			this.gcAboutCompany.Size = new Size(350, 200);
			this.gcAboutCompany.TabIndex = 14;
			this.gcAboutCompany.ViewCollection.AddRange(new BaseView[]
			{
				this.gvEmptyGrid
			});
			this.gvEmptyGrid.Appearance.Empty.BackColor = Color.Black;
			this.gvEmptyGrid.Appearance.Empty.Options.UseBackColor = true;
			this.gvEmptyGrid.Appearance.GroupRow.BackColor = Color.Black;
			this.gvEmptyGrid.Appearance.GroupRow.Options.UseBackColor = true;
			this.gvEmptyGrid.Appearance.Row.BackColor = Color.Black;
			this.gvEmptyGrid.Appearance.Row.Options.UseBackColor = true;
			this.gvEmptyGrid.AppearancePrint.Row.Font = new Font("Tahoma", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 204);
			this.gvEmptyGrid.AppearancePrint.Row.Options.UseFont = true;
			this.gvEmptyGrid.BorderStyle = BorderStyles.NoBorder;
			this.gvEmptyGrid.Columns.AddRange(new GridColumn[]
			{
				this.colRow,
				this.colAddress,
				this.colValue
			});
			this.gvEmptyGrid.FocusRectStyle = DrawFocusRectStyle.None;
			this.gvEmptyGrid.GridControl = this.gcAboutCompany;
			this.gvEmptyGrid.GroupCount = 1;
			this.gvEmptyGrid.GroupFormat = "  Группа {1}";
			this.gvEmptyGrid.GroupRowHeight = 20;
			this.gvEmptyGrid.LevelIndent = 0;
			this.gvEmptyGrid.Name = "gvEmptyGrid";
			this.gvEmptyGrid.OptionsBehavior.AutoExpandAllGroups = true;
			this.gvEmptyGrid.OptionsBehavior.ReadOnly = true;
			this.gvEmptyGrid.OptionsSelection.EnableAppearanceFocusedCell = false;
			this.gvEmptyGrid.OptionsSelection.EnableAppearanceFocusedRow = false;
			this.gvEmptyGrid.OptionsSelection.EnableAppearanceHideSelection = false;
			this.gvEmptyGrid.OptionsSelection.UseIndicatorForSelection = false;
			this.gvEmptyGrid.OptionsView.RowAutoHeight = true;
			this.gvEmptyGrid.OptionsView.ShowColumnHeaders = false;
			this.gvEmptyGrid.OptionsView.ShowGroupedColumns = true;
			this.gvEmptyGrid.OptionsView.ShowGroupExpandCollapseButtons = false;
			this.gvEmptyGrid.OptionsView.ShowGroupPanel = false;
			this.gvEmptyGrid.OptionsView.ShowHorizontalLines = DefaultBoolean.False;
			this.gvEmptyGrid.OptionsView.ShowIndicator = false;
			this.gvEmptyGrid.OptionsView.ShowVerticalLines = DefaultBoolean.False;
			this.gvEmptyGrid.SortInfo.AddRange(new GridColumnSortInfo[]
			{
				new GridColumnSortInfo(this.colRow, ColumnSortOrder.Ascending)
			});
			this.gvEmptyGrid.VertScrollVisibility = ScrollVisibility.Never;
			this.gvEmptyGrid.CustomDrawCell += this.OnCustomDrawCell;
			this.gvEmptyGrid.CustomDrawGroupRow += this.OnCustomDrawGroupRow;
			this.gvEmptyGrid.RowStyle += this.OnRowStyle;
			this.gvEmptyGrid.CustomRowCellEdit += this.OnCustomRowCellEdit;
			this.gvEmptyGrid.GroupRowCollapsing += this.OnGroupRowCollapsing;
			this.gvEmptyGrid.CustomColumnGroup += this.OnCustomColumnGroup;
			this.gvEmptyGrid.ShowingEditor += this.OnShowingEditor;
			this.gvEmptyGrid.RowCountChanged += this.OnRowCountChanged;
			this.colRow.FieldName = "Column1";
			this.colRow.Name = "colRow";
			this.colAddress.AppearanceCell.BackColor = Color.Black;
			this.colAddress.AppearanceCell.Font = new Font("Tahoma", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 204);
			this.colAddress.AppearanceCell.Options.UseBackColor = true;
			this.colAddress.AppearanceCell.Options.UseFont = true;
			this.colAddress.AppearanceCell.Options.UseTextOptions = true;
			this.colAddress.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Far;
			this.colAddress.FieldName = "Column2";
			this.colAddress.Name = "colAddress";
			this.colAddress.OptionsColumn.AllowEdit = false;
			this.colAddress.OptionsColumn.FixedWidth = true;
			this.colAddress.Visible = true;
			this.colAddress.VisibleIndex = 0;
			this.colAddress.Width = 110;
			this.colValue.AppearanceCell.BackColor = Color.Black;
			this.colValue.AppearanceCell.Font = new Font("Tahoma", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 204);
			this.colValue.AppearanceCell.Options.UseBackColor = true;
			this.colValue.AppearanceCell.Options.UseFont = true;
			this.colValue.AppearanceCell.Options.UseTextOptions = true;
			this.colValue.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Near;
			this.colValue.FieldName = "Column3";
			this.colValue.Name = "colValue";
			this.colValue.Visible = true;
			this.colValue.VisibleIndex = 1;
			this.rePicture.Name = "<>xfd_2(Color xfd_3)";
			this.reHyperLink.AutoHeight = false;
			this.reHyperLink.LinkColorUseParentAppearance = true;
			this.reHyperLink.Name = "reAttributeValue";
			this.reHyperLink.SingleClick = true;
			this.reHyperLink.StartLinkOnClickingEmptySpace = false;
			this.reHyperLink.CustomDisplayText += this.OnLinkCustomDisplayText;
			this.reMemo.Name = "<>xfe_3(Color xfe_3)";
			this.Appearance.BackColor = Color.Black;
			this.Appearance.Options.UseBackColor = true;
			this.AutoScaleDimensions = new SizeF(6f, 13f);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new Size(350, 400);
			this.Controls.Add(this.pnButtons);
			this.Controls.Add(this.lbWorkingTime);
			this.Controls.Add(this.gcAboutCompany);
			this.Controls.Add(this.pbSupportPartnerPicture);
			this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
			this.Icon = (Icon)componentResourceManager.GetObject("$this.Icon");
			this.MaximizeBox = false;
			this.Name = "RemoteSupportPanel";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "Служба поддержки";
			((ISupportInitialize)this.prioritySeparator).EndInit();
			((ISupportInitialize)this.pbSupportPartnerPicture).EndInit();
			((ISupportInitialize)this.pnButtons).EndInit();
			this.pnButtons.ResumeLayout(false);
			this.pnButtons.PerformLayout();
			((ISupportInitialize)this.gcAboutCompany).EndInit();
			((ISupportInitialize)this.gvEmptyGrid).EndInit();
			((ISupportInitialize)this.rePicture).EndInit();
			((ISupportInitialize)this.reHyperLink).EndInit();
			((ISupportInitialize)this.reMemo).EndInit();
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Immutable pair of the archive URI and the version-text URI for one support tool.
		/// </summary>
		private class DownloadSource
		{
			private readonly Uri downloadUri;

			private readonly Uri versionUri;

			public Uri DownloadUri
			{
				get
				{
					return this.downloadUri;
				}
			}

			public Uri VersionUri
			{
				get
				{
					return this.versionUri;
				}
			}

			public DownloadSource(Uri downloadUri, Uri versionUri)
			{
				this.downloadUri = downloadUri;
				this.versionUri = versionUri;
			}
		}
	}
}
