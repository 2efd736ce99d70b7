/*
 * Builds DevExpress popup-menu entries from a tree of AgContextBarItem descriptions. The public
 * AddItems walks the items. Each button becomes a BarButtonItem link, and each menu becomes a
 * BarSubItem link whose children are added beneath it recursively. Every created link is yielded
 * in depth-first order. Caption, Enabled and visibility are copied once, when an entry is created.
 */
using System;
using System.Collections.Generic;
using DevExpress.XtraBars;
using AGInterfaces.UI;

namespace AutoGRAPHShell.UI.Extenders
{
    public static class AgContextBarItemExtenders
    {
        /// <summary>
        /// Runs lazily: no entries are added until the returned sequence is enumerated, so a caller
        /// that ignores the result adds nothing.
        /// </summary>
        public static IEnumerable<BarItemLink> AddItems(this PopupMenu popupMenu, IEnumerable<AgContextBarItem> items)
        {
            if (items == null) yield break;
            foreach (var item in items)
            {
                // The cast binds the call to the private single-item overload on BarLinksHolder.
                foreach (var link in ((BarLinksHolder) popupMenu).AddItems(item))
                {
                    yield return link;
                }
            }
        }

        private static BarItemLink AddItem(this BarLinksHolder barSource, AgContextBarItem item)
        {
            var newItem = CreateDevexBarItem(item);
            var link = barSource.ItemLinks.Add(newItem);
            link.BeginGroup = item.BeginGroup;
            return link;
        }
        
        private static IEnumerable<BarItemLink> AddItems(this BarLinksHolder barSource, AgContextBarItem item)
        {
            // Anything other than a menu becomes one link with no children.
            if (!(item is AgContextBarMenu menu))
            {
                yield return barSource.AddItem(item);
                yield break;
            }
            foreach (var a in barSource.AddItems(menu))
            {
                yield return a;
            }
        }

        private static IEnumerable<BarItemLink> AddItems(this BarLinksHolder barSource, AgContextBarMenu menu)
        {
            // The submenu's own link comes before its children's; for example, menu M with buttons
            // A and B yields M, A, B.
            var createdItem = barSource.AddItem(menu);
            yield return createdItem;
            if (menu.Items == null) yield break;
            // The cast holds because CreateDevexBarItem builds a BarSubItem for every menu.
            var subItem = (BarSubItem) createdItem.Item;
            foreach (var child in menu.Items)
            {
                foreach (var a in subItem.AddItems(child))
                {
                    yield return a;
                }
            }
        }

        private static BarItem CreateDevexBarItem(this AgContextBarItem item)
        {
            switch (item)
            {
                case AgContextBarButton button:
                    return button.AsButtonItem();
                case AgContextBarMenu menu:
                    return menu.ToBarSubItem();
            }
            throw new ArgumentException("Unknown type: "+item.GetType().FullName);
        }

        private static BarButtonItem AsButtonItem(this AgContextBarButton sender)
        {
            var button = new BarButtonItem
            {
                Caption = sender.Caption,
                Enabled = sender.Enabled,
                Visibility = VisibilityConverter.ToVisibility(sender.Visible)
            };
            // The click is forwarded to the source button's PerformClick.
            button.ItemClick += (s, ea) => sender.PerformClick();
            return button;
        }

        private static BarSubItem ToBarSubItem(this AgContextBarMenu menu)
        {
            return new BarSubItem
            {
                Caption = menu.Caption,
                Enabled = menu.Enabled,
                Visibility = VisibilityConverter.ToVisibility(menu.Visible)
            };
        }
    }
}
