using System;
using System.Linq;
using AGInterfaces.Classes;

namespace AGInterfaces
{
    /// <summary>Look-up choices handed to the web client as id/name pairs.</summary>
    public static class LookUpEditItemExtenders
    {
        /// <summary>Each choice as a NameItem: its value as the id (a number), its caption as the name.</summary>
        public static object[] ToNameItems(this LookUpEditItem[] items)
        {
            if (items == null)
                return new object[0];
            return items.Select(i => (object)new NameItem(Convert.ToInt32(i.Value), i.Display)).ToArray();
        }
    }
}
