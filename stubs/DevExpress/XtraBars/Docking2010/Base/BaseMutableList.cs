// Stand-in for DevExpress document docking (DevExpress WinForms suite): documents of a form over Windows Forms.
using System.Collections.ObjectModel;

namespace DevExpress.XtraBars.Docking2010.Base
{
    /// <summary>A list the views and documents are kept in.</summary>
    public class BaseMutableList<T> : Collection<T>
    {
        public void AddRange(T[] items)
        {
            foreach (T item in items)
                Add(item);
        }
    }
}
