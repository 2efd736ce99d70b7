/*
 * Pairs a file name with an int size. The parameterless constructor leaves Name null and Size 0,
 * and both properties can be set afterwards.
 */
namespace RennoNo.UI.Module.Sorting
{
    public class FileState
    {
        private string _name;
        private int _size;

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public int Size
        {
            get { return _size; }
            set { _size = value; }
        }

        public FileState()
        {
        }

        public FileState(string name, int size)
        {
            Name = name;
            Size = size;
        }
    }
}
