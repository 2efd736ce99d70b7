// Stand-in for DevExpress.XtraTab.XtraTabPage: a WinForms TabPage.
using System.Windows.Forms;

namespace DevExpress.XtraTab
{
    public class XtraTabPage : TabPage
    {
        /// <summary>The picture shown on the page's tab.</summary>
        public System.Drawing.Image Image { get; set; }

        /// <summary>Whether the user may open the page.</summary>
        public bool PageEnabled
        {
            get { return Enabled; }
            set { Enabled = value; }
        }

        /// <summary>Whether the page's header is to be shown (kept as set; WinForms tab pages are always listed).</summary>
        public bool PageVisible { get; set; } = true;

        /// <summary>Where the page's header is drawn in its tab control.</summary>
        internal DevExpress.XtraTab.ViewInfo.BaseTabPageViewInfo ViewInfo
        {
            get
            {
                var owner = Parent as TabControl;
                int index = owner == null ? -1 : owner.TabPages.IndexOf(this);
                return new DevExpress.XtraTab.ViewInfo.BaseTabPageViewInfo { Bounds = index < 0 ? System.Drawing.Rectangle.Empty : owner.GetTabRect(index) };
            }
        }

        /// <summary>The tab control the page is in.</summary>
        public XtraTabControl TabControl => Parent as XtraTabControl;
    }
}
