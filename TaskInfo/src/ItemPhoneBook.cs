/*
 * A phone book entry holding a description, a number and an auto-on-call flag, whose identity
 * rests on the number alone.
 */
using System;

namespace TaskInfo
{
    [Serializable]
    public class ItemPhoneBook
    {

        public ItemPhoneBook()
        {
            Desc = Number = string.Empty;
            AutoOnCall = false;

        }
        public ItemPhoneBook(string Desc, string Number, bool AutoOnCall)
        {
            this.Desc = Desc;
            this.Number = Number;
            this.AutoOnCall = AutoOnCall;
        }
        public string Desc { get; set; }
        public string Number { get; set; }
        public bool AutoOnCall { get; set; }

        /// <summary>
        /// Entries with the same Number are equal whatever their Desc or AutoOnCall, so hash-based
        /// collections keep one entry per number.
        /// </summary>
        public override bool Equals(object obj)
        {
            ItemPhoneBook item = obj as ItemPhoneBook;
            return (item != null && string.Equals(item.Number, Number));
        }

        public override int GetHashCode()
        {
            return Number.GetHashCode();
        }

    }
}
