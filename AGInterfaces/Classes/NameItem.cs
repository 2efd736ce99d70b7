namespace AGInterfaces.Classes
{
    /// <summary>
    /// A value with the name shown for it in a lookup list.
    /// </summary>
    public class NameItem
    {
        public NameItem(int id, string name)
        {
            ID = id;
            Name = name;
        }

        public int ID { get; }
        public string Name { get; }

        public override string ToString()
        {
            return Name;
        }
    }
}
