/*
 * A bar button that opens a menu: Items holds the entries given at construction, while adding or
 * clearing entries is handed to whoever set the ItemsAdded and ItemsCleared delegates.
 */
using System;
using System.Drawing;

namespace AGInterfaces.UI;

public sealed class AGBarMenu : AGBarButton
{
    public AGBarItem[] Items;
    public event AGBarEventHandler Popup;
    public Action<AGBarMenu, AGBarItem[]> ItemsAdded;
    public Action<AGBarMenu> ItemsCleared;

    public void OnPopup()
    {
        Popup?.Invoke(this, new AGBarEventArgs(ShellProvider, Module));
    }

    public void AddItems(AGBarItem[] items)
    {
        // The Items field is left as it is, and with no delegate assigned the call does nothing.
        ItemsAdded?.Invoke(this, items);
    }

    public void ClearItems()
    {
        ItemsCleared?.Invoke(this);
    }

    public AGBarMenu(string caption, Image image = null, AGBarItem[] items = null,
        bool visible = true, bool enabled = true, bool beginGroup = false)
        : base(caption, image, visible, enabled, beginGroup)
    {
        // Null when no items are passed.
        Items = items;
    }

    public AGBarMenu(string caption, DevExpress.Utils.Svg.SvgImage image, Size imageSize, AGBarItem[] items = null,
        bool visible = true, bool enabled = true, bool beginGroup = false)
        : base(caption, image, imageSize, visible, enabled, beginGroup)
    {
        Items = items;
    }
}
