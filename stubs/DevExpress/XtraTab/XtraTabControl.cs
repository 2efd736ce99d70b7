// Stand-in for DevExpress.XtraTab.XtraTabControl: a WinForms TabControl of XtraTabPage pages that says which page
// is left and which is opened, and lets a handler keep the current page.
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;

namespace DevExpress.XtraTab
{
    public class XtraTabControl : TabControl, System.ComponentModel.ISupportInitialize, IXtraTab
    {
        public DevExpress.XtraEditors.Controls.BorderStyles BorderStyle { get; set; }
        /// <summary>The pictures the pages' tabs may show (an ImageCollection or an ImageList).</summary>
        public object Images { get; set; }

        private XtraTabPage selectedPage;

        public XtraTabControl()
        {
            TabPages = new XtraTabPageCollection(base.TabPages);
        }

        public new XtraTabPageCollection TabPages { get; }

        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();

        /// <summary>Space between the control's border and its pages.</summary>
        public new Padding Padding
        {
            get { return ((Control)this).Padding; }
            set { ((Control)this).Padding = value; }
        }

        /// <summary>False hides the page headers.</summary>
        public DefaultBoolean ShowTabHeader
        {
            get { return Appearance == TabAppearance.Normal ? DefaultBoolean.Default : DefaultBoolean.False; }
            set
            {
                if (value == DefaultBoolean.False)
                {
                    Appearance = TabAppearance.FlatButtons;
                    ItemSize = new System.Drawing.Size(0, 1);
                    SizeMode = TabSizeMode.Fixed;
                }
                else
                {
                    Appearance = TabAppearance.Normal;
                    SizeMode = TabSizeMode.Normal;
                }
            }
        }

        public XtraTabPage SelectedTabPage
        {
            get { return (XtraTabPage)SelectedTab; }
            set { SelectedTab = value; }
        }

        public int SelectedTabPageIndex
        {
            get { return SelectedIndex; }
            set { SelectedIndex = value; }
        }

        /// <summary>Buttons of the header; PerformHeaderButtonClick raises CustomHeaderButtonClick for one.</summary>
        public DevExpress.XtraTab.Buttons.CustomHeaderButtonCollection CustomHeaderButtons { get; } = new DevExpress.XtraTab.Buttons.CustomHeaderButtonCollection();

        public event DevExpress.XtraTab.Buttons.CustomHeaderButtonEventHandler CustomHeaderButtonClick;

        public void PerformHeaderButtonClick(DevExpress.XtraTab.Buttons.CustomHeaderButton button) => CustomHeaderButtonClick?.Invoke(this, new DevExpress.XtraTab.Buttons.CustomHeaderButtonEventArgs(button));

        /// <summary>The page whose header is at the point, or the page shown when the point is over it.</summary>
        public DevExpress.XtraTab.ViewInfo.XtraTabHitInfo CalcHitInfo(System.Drawing.Point point)
        {
            var info = new DevExpress.XtraTab.ViewInfo.XtraTabHitInfo { HitPoint = point };
            for (int i = 0; i < TabCount; i++)
                if (GetTabRect(i).Contains(point))
                {
                    info.HitTest = DevExpress.XtraTab.ViewInfo.XtraTabHitTest.PageHeader;
                    info.Page = TabPages[i];
                    return info;
                }
            if (SelectedTabPage != null && DisplayRectangle.Contains(point))
            {
                info.HitTest = DevExpress.XtraTab.ViewInfo.XtraTabHitTest.PageClient;
                info.Page = SelectedTabPage;
            }
            return info;
        }

        public event TabPageChangedEventHandler SelectedPageChanged;
        public event TabPageChangingEventHandler SelectedPageChanging;

        public void BeginUpdate() => SuspendLayout();

        public void EndUpdate() => ResumeLayout();

        // Mono's TabControl focuses itself on each page change, the program's own (a page added, selected by code) too, which
        // took the focus from an open cell editor (and closed it); DevExpress's tab control doesn't: only a click takes it.
        private static readonly System.Reflection.FieldInfo monoFocusing = typeof(Control).GetField("is_focusing", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);

        protected override void OnDeselecting(TabControlCancelEventArgs e)
        {
            base.OnDeselecting(e);
            if (!e.Cancel && MouseButtons == MouseButtons.None)
                monoFocusing?.SetValue(this, true);
        }

        protected override void OnSelecting(TabControlCancelEventArgs e)
        {
            monoFocusing?.SetValue(this, false);
            base.OnSelecting(e);
            if (e.Cancel || SelectedPageChanging == null)
                return;
            var args = new TabPageChangingEventArgs(selectedPage, e.TabPage as XtraTabPage);
            SelectedPageChanging(this, args);
            e.Cancel = args.Cancel;
        }

        protected override void OnSelectedIndexChanged(System.EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            var previous = selectedPage;
            selectedPage = SelectedTabPage;
            SelectedPageChanged?.Invoke(this, new TabPageChangedEventArgs(previous, selectedPage));
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        /// <summary>Where each page's header is drawn now.</summary>
        DevExpress.XtraTab.ViewInfo.BaseTabControlViewInfo IXtraTab.ViewInfo
        {
            get
            {
                var headers = new DevExpress.XtraTab.ViewInfo.BaseTabHeaderViewInfo();
                for (int i = 0; i < TabCount; i++)
                    headers.AllPages.Add(new DevExpress.XtraTab.ViewInfo.BaseTabPageViewInfo { Bounds = GetTabRect(i) });
                return new DevExpress.XtraTab.ViewInfo.BaseTabControlViewInfo(headers);
            }
        }
    }
}
