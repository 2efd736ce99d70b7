/*
 * Tracks smart-card readers and cards for the panel and starts tachograph file downloads from the
 * selected reader. A polling loop compares the sorted reader list with the last one seen and, on a
 * change, stores it and refreshes the reader list on the UI thread. Choosing a reader replaces any
 * PC/SC monitor with a new one, whose insert and remove events refresh the panel through Invoke. A
 * download disables the reader list, the toggle and the button and shows the progress bar. It then
 * runs downloadFiles on a task and passes the result to DownloadFinished, and resetDownload
 * restores the controls.
 */
using System.Security.Cryptography.X509Certificates;
using System.Timers;
using System.Collections.Generic;
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraBars;
using PCSC;
using Tacho.Downloader;

namespace AutoGRAPHTacho.UI
{
    public partial class MainPanel : AGInterfaces.UI.ModuleControl
    {
        /// <summary>
        /// Hides the popup first, so it closes on both outcomes. On failure it shows the inner
        /// exception's message when there is one, otherwise the aggregate's, and loads nothing.
        /// </summary>
        private void test(Task<IEnumerable<DataLoader.GetFileItem>> getFileTask, AGInterfaces.IAsyncProgressPopup asyncProgressPopup)
        {
            if (asyncProgressPopup != null)
            {
                asyncProgressPopup.Hide();
            }

            if (getFileTask.IsFaulted)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show(DevExpress.LookAndFeel.UserLookAndFeel.Default, getFileTask.Exception.InnerException?.Message ?? getFileTask.Exception.Message);
                return;
            }

            var result = getFileTask.Result.ToArray();

            onAutoSymDataLoaded(result);
        }

        private void watchReaders()
        {
            while (true)
            {
                // Sorting makes the comparison ignore enumeration order, and a null reader list
                // counts as no readers.
                var readers = Tacho.Downloader.DDDFileDownloader.EnumReaders()?.OrderBy(x => x)?.ToArray() ?? new string[0];

                if (!Enumerable.SequenceEqual(_lastReaders, readers))
                {
                    onReadersChanged(readers);
                }

                // Waits up to 3 seconds between polls, and the loop ends only once _readerWatcher
                // is signalled.
                if (!_readerWatcher.WaitOne(3000))
                {
                    continue;
                }
                break;
            }
        }

        private void onReadersChanged(string[] readers)
        {
            _lastReaders = readers;

            // Invoke blocks this polling thread until updateReaders has run on the control's
            // thread.
            Invoke(new Action(updateReaders));
        }

        private void stopWatch()
        {
            if (_cardMonitor != null)
            {
                try
                {
                    _cardMonitor.Cancel();
                    _cardMonitor.Dispose();
                    _cardMonitor = null;

                    _cardContext.Cancel();
                    _cardContext.Release();
                    _cardContext.Dispose();
                    _cardContext = null;
                }
                catch
                {
                }
            }
        }

        private void startWatch(object sender, EventArgs e)
        {
            var readerName = _readers.EditValue as string;

            // Stopping first keeps at most one monitor subscribed when the selection changes, even
            // if the new selection is empty.
            stopWatch();

            if (String.IsNullOrEmpty(readerName))
            {
                return;
            }

            _cardContext = new SCardContext();
            _cardContext.Establish(SCardScope.System);
            _cardMonitor = new SCardMonitor(_cardContext, SCardScope.System, true);
            _cardMonitor.CardInserted += cardMonitor_CardInserted;
            _cardMonitor.CardRemoved += cardMonitor_CardRemoved;
            _cardMonitor.Start(_readers.EditValue as string);
        }

        private void updateButtons()
        {
            // The reader list is disabled while a download runs or when there are no readers, so
            // in either case nothing starts.
            if (!_readers.Enabled)
            {
                return;
            }

            var readerName = _readers.EditValue as string;

            if (String.IsNullOrEmpty(readerName))
            {
                return;
            }

            _readers.Enabled =
            _v2Toggler.Enabled =
            _getAutoSymButton.Enabled = false;

            _progressBar.EditValue = 0;
            _progressBar.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;

            _fileDownloader = new Tacho.Downloader.DDDFileDownloader(readerName);
            _fileDownloader.OnFileDownloaderProgress += onProgress;

            System.Threading.Tasks.Task.Factory
            .StartNew<DDDFileDownloadResult>(downloadFiles)
            .ContinueWith<object>(DownloadFinished);
        }

        private void resetDownload()
        {
            _fileDownloader = null;

            _v2Toggler.Enabled =
            _getAutoSymButton.Enabled = true;

            // Readers stay disabled when the source is null or an empty array.
            _readers.Enabled = _readersSource.DataSource != null && ((string[])_readersSource.DataSource).Any();

            _progressBar.EditValue = 0;
            _progressBar.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
        }

        private string getIdFromEf0201(Tachograph.TA_CardType cardType, string name, DateTime NEFD, string group1, string group2, string holderType, int ok)
        {
            // The dialog is shown through Invoke, so it runs on the control's thread even when
            // this is called from the download task. A cancelled dialog yields null.
            return Invoke(new Func<string>(() =>
            {
                var nameArgs = name.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);

                if (_idForm.ShowDialog() == DialogResult.OK)
                {
                    return _idForm.Value;
                }

                return null;
            })) as string;
        }

        private void cardMonitor_CardRemoved(object sender, CardStatusEventArgs e)
        {
            Invoke(new Action(updateAutoSym));
        }

        private void cardMonitor_CardInserted(object sender, CardStatusEventArgs e)
        {
            Invoke(new Action(updateAutoSym));
        }

        private void toggleV2_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The download button can be used only while the toggle is checked.
            _getAutoSymButton.Enabled = _v2Toggler.Checked;
        }

        private void onGetAutoSymButtonClick(object sender, ItemClickEventArgs e)
        {
            updateButtons();
        }
    }
}
