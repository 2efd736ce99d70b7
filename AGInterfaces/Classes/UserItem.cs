namespace AGInterfaces.Classes
{
    /// <summary>
    /// A user of the program's server as a tree row: the caption shown, the login, the login of the account it was made
    /// under (empty for a root), its devices and whether it is the chosen row.
    /// </summary>
    public class UserItem
    {
        public UserItem(string caption)
        {
            Caption = caption;
        }

        public string Caption { get; set; }

        public string Login { get; set; }

        public string ParentLogin { get; set; }

        public int[] Serials { get; set; } = new int[0];

        public bool Selected { get; set; }

        public override string ToString()
        {
            return Caption;
        }
    }
}
