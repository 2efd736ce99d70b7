/*
 * Shows a fixed-size dark window that lists support contacts in a grid grouped by section, and
 * fetches and starts one of two remote-support programs when a button is clicked. ApplyLogo drives
 * the filling: it picks the logo, starts an asynchronous download of a JSON partner file from the
 * current scheme's server host, and adds the developer rows at once. The partner rows arrive later
 * through LoadPartnerDataFileExecute and InizializePartnerFile. All rows live in _gridDataSource,
 * which is bound to the grid; grid events then choose an editor for each cell, hide link prefixes,
 * draw a line under each group's last row and resize the form to fit. Each button disables both
 * buttons and reuses the local program unless it is missing or older than the remote version.
 * Otherwise it downloads a zip, extracts the first entry, moves it into the SyncInfo folder and
 * starts it, asking for elevation when the user lacks Modify rights on the file.
 */
namespace AutoGRAPHShell.UI.Modules.RemoteSupport
{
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
    using AGInterfaces;
    using AutoGRAPHShell.Classes;
    using AutoGRAPHShell.SchemeStorage.ServerInfoProvider;
    using AutoGRAPHShell.UI.Classes;
    using AutoGRAPHShell.UI.Properties;
    using AutoGRAPHShell.UI.SchemesSynchronization;
    using DevExpress.Data;
    using DevExpress.Utils;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraEditors.Repository;
    using DevExpress.XtraGrid;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraGrid.Views.Base;
    using DevExpress.XtraGrid.Views.Grid;
    using DevExpress.XtraGrid.Views.Grid.ViewInfo;
    using DevExpress.XtraLayout;
    using Ionic.Zip;
    using Newtonsoft.Json;
    using GlobalSettings = AutoGRAPHShell.UI.Classes.GlobalSettings;

    /// <summary> Предоставляет методы для работы с ссылками удалённой поддержки на вкладке. </summary>
    public partial class RemoteSupportPanel : XtraForm
    {
        /// <summary> Задаёт цвет заголовка удалённой поддержки. </summary>
        private static readonly Color PartnersSupportHeaderForeColor = Color.FromArgb(255, 204, 0);

        /// <summary> Задаёт имя файла приложения удалённой поддержки TeamViewer. </summary>
        private const string SupportTvExeName = @"AGSupportTV.exe";
        
        /// <summary> Задаёт имя файла приложения удалённой поддержки AmmyAdmin. </summary>
        private const string SupportAaExeName = @"AGSupportAA.exe";
        
        /// <summary> Задаёт адрес файлов для удалённой поддержки. </summary>
        private const string SupportFileAddress = @"http://files.vendor.example/soft/AGSupport/";

        /// <summary> Задаёт адрес файла с информацией партнёра. </summary>
        private const string PartnersInfoFileAddress = @"http://files.vendor.example/soft/AGSupport/Partners";
        
        /// <summary> Задаёт путь для сохранения файлов удалённой поддержки. </summary>
        private readonly string _uploadFolder;
        
        /// <summary> Задаёт шрифт для отображения наименования группы. </summary>
        private readonly Font _groupRowCellTextFont;

        /// <inheritdoc cref="RemoteSupportPanel(string, IServerInfoProvider)"/>
        [Obsolete("Use constructor with parameters", true)]
        public RemoteSupportPanel() =>
            InitializeComponent();

        /// <summary> Создаёт объект <see cref="RemoteSupportPanel"/>. </summary>
        /// <param name="shellFolder">Путь к папке с данными конфигурационного комплекса.</param>
        /// <param name="serverInfoProvider">Провайдер информации о сервере схемы.</param>
        public RemoteSupportPanel(string shellFolder, IServerInfoProvider serverInfoProvider)
        {
            // InitializeComponent must run first, because the lines below use the grid, the
            // columns and the appearance objects it creates.
            InitializeComponent();
            // Programs are kept in the SyncInfo subfolder of shellFolder. FileMove creates this
            // folder the first time it is missing.
            _uploadFolder = Path.Combine(shellFolder, @"SyncInfo");
            // LoadPartnerDataFile asks this provider for the server host first. The provider may
            // be null; the ?. there then falls back to the stored server info.
            _owner = serverInfoProvider;
            // The grid is bound once to the same list that later methods append to. New rows
            // therefore appear after RefreshDataSource, with no rebinding.
            gridControl.DataSource = _gridDataSource;

            // Bold 9.75 pt font in the group-footer font family. It is created once here and
            // assigned on every group-row paint in gridView_CustomDrawGroupRow.
            _groupRowCellTextFont = new Font(gridView.Appearance.GroupFooter.Font.FontFamily, 9.75f, FontStyle.Bold);
            gridColumnTitle.AppearanceCell.TextOptions.VAlignment = VertAlignment.Center;
            gridColumnValue.AppearanceCell.TextOptions.VAlignment = VertAlignment.Center;
            // Values are white and captions use the header colour, both on the black cell
            // background set in InitializeComponent.
            gridColumnValue.AppearanceCell.ForeColor = Color.White;
            gridColumnTitle.AppearanceCell.ForeColor = PartnersSupportHeaderForeColor;
        }

