/*
 * Loads an RSS or Atom feed from a URL, turns its entries into RssItem rows sorted newest first,
 * and shows them in a grid whose focused row is rendered as HTML in an embedded browser.
 * RefreshNews drives each update: LoadFeed reports status and errors through SetError, alerts are
 * raised for entries newer than the last check, InitControls refills the shared item list on the
 * UI thread, and only then is the check time advanced. The settings handlers restore and save that
 * check time and the grid height. Links open in the system browser only when they are http, https
 * or mailto.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.ServiceModel.Syndication;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using AutoGRAPHRSSReader.UI.Properties;
using AGInterfaces;
using AGInterfaces.UI;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Alerter;

namespace AutoGRAPHRSSReader.UI
{
    public partial class RSSReaderPanel : ModuleControl
    {
        /// <summary>
        /// Entries published after this time count as new for alerts. It is restored from settings
        /// and set to now after each successful refresh.
        /// </summary>
        private DateTime _lastCheckTime;
        private string _url;
        /// <summary>
        /// Saved grid height. It is applied on the first resize after settings load and afterwards
        /// tracks the current height.
        /// </summary>
        private int _height;
        /// <summary>
        /// Set when settings are loaded, so that the next Resize applies _height instead of
        /// recording it.
        /// </summary>
        private bool _pubDateInCurrTime;
        /// <summary>
        /// Bound once as the grid's data source. Refreshes clear and refill this same instance, so
        /// the binding stays valid.
        /// </summary>
        private readonly List<RssItem> _items = new List<RssItem>();

        [Translatable]
        public string LoadingStatus = "LOADING...";
        [Translatable]
        public string FeedLoadError = "Faild to load feed";
        [Translatable]
        public string EmptyUrlError = "URL is empty.";
        [Translatable]
        public string InvalidDataError = @"Invalid format or data.";
        [Translatable]
        public string GoToFullNews = "Go to full news";
        [Translatable]
        public ForTranslate ForTranslate = new ForTranslate();

        public RSSReaderPanel()
        {
            InitializeComponent();
        }

        /// <summary>
        /// May run off the UI thread. If loading fails, the list and _lastCheckTime stay unchanged.
        /// Alerts run before _lastCheckTime is updated, so they compare against the previous check.
        /// </summary>
        public void RefreshNews(string url, bool showAlert = false)
        {
            _url = url;
            var rssItems = LoadFeed(url);
            if (rssItems == null) return;
            // Invoke in the following steps needs a window handle, so this polls every 50 ms until
            // one exists.
            while (!IsHandleCreated)
                Thread.Sleep(50);
            if (showAlert) ShowNewNewsAlert(rssItems);

            InitControls(rssItems);
            _lastCheckTime = DateTime.Now;
        }

        /// <summary>
        /// Handles a click on an alert. It opens the hot-tracked text only when that text is a web
        /// or mail link.
        /// </summary>
        private void ShowNewNewsAlert(object sender, AlertClickEventArgs e)
        {
            if (e.Info.HotTrackedText != null && IsWebLink(e.Info.HotTrackedText))
                Process.Start(e.Info.HotTrackedText);
        }

        private static bool IsWebLink(string address)
        {
            Uri uri;
            return Uri.TryCreate(address, UriKind.Absolute, out uri)
                && (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps || uri.Scheme == Uri.UriSchemeMailto);
        }

        private void GetControlSettingsHandler(object sender, ControlSettingsEventArgs e)
        {
            var settings = (ViewSettings) e.SettingsObject;
            // MinValue means nothing was saved yet. Using now prevents the first refresh from
            // alerting on every entry.
            _lastCheckTime = settings.LastCheckTime == DateTime.MinValue ? DateTime.Now : settings.LastCheckTime;
            _height = settings.Height;
            _pubDateInCurrTime = true;
        }

        private void SetControlSettingsHandler(object sender, ControlSettingsEventArgs e)
        {
            ViewSettings settings = (ViewSettings) e.SettingsObject;
            settings.LastCheckTime = _lastCheckTime;
            // Saves the live item height, not _height.
            settings.Height = _rssContentItem.Height;
        }

        /// <summary>
        /// The first resize after settings load restores the saved height and clears the flag.
        /// Later resizes record the height the user chose.
        /// </summary>
        private void RSSReaderPanel_Resize(object sender, EventArgs e)
        {
            if (!_pubDateInCurrTime)
            {
                _height = _rssContentItem.Height;
                return;
            }
            _pubDateInCurrTime = false;
            _rssContentItem.Height = _height;
        }

        private void rssContentDataGridView_CustomUnboundColumnData(object sender, DevExpress.XtraGrid.Views.Base.CustomColumnDataEventArgs e)
        {
            // Every row's unbound icon cell gets the same image.
            e.Value = Resources.pingvin;
        }

        private void barRefresh_ItemClick(object sender, ItemClickEventArgs e)
        {
            RefreshNews(_url);
        }

        /// <summary>
        /// Calls made before the handle exists are ignored, and exceptions from Invoke are
        /// swallowed. Calling it with no arguments clears both caption and hint.
        /// </summary>
        public void SetError(string error = "", string exception = "")
        {
            if (!IsHandleCreated)
                return;
            try
            {
                Invoke(new Action(() =>
                {
                    _barStaticItemError.Caption = error;
                    _barStaticItemError.Hint = exception;
                    _barStaticItemError.Refresh();
                }));
            }
            catch { }
        }

        /// <summary>
        /// Assigning DocumentText navigates to about:blank, so that address is let through. Web
        /// links open externally, and every other navigation is cancelled so the panel keeps
        /// showing the item text.
        /// </summary>
        private void wbContent_Navigating(object sender, WebBrowserNavigatingEventArgs e)
        {
            string curAddr = e.Url.ToString();
            if (curAddr == "about:blank") return;
            if (IsWebLink(curAddr))
                Process.Start(curAddr);
            e.Cancel = true;
        }

        private void RssContentDataGridView_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            if (!_items.Any()) return;
            // Uses the first selected row.
            RssItem item = this._rssContentDataGridViewObj.GetRow(this._rssContentDataGridViewObj.GetSelectedRows()[0]) as RssItem;
            if (item == null) return;

            string goToFullStr = null;
            // A link footer is appended unless the link is null or starts with the excluded
            // prefix.
            if(item.Link != null && !item.Link.StartsWith("https://www.feedsource.example"))
                goToFullStr = "<hr /><a href='" + item.Link + "'>" + GoToFullNews +"</a>";
            _wbContent.DocumentText = item.Description + goToFullStr;
        }

        private void OpenSelectedLinkInBrowser()
        {
            if (!_items.Any()) return;
            var item = this._rssContentDataGridViewObj.GetRow(this._rssContentDataGridViewObj.GetSelectedRows()[0]) as RssItem;
            // Applies the same prefix exclusion as the preview, plus the web-link check.
            if (item != null && item.Link != null)
                if (!item.Link.StartsWith("https://www.feedsource.example") && IsWebLink(item.Link))
                    Process.Start(item.Link);
        }

        private void rssContentDataGridView_DoubleClick(object sender, EventArgs e)
        {
            OpenSelectedLinkInBrowser();
        }

        private void rssContentDataGridView_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only Enter, which arrives as '\r', opens the link.
            if (e.KeyChar != '\r') return;
            OpenSelectedLinkInBrowser();
        }

        /// <summary>
        /// Exactly one date column is visible: ApproximatePubDate when currentTime is true, PubDate
        /// otherwise.
        /// </summary>
        public void ChangePubDateFormat(bool currentTime)
        {
            _rssContentDataGridViewObj.Columns.ColumnByFieldName("ApproximatePubDate").Visible = currentTime;
            _rssContentDataGridViewObj.Columns.ColumnByFieldName("PubDate").Visible = !currentTime;
        }

        private void RSSReaderPanel_Load(object sender, EventArgs e)
        {
            if (IsHandleCreated)
            {
                // The browser is created here rather than in the designer, and placed in the
                // _wbControl layout item.
                _wbContent = new WebBrowser()
                {
                    IsWebBrowserContextMenuEnabled = false,
                    Location = new System.Drawing.Point(2, 375),
                    MinimumSize = new System.Drawing.Size(20, 20),
                    Name = "_wbContent",
                    Size = new System.Drawing.Size(749, 157),
                    TabIndex = 5
                };
                _wbContent.Navigating += wbContent_Navigating;
                _wbControl.Control = _wbContent;
                _wbControl.TextVisible = false;
            }

            _rssContentDataGridView.DataSource = _items;
        }

        /// <summary>
        /// Returns null when the URL is empty or loading fails, after showing the matching error.
        /// On success the status is cleared.
        /// </summary>
        List<RssItem> LoadFeed(string url)
        {
            if (string.IsNullOrEmpty(url))
            {
                SetError(EmptyUrlError);
                return null;
            }
            SetError(LoadingStatus);

            SyndicationFeed feed;
            try
            {
                using (var reader = XmlReader.Create(url))
                    feed = SyndicationFeed.Load(reader);
            }
            catch (Exception exception)
            {
                // The hint is the message followed by the inner exception's text. A null inner
                // exception adds nothing.
                SetError(FeedLoadError, exception.Message + exception.InnerException);
                return null;
            }
            SetError();
            if (feed == null) return null;
            // A missing title or description becomes an empty string before trimming.
            string title = feed.Title != null && feed.Title.Text != null ? feed.Title.Text : string.Empty;
            string description = feed.Description != null && feed.Description.Text != null ? feed.Description.Text : string.Empty;
            SetFeedTitleDescription(title.Trim(), description.Trim());

            // Sorted by PubDate descending, so the newest entry is first.
            return feed.Items.Select(SyndicationItemHandler).OrderByDescending(item => item.PubDate).ToList();
        }

        RssItem SyndicationItemHandler(SyndicationItem feedItem)
        {
            return new RssItem(feedItem, ForTranslate);
        }

        private void ShowNewNewsAlert(IEnumerable<RssItem> rssItems)
        {
            Invoke(new Action(() =>
            {
                // For example, with a last check at 10:00, entries at 09:55 and 10:05 produce a
                // single alert, for the 10:05 entry.
                foreach (RssItem item in rssItems.Where(rssItem => rssItem.PubDate > this._lastCheckTime))
                {
                    _alert.Show(ParentForm, item.Title, item.Description, item.Link);
                }
            }));
        }

        private void InitControls(IEnumerable<RssItem> rssItems)
        {
            // The list is replaced and the grid refreshed together on the UI thread, so the grid
            // never reads a half-filled list.
            Invoke(new Action(() =>
            {
                _items.Clear();
                _items.AddRange(rssItems);
                _rssContentDataGridView.RefreshDataSource();
            }));
        }
    }
}
