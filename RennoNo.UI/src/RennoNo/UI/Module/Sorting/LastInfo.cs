/*
 * Date and size pair that LastInfoStore reads and writes per serial number; both properties keep
 * their defaults when it is built empty.
 */
using System;

namespace RennoNo.UI.Module.Sorting
{
    internal class LastInfo
    {
        public DateTime Date { get; set; }

        public int Size { get; set; }

        public LastInfo()
        {
        }

        public LastInfo(DateTime date, int size)
        {
            Date = date;
            Size = size;
        }
    }
}