        /// <inheritdoc cref="Dispose(bool)"/>
        protected override void Dispose(Boolean disposing)
        {
            // Only the designer container is disposed here; after that the base form disposes its
            // own controls.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Методы

        /// <summary> Устанавливает логотип и заполняет сведения о технической поддержке. </summary>
        /// <param name="logoName">Наименование варианта логотипа.</param>
        internal void ApplyLogo(string logoName)
        {
            // Only the exact string "Alternative" selects the second bitmap; any other value,
            // including null, gets the default logo.
            pictureBoxLogo.Image = logoName == @"Alternative" ? Resources.BitmapResource002 : Resources.BitmapResource001;
            // This only starts the partner download. Its rows are added later by
            // LoadPartnerDataFileExecute. Group order on screen comes from the ascending sort on
            // the group column, not from insertion order.
            LoadPartnerDataFile();
            LoadDeveloperSupportInfo();
        }

        /// <summary> Заполняет сведения о технической поддержке разработчика. </summary>
        private void LoadDeveloperSupportInfo()
        {
            ((BaseView)gridView).BeginUpdate();
            // Adds six rows, all in the StrDevSupport group. The BeginUpdate above holds back
            // repaints until EndUpdate.
            _gridDataSource.Add(new Info(StrWorkingTimeHeader + @":", StrWorkingTimeText, StrDevSupport));
            // The tel:, fax: and addr: prefixes make LinkValidationCheck choose the hyperlink
            // editor. GridHeader_CustomDisplayText then hides the prefix, so only the text after
            // it is shown.
            _gridDataSource.Add(new Info(StrPhone + @":", @"tel:+70000000000", StrDevSupport));
            _gridDataSource.Add(new Info(@"Факс:", @"fax:+70000000001", StrDevSupport));
            _gridDataSource.Add(new Info(@"Сайт:", @"https://www.vendor.example", StrDevSupport));
            // A blank row. GetCustomItem returns null for empty strings, so it draws as an empty
            // spacer line between the site and the address.
            _gridDataSource.Add(new Info(String.Empty, String.Empty, StrDevSupport));
            _gridDataSource.Add(new Info(@"Адрес:", @"addr:Example street, 1", StrDevSupport));
            ((BaseView)gridView).EndUpdate();
            // RefreshDataSource is needed because a plain List raises no change notifications. The
            // row count change it causes triggers RowCountChangedExecute, which resizes the form.
            gridControl.RefreshDataSource();
        }
        
        /// <summary> Заполняет сведения о технической поддержке партнёра. </summary>
        /// <param name="info">Информация о партнёре.</param>
        private void InizializePartnerFile(PartnerFile info)
        {
            ((BaseView)gridView).BeginUpdate();
            // Fallback logo, used when LogoUrl is blank or the download or decoding fails. It is
            // typed object because the title column holds both strings and images.
            object logo = Resources.BitmapResource012;
            if (!String.IsNullOrWhiteSpace(info.LogoUrl))
            {
                // Errors from the request or from image decoding are swallowed, so the partner
                // text rows are still added, with the fallback logo.
                try
                {
                    var logoUrl = info.LogoUrl;
                    if (!logoUrl.StartsWith(@"http://"))
                    {
                        if (!logoUrl.StartsWith(@"https://"))
                        {
                            if (!logoUrl.StartsWith(@"www."))
                            {
                                logoUrl = @"www." + logoUrl;
                            }
                            logoUrl = @"http://" + logoUrl;
                        }
                    }

                    // The request goes through the shell's proxy provider. The response stream is
                    // decoded and downscaled by LoadImage before the using block disposes the
                    // response.
                    using (var webResponse = ((AGInterfaces.UI.IAutoGRAPHShell)_autoGRAPHShell).ProxyProvider.CreateWebRequest(ProxyTarget.GitRepositoryFileLink, logoUrl).GetResponse())
                    {
                        logo = LoadImage(webResponse.GetResponseStream());
                    }
                }
                catch (Exception)
                {
                    // ignored
                }
            }
            // First partner row: the image goes in the title column and the partner name in the
            // value column. GetCustomItem shows the Bitmap with the picture editor.
            _gridDataSource.Add(new Info(logo, info.Name, StrPartnerSupport));
            // Each string array becomes a run of rows in which only the first row carries a
            // caption. A null array throws here, and LoadPartnerDataFileExecute catches and logs
            // that.
            SetMultilineText(info.Addresses, StrAddress);
            SetMultilineText(info.Worktimes, StrWorkingTimeHeader);
            foreach (var contacts in info.Contacts)
            {
                // title is the caption of the first row, and title1 is the prefix added to every
                // value. A kind not listed in the switch leaves both empty, which gives a caption
                // of just ":".
                var title = String.Empty;
                var title1 = String.Empty;

                switch (contacts.Key)
                {
                    case PartnerContactKind.Mail:
                        title = "E-mail";
                        title1 = @"mailto:";
                        break;
                    case PartnerContactKind.Phone:
                        title = StrPhone;
                        title1 = @"tel:";
                        break;
                    case PartnerContactKind.Fax:
                        title = StrFax;
                        title1 = @"fax:";
                        break;
                    case PartnerContactKind.Icq:
                        title = @"ICQ";
                        title1 = @"icq:";
                        break;
                    case PartnerContactKind.Skype:
                        title = @"Skype";
                        break;
                    case PartnerContactKind.Site:
                        title = StrSite;
                        break;
                    case PartnerContactKind.Youtube:
                        title = @"Youtube";
                        break;
                    case PartnerContactKind.Vk:
                        title = @"VK";
                        break;
                    case PartnerContactKind.Instagram:
                        title = @"Instagram";
                        break;
                    case PartnerContactKind.WhatsApp:
                        title = @"WhatsApp";
                        break;
                    case PartnerContactKind.Other:
                        title = @"https://";
                        break;
                }
                // For the phone kind with values {"1","2"}, this adds ("Телефон:", "tel:1") and
                // then ("", "tel:2").
                SetMultilineText(contacts.Value, title, title1);
            }
            // Custom field keys are used as captions exactly as given, and their values get no
            // link prefix.
            foreach (var customFields in info.CustomFields)
            {
                SetMultilineText(customFields.Value, customFields.Key);
            }
            ((BaseView)gridView).EndUpdate();
            gridControl.RefreshDataSource();
            // Raising the flag makes the next group-row paint resize the grid and re-centre the
            // form once for the new partner rows.
            _expandInfo = true;
        }
        
        /// <summary> Устанавливает текст многострочному объекту. </summary>
        /// <param name="titleArray">Строки значений.</param>
        /// <param name="title">Заголовок первой строки.</param>
        /// <param name="title1">Префикс ссылки значений.</param>
        private void SetMultilineText(string[] titleArray, string title, string title1 = null)
        {
            // Row i takes the caption only when i is 0. The prefix is added only when title1 is
            // not blank. An empty array adds no rows at all, not even the caption.
            for (Int32 i = 0; i < titleArray.Length; i++)
            {
                _gridDataSource.Add(new Info(i == 0 ? title + @":" : String.Empty, String.IsNullOrWhiteSpace(title1) ? titleArray[i] : title1 + titleArray[i], StrPartnerSupport));
            }
        }

        /// <summary> Подгоняет высоту формы при изменении количества строк. </summary>
        /// <param name="sender">see <see cref="EventArgs.Empty"/></param>
        /// <param name="e">see <see cref="EventArgs.Empty"/></param>
        private void gridView_RowCountChanged(Object sender, EventArgs e) =>
            RowCountChangedExecute(sender);

        /// <summary> Подгоняет высоту сетки и формы под содержимое. </summary>
        /// <param name="sender">see <see cref="EventArgs.Empty"/></param>
        private void RowCountChangedExecute(Object sender)
        {
            // sender is the grid view, whether this is called from RowCountChanged or from
            // CustomDrawGroupRow.
            var view = (GridView)sender;
            var gvInfo = (GridViewInfo)view.GetViewInfo();
            var oldHeight = view.GridControl.Height;

            var screenRectangle = Screen.GetWorkingArea(this);
            // Works out the height that shows all rows at the current client width. The available
            // height is capped at the working area of the screen that holds this form.
            var newHeight = gvInfo.CalcRealViewHeight(new Rectangle(0, 0, ClientSize.Width, screenRectangle.Height), true);

            view.GridControl.Height = newHeight;
            // The form changes height by the same amount as the grid. For example, if the grid
            // grows from 200 to 260, the form grows by 60.
            Height = Height - oldHeight + newHeight;
        }

        /// <summary> Загружает и масштабирует изображение. </summary>
        /// <param name="stream">Поток данных изображения.</param>
        /// <returns>Экземпляр объекта изображения.</returns>
        private static Bitmap LoadImage(Stream stream)
        {
            // Images that fit in 100×100 are returned unchanged. Larger ones are shrunk so the
            // longer side fits, keeping the aspect ratio.
            Bitmap bitmap = new Bitmap(stream);
            const Int32 maxWidth = 100;
            const Int32 maxHeight = 100;

            if (bitmap.Width > maxWidth || bitmap.Height > maxHeight)
            {
                Int32 height;
                Int32 width;

                // Compares aspect ratios by cross-multiplying. A 100×300 image gives 10000 <
                // 30000, so height = 100 and width = round(10000/300) = 33. A 200×100 image gives
                // 20000 ≥ 10000, so width = 100 and height = 50.
                if (bitmap.Width * maxHeight < maxWidth * bitmap.Height)
                {
                    height = maxHeight;
                    width = (Int32)Math.Round((Double)(maxHeight * bitmap.Width) / bitmap.Height, MidpointRounding.AwayFromZero);
                }
                else
                {
                    width = maxWidth;
                    height = (Int32)Math.Round((Double)(maxWidth * bitmap.Height) / bitmap.Width, MidpointRounding.AwayFromZero);
                }

                // Draws the original bitmap, scaled, into a new bitmap of the computed size.
                // High-quality bicubic filtering with half-pixel offset reduces jagged edges when
                // shrinking.
                Bitmap newImage = new Bitmap(width, height);
                Graphics graphics = Graphics.FromImage(newImage);
                graphics.PixelOffsetMode = PixelOffsetMode.Half;
                graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
                graphics.DrawImage(bitmap, 0, 0, width, height);
                return newImage;
            }
            return bitmap;
        }

        /// <summary> Запускает приложение удалённой поддержки TeamViewer. </summary>
        /// <param name="sender">see <see cref="EventArgs.Empty"/></param>
        /// <param name="e">see <see cref="EventArgs.Empty"/></param>
        private void SimpleButtonTv_Click(Object sender, EventArgs e) =>
            StartUpdatesFile(SupportTvExeName, _supportTvProgramPathInfo);

        /// <summary> Запускает приложение удалённой поддержки Ammy Admin. </summary>
        /// <param name="sender">see <see cref="EventArgs.Empty"/></param>
        /// <param name="e">see <see cref="EventArgs.Empty"/></param>
        private void SimpleButtonAa_Click(Object sender, EventArgs e) =>
            StartUpdatesFile(SupportAaExeName, _supportAaProgramPathInfo);

        /// <summary> Запускает приложение поддержки, при необходимости загружая его актуальную версию. </summary>
        /// <param name="fileName">Название программы.</param>
        /// <param name="programPathInfo">Адреса файла программы и его актуальной версии.</param>
        private void StartUpdatesFile(String fileName, EndpointPair programPathInfo)
        {
            // Both buttons stay disabled while an attempt runs, so a second download cannot start
            // on top of it. The local-run path, the catch below and the completion handler each
            // enable them again.
            DownloadButtonsEnabled(false);
            var filePath = Path.Combine(_uploadFolder, fileName);
            // An existing file is run as it is unless the version check says a newer one exists. A
            // missing file, or one reported as outdated, falls through to the download.
            if (File.Exists(filePath) && !FileVersionInfoAvailableCheck(filePath, programPathInfo.VersionUri))
            {
                RunApplication(filePath);
                DownloadButtonsEnabled(true);
                return;
            }
            try
            {
                // DownloadDataAsync returns at once. The archive bytes arrive in
                // WcStaticDownloadDataCompleted, which extracts and runs the program and enables
                // the buttons again.
                using (var webClient = ((AGInterfaces.UI.IAutoGRAPHShell)_autoGRAPHShell).ProxyProvider.CreateWebClient(ProxyTarget.RemoteSupport))
                {
                    webClient.DownloadDataCompleted += WcStaticDownloadDataCompleted;
                    webClient.DownloadDataAsync(programPathInfo.DownloadUri);
                }
            }
            catch (Exception err)
            {
                // Only failures that happen while starting the download land here. Failures during
                // the transfer are reported by the completion handler.
                XtraMessageBox.Show(this, err.Message, StrDownloadingError);
                DownloadButtonsEnabled(true);
            }
        }

        /// <summary> Проверка версии файла. </summary>
        /// <param name="filePath">Путь до файла.</param>
        /// <param name="remoteFileVersionPathInfo">Путь до адреса актуальной версии.</param>
        /// <returns>Флаг необходимости загрузки новой версии файла.</returns>
        private bool FileVersionInfoAvailableCheck(String filePath, Uri remoteFileVersionPathInfo)
        {
            // A true result means "download": it is returned when the local version cannot be
            // read, or when it is lower than the remote version.
            Version localVersion;
            try
            {
                var fileVersionInfo = FileVersionInfo.GetVersionInfo(filePath);
                // A file without a version resource counts as outdated, so it is downloaded again.
                if (fileVersionInfo.FileVersion == null)
                {
                    return true;
                }
                localVersion = new Version(fileVersionInfo.FileVersion);
            }
            catch
            {
                // A local version that cannot be read or parsed also forces a download.
                return true;
            }

            Version remoteVersion;
            try
            {
                // The remote file body is parsed as a version string. It is fetched synchronously,
                // so the UI waits for this request.
                remoteVersion = new Version(((AGInterfaces.UI.IAutoGRAPHShell)_autoGRAPHShell).ProxyProvider.CreateWebClient(ProxyTarget.GitRepositoryFileLink).DownloadString(remoteFileVersionPathInfo));
            }
            catch
            {
                // When the remote version cannot be fetched or parsed, the local copy is kept and
                // run; it is not downloaded again.
                return false;
            }
            return localVersion < remoteVersion;
        }

        /// <summary> Распаковывает загруженный архив и запускает приложение поддержки. </summary>
        /// <param name="sender">see <see cref="EventArgs.Empty"/></param>
        /// <param name="e">see <see cref="DownloadDataCompletedEventArgs"/></param>
        private void WcStaticDownloadDataCompleted(Object sender, DownloadDataCompletedEventArgs e)
        {
            // A failed transfer returns here, before the try/finally below, so the buttons are
            // enabled explicitly.
            if (e.Error != null)
            {
                XtraMessageBox.Show(this, e.Error.Message, StrDownloadingError);
                DownloadButtonsEnabled(true);
                return;
            }
            try
            {
                String pathInfoForExtract;
                String pathInfoForNewApplication;
                try
                {
                    using (var memoryStream = new MemoryStream(e.Result))
                    {
                        using (var zipFile = ZipFile.Read(memoryStream))
                        {
                            // Only the first entry is extracted; any other entries are ignored. An
                            // empty archive ends the attempt without running anything, and the
                            // finally still enables the buttons.
                            var file = zipFile.FirstOrDefault();
                            if (file == null)
                            {
                                return;
                            }
                            // Extracts into the temp folder first, silently overwriting a copy
                            // left there by an earlier attempt.
                            file.Extract(_updatesFolderPath, ExtractExistingFileAction.OverwriteSilently);
                            pathInfoForExtract = Path.Combine(_updatesFolderPath, file.FileName);
                            pathInfoForNewApplication = Path.Combine(_uploadFolder, file.FileName);
                        }
                    }
                }
                catch (Exception err)
                {
                    // A corrupt archive or an extraction error is reported under the archive error
                    // caption; nothing is run.
                    XtraMessageBox.Show(this, err.Message, StrZipError);
                    return;
                }
                // When the move into SyncInfo fails, the program is started from its temp-folder
                // copy instead. It still runs, but StartUpdatesFile will not find it next time.
                var filePathFinal = FileMove(pathInfoForExtract, pathInfoForNewApplication) ? pathInfoForNewApplication : pathInfoForExtract;
                RunApplication(filePathFinal);
            }
            finally
            {
                // Runs on every exit from the try block, including the early returns for an empty
                // or broken archive.
                DownloadButtonsEnabled(true);
            }
        }
        
        /// <summary> Перемещает файл. </summary>
        /// <param name="sourcePath">Путь до исходного файла.</param>
        /// <param name="destinationPath">Путь для нового файла.</param>
        /// <returns>Флаг успешного перемещения файла.</returns>
        private Boolean FileMove(String sourcePath, String destinationPath)
        {
            try
            {
                // Creates the target folder on first use, so the move has a place to go.
                if (!Directory.Exists(_uploadFolder))
                {
                    Directory.CreateDirectory(_uploadFolder);
                }
                // The old copy is deleted first, because File.Move does not overwrite an existing
                // destination.
                if (File.Exists(destinationPath))
                {
                    File.Delete(destinationPath);
                }
                File.Move(sourcePath, destinationPath);
                return true;
            }
            catch (UnauthorizedAccessException)
            {
                // When access is denied, the same delete and move are retried through
                // UACOperations, and any failure there yields false. Other exception types from
                // the first attempt are not caught in this method.
                try
                {
                    if (File.Exists(destinationPath))
                    {
                        UACOperations.Delete(new[] { destinationPath });
                    }
                    UACOperations.Move(sourcePath, destinationPath);
                    return true;
                }
                catch (Exception)
                {
                    return false;
                }
            }
        }

        /// <summary> Запускает приложение. </summary>
        /// <param name="filePath">Путь до файла приложения.</param>
        private void RunApplication(String filePath)
        {
            try
            {
                // UseShellExecute is required for the Verb set below to take effect.
                var invalidInfo = new ProcessStartInfo(filePath)
                {
                    UseShellExecute = true,
                    WindowStyle = ProcessWindowStyle.Normal
                };
                // True means the ACL check found no Modify rule for the user, so the launch asks
                // for elevation with the runas verb.
                if (CheckForFileAccess(filePath))
                {
                    invalidInfo.Verb = @"runas";
                }

                Process.Start(invalidInfo);
            }
            catch (Win32Exception err)
            {
                // Win32Exception covers cases such as a declined elevation prompt or a file that
                // cannot be started; they are shown to the user, not rethrown.
                XtraMessageBox.Show(this, err.Message, StrFileAccessError);
            }
        }

        /// <summary> Проверка прав на запуск файла. </summary>
        /// <param name="filePath">Путь до файла приложения.</param>
        /// <returns>Флаг необходимости запуска с правами администратора.</returns>
        private static Boolean CheckForFileAccess(String filePath)
        {
            // True means "run elevated". Every case where the user's rights cannot be determined
            // below also returns true.
            WindowsIdentity currentUserIdentity;
            try
            {
                currentUserIdentity = WindowsIdentity.GetCurrent();
            }
            catch (SecurityException err)
            {
                GlobalSettings.LogError("Ошибка определения прав доступа. Запуск приложения поддержки будет произведён с правами администратора.", err);
                return true;
            }

            if (currentUserIdentity == null)
            {
                GlobalSettings.LogError("Не удалось определить права доступа. Запуск приложения поддержки будет произведён с правами администратора.");
                return true;
            }

            FileSecurity acl;
            try
            {
                // Only the access rules section is read, because only the rights of the user and
                // the user's groups matter here.
                acl = File.GetAccessControl(filePath, AccessControlSections.Access);
            }
            catch (PlatformNotSupportedException err)
            {
                GlobalSettings.LogError("Ошибка определения прав доступа. Запуск приложения поддержки будет произведён с правами администратора.", err);
                return true;
            }
            catch (UnauthorizedAccessException err)
            {
                GlobalSettings.LogError("Ошибка определения прав доступа. Запуск приложения поддержки будет произведён с правами администратора.", err);
                return true;
            }
            catch (SystemException err)
            {
                GlobalSettings.LogError("Ошибка определения прав доступа. Запуск приложения поддержки будет произведён с правами администратора.", err);
                return true;
            }

            // Reads both explicit and inherited rules, with identities translated to account names
            // so they can be compared with the user and group names.
            var authorizationRules = acl.GetAccessRules(true, true, typeof(NTAccount));
            var gotRules = false;
            var hasAccessRules = false;
            // Stops at the first matching rule that includes Modify. For example, a group rule
            // granting full control contains all the Modify bits and so avoids elevation; a
            // read-and-execute-only rule does not.
            foreach (FileSystemAccessRule rule in authorizationRules)
            {
                if (!CheckForIdentity(rule, currentUserIdentity))
                {
                    continue;
                }

                // gotRules only lets the log below tell "user not listed" apart from "listed
                // without Modify".
                gotRules = true;
                if (rule.FileSystemRights.HasFlag(FileSystemRights.Modify))
                {
                    hasAccessRules = true;
                    break;
                }
            }

            if (!gotRules)
            {
                GlobalSettings.LogInfo(@"Пользователь " + currentUserIdentity.Name + @" не найден в списке прав доступа к программе для поддержки.");
            }
            else if (!hasAccessRules)
            {
                GlobalSettings.LogInfo(@"Пользователь " + currentUserIdentity.Name + @" не имеет прав запуска программы для поддержки.");
            }

            // The result is inverted: having Modify means no elevation is needed.
            return !hasAccessRules;
        }

        /// <summary> Проверка совпадения имени пользователя в списке прав на запуск файла <paramref name="rule" />.</summary>
        /// <param name="rule">Экземпляр объекта информации о правах доступа.</param>
        /// <param name="currentUserIdentity">Экземпляр объекта информации о выполняемом в данный момент процессе.</param>
        /// <returns>Флаг совпадения пользователя или его группы с правилом.</returns>
        private static Boolean CheckForIdentity(AuthorizationRule rule, WindowsIdentity currentUserIdentity)
        {
            // First compares the rule's account with the user's own name, ignoring case.
            if (rule.IdentityReference.Value.Equals(currentUserIdentity.Name, StringComparison.CurrentCultureIgnoreCase))
            {
                return true;
            }

            Type tSource = typeof(NTAccount);
            // Then translates each group of the user to an account name and compares it with the
            // rule in the same way. The first match wins.
            foreach (IdentityReference group in currentUserIdentity.Groups)
            {
                var groupName = group.Translate(tSource).Value;
                if (rule.IdentityReference.Value.Equals(groupName, StringComparison.CurrentCultureIgnoreCase))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary> Включает/выключает кнопки загрузки.</summary>
        /// <param name="flag">Флаг доступности кнопок.</param>
        private void DownloadButtonsEnabled(Boolean flag)
        {
            // Both buttons are always switched together, so only one download or launch can be in
            // progress.
            simpleButtonTvDownload.Enabled = flag;
            simpleButtonAaDownload.Enabled = flag;
        }
        #endregion

        #region Обработка содержимого файла информации о партнёре
        /// <summary> Загружает файл информации о партнёре с сервера схемы. </summary>
        private void LoadPartnerDataFile()
        {
            // Prefers the host from the server-info provider for the current scheme. If there is
            // none, it uses the server info stored for the same scheme GUID.
            var serverHost = _owner?.GetServerInfo(AppState.AppSettings.CurrentScheme.GUID)?.Host
                ?? SchemeServerInfoCrypt.LoadDataFromFile(AppState.AppSettings.CurrentScheme.GUID)?.Host;

            // Without a host the partner section is skipped; the developer rows are still shown.
            if (serverHost == null)
            {
                return;
            }

            try
            {
                // Fixed file name on the scheme's host, fetched over plain HTTP.
                var mailInfoAddressBinary = @"http://" + serverHost + @"/teprogram.app";
                using (var wc = ((AGInterfaces.UI.IAutoGRAPHShell)_autoGRAPHShell).ProxyProvider.CreateWebClient(ProxyTarget.GitRepositoryFileLink))
                {
                    // The handler runs after the transfer ends. Errors while starting it are
                    // swallowed, so the panel still opens with only the developer rows.
                    wc.DownloadDataCompleted += LoadPartnerDataFileExecute;
                    wc.DownloadDataAsync(new Uri(mailInfoAddressBinary));
                }
            }
            catch (Exception)
            {
                // ignored
            }
        }

        /// <summary> Обработка события завершения загрузки информации о партнёре. </summary>
        /// <param name="sender">Экземпляр вызвавшего данное событие объекта</param>
        /// <param name="downloadDataState">Экземпляр объекта состояния завершения операции <see cref="WebClient.DownloadDataCompleted"/>.</param>
        private void LoadPartnerDataFileExecute(Object sender, DownloadDataCompletedEventArgs downloadDataState)
        {
            // A failed download leaves only the developer rows, and nothing is logged.
            if (downloadDataState.Error != null)
            {
                return;
            }

            // Decoded as text by StreamReader, which defaults to UTF-8 and honours a byte-order
            // mark if one is present.
            using (var ms = new MemoryStream(downloadDataState.Result))
            {
                using (var streamReader = new StreamReader(ms))
                {
                    var mailInfoAddressString = streamReader.ReadToEnd();
                    // An empty or whitespace body adds no partner rows.
                    if (!String.IsNullOrWhiteSpace(mailInfoAddressString))
                    {
                        try
                        {
                            // The JSON is mapped to PartnerFile. A body of "null" gives null, so
                            // InizializePartnerFile throws, and that exception is logged by the
                            // catch below like any other.
                            var partnerInfo = JsonConvert.DeserializeObject<PartnerFile>(mailInfoAddressString);
                            InizializePartnerFile(partnerInfo);
                        }
                        catch (Exception err)
                        {
                            GlobalSettings.LogError(@"Ошибка при получении информации о партнёре.", err);
                        }
                    }
                }
            }
        }
        #endregion

        #region Представление групп
        /// <summary> Настройка шрифта строк групп и подгонка размеров формы под содержимое. </summary>
        /// <param name="sender">see <see cref="EventArgs.Empty"/></param>
        /// <param name="e">see <see cref="RowObjectCustomDrawEventArgs"/></param>
        private void gridView_CustomDrawGroupRow(Object sender, RowObjectCustomDrawEventArgs e)
        {
            // Group captions use the bold font on every paint, whether or not a resize follows.
            e.Appearance.Font = _groupRowCellTextFont;

            // A resize is due only after new content: the flag starts true and is set again by
            // InizializePartnerFile.
            if (!_expandInfo)
            {
                return;
            }
            // Resizes the form to the grid content once and re-centres it, then clears the flag so
            // later repaints do not move the window.
            RowCountChangedExecute(sender);
            CenterToScreen();
            _expandInfo = false;
        }

        /// <summary> Прерывание события сворачивания строки группы. </summary>
        /// <param name="sender">see <see cref="EventArgs.Empty"/></param>
        /// <param name="e">see <see cref="RowAllowEventArgs"/></param>
        private void gridView_RowAllowing(Object sender, RowAllowEventArgs e) =>
            e.Allow = false;

        /// <summary> Удаление префиксов ссылок из отображаемого текста. </summary>
        /// <param name="sender">see <see cref="EventArgs.Empty"/></param>
        /// <param name="e">see <see cref="CustomDisplayTextEventArgs"/></param>
        private void GridHeader_CustomDisplayText(Object sender, CustomDisplayTextEventArgs e)
        {
            // Only non-blank strings are changed. The prefixes are removed anywhere in the text,
            // not only at the start, so "tel:123" shows as "123". The cell value keeps the prefix.
            if (e.Value is String str && !String.IsNullOrWhiteSpace(str))
            {
                e.DisplayText = str
                    .Replace(@"tel:", String.Empty)
                    .Replace(@"mailto:", String.Empty)
                    .Replace(@"addr:", String.Empty)
                    .Replace(@"fax:", String.Empty)
                    .Replace(@"icq:", String.Empty);
            }
        }

        /// <summary> Подавление пользовательской группировки столбца. </summary>
        /// <param name="sender">see <see cref="EventArgs.Empty"/></param>
        /// <param name="e">see <see cref="CustomColumnSortEventArgs"/></param>
        private void gridView_CustomColumnGroup(Object sender, CustomColumnSortEventArgs e) =>
            e.Handled = true;
        #endregion

        #region Отобажение ячеек
        /// <summary> Формирование разделительных линий и растяжения строки ячеек. </summary>
        /// <param name="sender">see <see cref="EventArgs.Empty"/></param>
        /// <param name="e">see <see cref="RowCellCustomDrawEventArgs"/></param>
        private void gridView_CustomDrawCell(Object sender, RowCellCustomDrawEventArgs e)
        {
            var gridView = (GridView)sender;
            // Finds the last child row of the group that this cell's row belongs to.
            var parentRowHandle = gridView.GetParentRowHandle(e.RowHandle);
            var childRowCount = gridView.GetChildRowCount(parentRowHandle);
            var childRowHandle = gridView.GetChildRowHandle(parentRowHandle, childRowCount - 1);
            // Cells in other rows are drawn by the grid's default drawing.
            if (childRowHandle != e.RowHandle)
            {
                return;
            }
            // The default drawing runs first, then the separator line is drawn along the bottom
            // edge of the cell. Handled stops the grid from drawing over the line.
            e.DefaultDraw();
            var rect = e.Bounds;
            var y = rect.Y + rect.Height;
            e.Graphics.DrawLine(_sl, e.Bounds.X, y, e.Bounds.X + e.Bounds.Width + 1, y);
            e.Handled = true;
        }
        #endregion

        #region GridControl
        /// <summary> Настройка ячеек строк. </summary>
        /// <param name="sender">see <see cref="EventArgs.Empty"/></param>
        /// <param name="e">see <see cref="CustomRowCellEditEventArgs"/></param>
        private void gridView_CustomRowCellEdit(Object sender, CustomRowCellEditEventArgs e)
        {
            // The editor is chosen per cell from the cell value. Null leaves the column's default
            // editor in place.
            e.RepositoryItem = GetCustomItem(e.CellValue);
            if (e.RepositoryItem == null)
            {
                return;
            }
            // These colours are set on the shared repository item, so they apply to every cell
            // that uses the same item.
            e.RepositoryItem.Appearance.BackColor = Color.Black;
            e.RepositoryItem.Appearance.ForeColor = Color.White;
        }

        /// <summary> Получение шаблона настройки вывода текста ячеек. </summary>
        /// <param name="str">Значение ячейки.</param>
        /// <returns>Экземпляр объекта настроек <see cref="T:DevExpress.XtraEditors.Repository.RepositoryItem"/>.</returns>
        private RepositoryItem GetCustomItem(Object str)
        {
            if (str is Bitmap)
            {
                // An image, such as the partner logo row, is shown with the picture editor.
                return repositoryItemPictureEdit;
            }
            var link = str as String;
            if (String.IsNullOrWhiteSpace(link))
            {
                // Non-strings and blank strings, such as the spacer row, get no custom editor.
                return null;
            }
            // Values with a recognised prefix get the hyperlink editor. Other text gets the memo
            // editor, which works with RowAutoHeight for multi-line values.
            return LinkValidationCheck(link) ? (RepositoryItem)repositoryItemHyperLinkEdit : repositoryItemMemoEdit;
        }

        /// <summary> Проверка наличия ссылки в строке. </summary>
        /// <param name="text">Экземпляр объекта типа <see cref="String"/>.</param>
        /// <returns>Флаг наличия ссылки в строке.</returns>
        private static Boolean LinkCheck(String text) =>
            text.Contains(@":") || text.Contains(@"/") || text.Contains(@"@") || text.Contains(@"www.");

        /// <summary> Проверка ссылки в строке. </summary>
        /// <param name="text">Экземпляр объекта типа <see cref="String"/>.</param>
        /// <returns>Флаг наличия ссылки в строке.</returns>
        private static Boolean LinkValidationCheck(String text) =>
            !String.IsNullOrWhiteSpace(text) &&
            (text.StartsWith(@"tel:") ||
            text.StartsWith(@"mailto:") ||
            text.StartsWith(@"addr:") ||
            text.StartsWith(@"fax:") ||
            text.StartsWith(@"icq:") ||
            text.StartsWith(@"https://") ||
            text.StartsWith(@"http://"));

        /// <summary> Когда пользователь пытается изменить фокусированную ячейку. <see cref="gridView_ShowingEditor"/></summary>
        /// <param name="sender">Экземпляр вызвавшего данное событие объекта.</param>
        /// <param name="e">Экземпляр объекта информации о событии типа <see cref="CancelEventArgs"/>.</param>
        private void gridView_ShowingEditor(Object sender, CancelEventArgs e)
        {
            var focusedValue = ((GridView)sender).FocusedValue as String;
            if (focusedValue != null && (LinkCheck(focusedValue) || LinkValidationCheck(focusedValue)))
            {
                return;
            }
            e.Cancel = true;
        }
        #endregion

        #region Поля и свойства

        /// <summary> Задаёт текст ошибки доступа к файлу. </summary>
        [TranslatableAttribute]
        public string StrFileAccessError = "Ошибка доступа к файлу";

        /// <summary> Задаёт текст ошибки скачивания файла. </summary>
        [TranslatableAttribute]
        public string StrDownloadingError = "Ошибка скачивания файла";

        /// <summary> Задаёт текст ошибки распаковки архива. </summary>
        [TranslatableAttribute]
        public string StrZipError = "Ошибка при распаковке архива";

        /// <summary> Задаёт заголовок режима работы. </summary>
        [TranslatableAttribute]
        public string StrWorkingTimeHeader = "Режим работы";

        /// <summary> Задаёт режим работы. </summary>
        [TranslatableAttribute]
        public string StrWorkingTimeText = "Понедельник-Пятница 8:30 - 17:15";

        /// <summary> Задаёт подпись телефона. </summary>
        [TranslatableAttribute]
        public string StrPhone = "Телефон";

        /// <summary> Задаёт подпись факса. </summary>
        [TranslatableAttribute]
        public string StrFax = "Факс";

        /// <summary> Задаёт подпись сайта. </summary>
        [TranslatableAttribute]
        public string StrSite = "Сайт";

        /// <summary> Задаёт подпись адреса. </summary>
        [TranslatableAttribute]
        public string StrAddress = "Адрес";

        /// <summary> Задаёт заголовок техподдержки партнёра. </summary>
        [TranslatableAttribute]
        public string StrPartnerSupport = "Техподдержка партнёра";

        /// <summary> Задаёт заголовок техподдержки разработчика. </summary>
        [TranslatableAttribute]
        public string StrDevSupport = "Техподдержка";

        /// <summary> Задаёт адрес актуальной версии файла приложения поддержки TeamViewer для загрузки. </summary>
        private readonly EndpointPair _supportTvProgramPathInfo = new EndpointPair(
            new Uri(SupportFileAddress + SupportTvExeName + @".zip"),
            new Uri(SupportFileAddress + @"TVUpdates.app"));

        /// <summary> Задаёт адрес актуальной версии файла приложения поддержки AmmyAdmin для загрузки. </summary>
        private readonly EndpointPair _supportAaProgramPathInfo = new EndpointPair(
            new Uri(SupportFileAddress + SupportAaExeName + @".zip"),
            new Uri(SupportFileAddress + @"AAUpdates.app"));

        /// <summary> Задаёт путь для распаковки файлов обновления. </summary>
        private readonly String _updatesFolderPath = Path.GetTempPath();
        
        /// <summary> Задаёт коллекцию в формате необходимом для отображения в сетке. </summary>
        private readonly List<Info> _gridDataSource = new List<Info>();

        /// <summary> Задаёт стиль отображения нижнего разделителя строки. </summary>
        private readonly Pen _sl = new Pen(PartnersSupportHeaderForeColor, 0.5F);
        
        /// <summary> Задаёт экземпляр провайдера информации о сервере. </summary>
        private readonly IServerInfoProvider _owner;
        
        /// <summary> Задаёт экземпляр объекта <see cref="IAutoGRAPHShell"/>. </summary>
        private readonly IAutoGRAPHShell _autoGRAPHShell = new ShellProvider();

        /// <summary> Задаёт признак необходимости подгонки размеров формы под содержимое. </summary>
        private Boolean _expandInfo = true;
        #endregion

        #region Элементы управления
        /// <summary>
        /// Designer controls. gridView groups rows by the "Group" field of gridColumnGroup, sorted
        /// ascending. gridColumnTitle is bound to "Value1" and gridColumnValue to "Value2".
        /// </summary>
        private IContainer components = null;
        private EmptySpaceItem emptySpaceItem1;
        private SimpleButton simpleButtonTvDownload;
        private SimpleButton simpleButtonAaDownload;
        private LabelControl labelControlCaption;
        private PictureBox pictureBoxLogo;
        private PanelControl panelControlButtons;
        private GridControl gridControl;
        private GridView gridView;
        private GridColumn gridColumnTitle;
        private GridColumn gridColumnValue;
        private RepositoryItemPictureEdit repositoryItemPictureEdit;
        private RepositoryItemHyperLinkEdit repositoryItemHyperLinkEdit;
        private GridColumn gridColumnGroup;
        private RepositoryItemMemoEdit repositoryItemMemoEdit;

        /// <summary> Инициализирует элементы управления формы. </summary>
        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(RemoteSupportPanel));
            emptySpaceItem1 = new EmptySpaceItem();
            labelControlCaption = new LabelControl();
            simpleButtonTvDownload = new SimpleButton();
            simpleButtonAaDownload = new SimpleButton();
            pictureBoxLogo = new PictureBox();
            panelControlButtons = new PanelControl();
            gridControl = new GridControl();
            gridView = new GridView();
            gridColumnGroup = new GridColumn();
            gridColumnTitle = new GridColumn();
            gridColumnValue = new GridColumn();
            repositoryItemPictureEdit = new RepositoryItemPictureEdit();
            repositoryItemHyperLinkEdit = new RepositoryItemHyperLinkEdit();
            repositoryItemMemoEdit = new RepositoryItemMemoEdit();
            ((ISupportInitialize)emptySpaceItem1).BeginInit();
            ((ISupportInitialize)pictureBoxLogo).BeginInit();
            ((ISupportInitialize)panelControlButtons).BeginInit();
            panelControlButtons.SuspendLayout();
            ((ISupportInitialize)gridControl).BeginInit();
            ((ISupportInitialize)gridView).BeginInit();
            ((ISupportInitialize)repositoryItemPictureEdit).BeginInit();
            ((ISupportInitialize)repositoryItemHyperLinkEdit).BeginInit();
            ((ISupportInitialize)repositoryItemMemoEdit).BeginInit();
            SuspendLayout();

            emptySpaceItem1.AllowHotTrack = false;
            emptySpaceItem1.CustomizationFormText = "emptySpaceItem1";
            emptySpaceItem1.Location = new Point(135, 289);
            emptySpaceItem1.Name = "emptySpaceItem1";
            emptySpaceItem1.Size = new Size(356, 26);
            emptySpaceItem1.TextSize = new Size(0, 0);

            labelControlCaption.Appearance.Font = new Font("Tahoma", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 204);
            labelControlCaption.Appearance.ForeColor = Color.White;
            labelControlCaption.Appearance.TextOptions.HAlignment = HorzAlignment.Center;
            labelControlCaption.AutoSizeMode = LabelAutoSizeMode.None;
            labelControlCaption.Dock = DockStyle.Top;
            labelControlCaption.Location = new Point(0, 310);
            labelControlCaption.Name = "labelControlCaption";
            labelControlCaption.Size = new Size(350, 20);
            labelControlCaption.TabIndex = 5;
            labelControlCaption.Text = "Программы удалённого доступа";

            simpleButtonTvDownload.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            simpleButtonTvDownload.Appearance.BackColor = Color.Black;
            simpleButtonTvDownload.Appearance.Options.UseBackColor = true;
            simpleButtonTvDownload.ButtonStyle = BorderStyles.UltraFlat;
            simpleButtonTvDownload.Image = Resources.BitmapResource106;
            simpleButtonTvDownload.Location = new Point(7, 7);
            simpleButtonTvDownload.Margin = new Padding(0);
            simpleButtonTvDownload.Name = "simpleButtonTvDownload";
            simpleButtonTvDownload.Size = new Size(160, 54);
            simpleButtonTvDownload.TabIndex = 1;
            simpleButtonTvDownload.Click += SimpleButtonTv_Click;

            simpleButtonAaDownload.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            simpleButtonAaDownload.Appearance.BackColor = Color.Black;
            simpleButtonAaDownload.Appearance.Options.UseBackColor = true;
            simpleButtonAaDownload.AutoSize = true;
            simpleButtonAaDownload.ButtonStyle = BorderStyles.UltraFlat;
            simpleButtonAaDownload.Image = Resources.BitmapResource003;
            simpleButtonAaDownload.Location = new Point(181, 8);
            simpleButtonAaDownload.Margin = new Padding(0);
            simpleButtonAaDownload.Name = "simpleButtonAaDownload";
            simpleButtonAaDownload.Size = new Size(160, 54);
            simpleButtonAaDownload.TabIndex = 4;
            simpleButtonAaDownload.Click += SimpleButtonAa_Click;

            pictureBoxLogo.Dock = DockStyle.Top;
            pictureBoxLogo.Location = new Point(0, 0);
            pictureBoxLogo.Margin = new Padding(0);
            pictureBoxLogo.Name = "pictureBoxLogo";
            pictureBoxLogo.Size = new Size(350, 110);
            pictureBoxLogo.TabIndex = 8;
            pictureBoxLogo.TabStop = false;

            panelControlButtons.Appearance.BackColor = Color.Black;
            panelControlButtons.Appearance.Options.UseBackColor = true;
            panelControlButtons.BorderStyle = BorderStyles.NoBorder;
            panelControlButtons.Controls.Add(simpleButtonTvDownload);
            panelControlButtons.Controls.Add(simpleButtonAaDownload);
            panelControlButtons.Dock = DockStyle.Top;
            panelControlButtons.Location = new Point(0, 330);
            panelControlButtons.Name = "panelControlButtons";
            panelControlButtons.Size = new Size(350, 68);
            panelControlButtons.TabIndex = 13;

            gridControl.Dock = DockStyle.Top;
            gridControl.Location = new Point(0, 110);
            gridControl.MainView = gridView;
            gridControl.Name = "gridControl";
            gridControl.RepositoryItems.AddRange(new RepositoryItem[] { repositoryItemPictureEdit, repositoryItemHyperLinkEdit, repositoryItemMemoEdit });
            gridControl.Size = new Size(350, 200);
            gridControl.TabIndex = 14;
            gridControl.ViewCollection.AddRange(new BaseView[] { gridView });

            gridView.Appearance.Empty.BackColor = Color.Black;
            gridView.Appearance.Empty.Options.UseBackColor = true;
            gridView.Appearance.GroupRow.BackColor = Color.Black;
            gridView.Appearance.GroupRow.Options.UseBackColor = true;
            gridView.Appearance.Row.BackColor = Color.Black;
            gridView.Appearance.Row.Options.UseBackColor = true;
            gridView.AppearancePrint.Row.Font = new Font("Tahoma", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 204);
            gridView.AppearancePrint.Row.Options.UseFont = true;
            gridView.BorderStyle = BorderStyles.NoBorder;
            gridView.Columns.AddRange(new[] { gridColumnGroup, gridColumnTitle, gridColumnValue });
            gridView.FocusRectStyle = DrawFocusRectStyle.None;
            gridView.GridControl = gridControl;
            gridView.GroupCount = 1;
            gridView.GroupFormat = "{1}";
            gridView.GroupRowHeight = 20;
            gridView.LevelIndent = 0;
            gridView.Name = "gridView";
            gridView.OptionsBehavior.AutoExpandAllGroups = true;
            gridView.OptionsBehavior.ReadOnly = true;
            gridView.OptionsSelection.EnableAppearanceFocusedCell = false;
            gridView.OptionsSelection.EnableAppearanceFocusedRow = false;
            gridView.OptionsSelection.EnableAppearanceHideSelection = false;
            gridView.OptionsSelection.UseIndicatorForSelection = false;
            gridView.OptionsView.RowAutoHeight = true;
            gridView.OptionsView.ShowColumnHeaders = false;
            gridView.OptionsView.ShowGroupedColumns = true;
            gridView.OptionsView.ShowGroupExpandCollapseButtons = false;
            gridView.OptionsView.ShowGroupPanel = false;
            gridView.OptionsView.ShowHorizontalLines = DefaultBoolean.False;
            gridView.OptionsView.ShowIndicator = false;
            gridView.OptionsView.ShowVerticalLines = DefaultBoolean.False;
            gridView.SortInfo.AddRange(new[] { new GridColumnSortInfo(gridColumnGroup, ColumnSortOrder.Ascending) });
            gridView.VertScrollVisibility = ScrollVisibility.Never;
            gridView.CustomDrawCell += gridView_CustomDrawCell;
            gridView.CustomDrawGroupRow += gridView_CustomDrawGroupRow;
            gridView.RowStyle += gridView_RowStyle;
            gridView.CustomRowCellEdit += gridView_CustomRowCellEdit;
            gridView.GroupRowCollapsing += gridView_RowAllowing;
            gridView.CustomColumnGroup += gridView_CustomColumnGroup;
            gridView.ShowingEditor += gridView_ShowingEditor;
            gridView.RowCountChanged += gridView_RowCountChanged;

            gridColumnGroup.FieldName = "Group";
            gridColumnGroup.Name = "gridColumnGroup";

            gridColumnTitle.AppearanceCell.BackColor = Color.Black;
            gridColumnTitle.AppearanceCell.Font = new Font("Tahoma", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 204);
            gridColumnTitle.AppearanceCell.Options.UseBackColor = true;
            gridColumnTitle.AppearanceCell.Options.UseFont = true;
            gridColumnTitle.AppearanceCell.Options.UseTextOptions = true;
            gridColumnTitle.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Far;
            gridColumnTitle.FieldName = "Value1";
            gridColumnTitle.Name = "gridColumnTitle";
            gridColumnTitle.OptionsColumn.AllowEdit = false;
            gridColumnTitle.OptionsColumn.FixedWidth = true;
            gridColumnTitle.Visible = true;
            gridColumnTitle.VisibleIndex = 0;
            gridColumnTitle.Width = 110;

            gridColumnValue.AppearanceCell.BackColor = Color.Black;
            gridColumnValue.AppearanceCell.Font = new Font("Tahoma", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 204);
            gridColumnValue.AppearanceCell.Options.UseBackColor = true;
            gridColumnValue.AppearanceCell.Options.UseFont = true;
            gridColumnValue.AppearanceCell.Options.UseTextOptions = true;
            gridColumnValue.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Near;
            gridColumnValue.FieldName = "Value2";
            gridColumnValue.Name = "gridColumnValue";
            gridColumnValue.Visible = true;
            gridColumnValue.VisibleIndex = 1;

            repositoryItemPictureEdit.Name = "repositoryItemPictureEdit";

            repositoryItemHyperLinkEdit.AutoHeight = false;
            repositoryItemHyperLinkEdit.LinkColorUseParentAppearance = true;
            repositoryItemHyperLinkEdit.Name = "repositoryItemHyperLinkEdit";
            repositoryItemHyperLinkEdit.SingleClick = true;
            repositoryItemHyperLinkEdit.StartLinkOnClickingEmptySpace = false;
            repositoryItemHyperLinkEdit.CustomDisplayText += GridHeader_CustomDisplayText;

            repositoryItemMemoEdit.Name = "repositoryItemMemoEdit";

            Appearance.BackColor = Color.Black;
            Appearance.Options.UseBackColor = true;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(350, 400);
            Controls.Add(panelControlButtons);
            Controls.Add(labelControlCaption);
            Controls.Add(gridControl);
            Controls.Add(pictureBoxLogo);
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            Icon = (Icon)resources.GetObject("$this.Icon");
            MaximizeBox = false;
            Name = "RemoteSupportPanel";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Удалённая поддержка";
            ((ISupportInitialize)emptySpaceItem1).EndInit();
            ((ISupportInitialize)pictureBoxLogo).EndInit();
            ((ISupportInitialize)panelControlButtons).EndInit();
            panelControlButtons.ResumeLayout(false);
            panelControlButtons.PerformLayout();
            ((ISupportInitialize)gridControl).EndInit();
            ((ISupportInitialize)gridView).EndInit();
            ((ISupportInitialize)repositoryItemPictureEdit).EndInit();
            ((ISupportInitialize)repositoryItemHyperLinkEdit).EndInit();
            ((ISupportInitialize)repositoryItemMemoEdit).EndInit();
            ResumeLayout(false);
        }
        #endregion

        /// <summary> Задаёт адреса файла приложения поддержки и его актуальной версии. </summary>
        private class EndpointPair
        {
            /// <summary> Создаёт объект <see cref="EndpointPair"/>. </summary>
            /// <param name="downloadUri">Адрес архива приложения поддержки.</param>
            /// <param name="versionUri">Адрес файла с актуальной версией.</param>
            public EndpointPair(Uri downloadUri, Uri versionUri)
            {
                // Holds two addresses: the zip archive that contains the program, and the text
                // file whose body is parsed as the current version in
                // FileVersionInfoAvailableCheck.
                DownloadUri = downloadUri;
                VersionUri = versionUri;
            }

            /// <summary> Адрес архива приложения поддержки. </summary>
            public Uri DownloadUri { get; }

            /// <summary> Адрес файла с актуальной версией. </summary>
            public Uri VersionUri { get; }
        }
    }
}
