/*
 * Turns a tree of AgContextBarButton and AgContextBarMenu descriptions into DevExpress bar items
 * and links them into a popup menu. Menus become submenus whose children are added recursively,
 * and every created link is yielded in depth-first order, each parent before its children.
 */
using System;
using System.Collections.Generic;

using DevExpress.XtraBars;

using AGInterfaces.UI;

namespace AutoGRAPHShell.UI.Extenders
{
   public static class AgContextBarItemExtenders
   {
      public static IEnumerable<BarItemLink> AddItems (this PopupMenu  popupMenu,
                                                       IEnumerable<AgContextBarItem> items)
      {
         // These methods are lazy iterators, so nothing is added until the result is enumerated,
         // and enumerating it again adds the items again.
         if (items == null) { yield break; }

         foreach (AgContextBarItem item in items)
         {
            foreach (BarItemLink link in popupMenu.AddItems (item)) { yield return link; }
         }
      }

      private static IEnumerable<BarItemLink> AddItems (this BarLinksHolder links,
                                                        AgContextBarItem      item)
      {
         BarItem barItem = item.CreateBarItem();
         BarItemLink link = links.ItemLinks.Add (barItem);
         link.BeginGroup = item.BeginGroup;
         yield return link;

         // The parent link is yielded before recursing, so callers see links in the order they
         // appear in the menu.
         if (item is AgContextBarMenu menu && menu.Items != null)
         {
            foreach (AgContextBarItem subItem in menu.Items)
            {
               // The cast holds because CreateBarItem builds a BarSubItem for every
               // AgContextBarMenu.
               foreach (BarItemLink subLink in ((BarSubItem) barItem).AddItems (subItem)) { yield return subLink; }
            }
         }
      }

      private static BarItem CreateBarItem (this AgContextBarItem item)
      {
         switch (item)
         {
            case AgContextBarButton button: return button.CreateBarButtonItem();
            case AgContextBarMenu   menu:   return menu.CreateBarSubItem();
         }
         
         // This fires during enumeration, so links for earlier items are already in the menu.
         throw new ArgumentException ("Invalid Type: " + item.GetType().FullName);
      }

      private static BarButtonItem CreateBarButtonItem (this AgContextBarButton button)
      {
         var barButtonItem = new BarButtonItem
                             {
                                Caption = button.Caption,
                                Enabled = button.Enabled,
                                Visibility = button.Visible ? BarItemVisibility.Always : BarItemVisibility.Never
                             };
         // Clicks are forwarded to the description object, which owns the action.
         barButtonItem.ItemClick += (s,e) => button.PerformClick();
         return barButtonItem;
      }

      private static BarSubItem CreateBarSubItem (this AgContextBarMenu menu)
      {
         return new BarSubItem
                {
                   Caption = menu.Caption,
                   Enabled = menu.Enabled,
                   Visibility = menu.Visible ? BarItemVisibility.Always : BarItemVisibility.Never
                };
      }
   }
}
