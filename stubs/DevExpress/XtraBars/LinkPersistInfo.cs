// Stand-in for DevExpress.XtraBars.LinkPersistInfo: a bar item placed in a bar or menu (designer form).
namespace DevExpress.XtraBars
{
    public class LinkPersistInfo
    {
        public LinkPersistInfo(BarLinkUserDefines userDefine, BarItem item, BarItemPaintStyle paintStyle) : this(item, false) { }

        public LinkPersistInfo(BarItem item) : this(item, false) { }

        public LinkPersistInfo(BarItem item, bool beginGroup)
        {
            Item = item;
            BeginGroup = beginGroup;
            if (item != null)
            {
                Link = BarItemLink.Create(item, beginGroup);
                Link.Info = this;
                item.LinkInfos.Add(this);
            }
        }

        public LinkPersistInfo(BarLinkUserDefines userDefine, BarItem item, string keyTip, bool beginGroup, bool mostRecentlyUsed, bool visible, int width)
            : this(userDefine, item, keyTip, beginGroup, mostRecentlyUsed, visible, width, null, default(BarItemPaintStyle))
        {
        }

        public LinkPersistInfo(BarLinkUserDefines userDefine, BarItem item, string keyTip, bool beginGroup, bool mostRecentlyUsed, bool visible, int width, object editWidth, BarItemPaintStyle paintStyle)
            : this(item, beginGroup)
        {
            if (Link != null)
                Link.Visible = visible;
        }

        public LinkPersistInfo(BarLinkUserDefines userDefine, BarItem item, string keyTip, bool beginGroup, bool mostRecentlyUsed, bool visible, int width, object editWidth, BarItemPaintStyle paintStyle, string keyTipDropDown, string hint)
            : this(userDefine, item, keyTip, beginGroup, mostRecentlyUsed, visible, width, editWidth, paintStyle)
        {
        }

        /// <summary>The link this placement shows the item through (the same object every time).</summary>
        public BarItemLink Link { get; }

        public BarItem Item { get; }

        /// <summary>The bar's or menu's links this placement is in.</summary>
        internal LinksInfo Owner { get; set; }
        public bool BeginGroup { get; set; }
    }
}
