// Stand-in for DevExpress (AddingMRUItemEventArgs): the text an MRU editor is about to add to its list; a handler may cancel.
using System.ComponentModel;

namespace DevExpress.XtraEditors.Controls
{
    public class AddingMRUItemEventArgs : CancelEventArgs
    {
        public AddingMRUItemEventArgs(object item)
        {
            Item = item;
        }

        /// <summary>The value to be added.</summary>
        public object Item { get; }

        /// <summary>The same value (the name some handlers read it under).</summary>
        public object NewItem => Item;
    }
}
