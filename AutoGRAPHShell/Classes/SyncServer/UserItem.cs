using System.ComponentModel;

namespace AutoGRAPHShell.UI.SyncServer
{
    /// <summary>
    /// A server user listed by the synchronization forms: its login, whether it is chosen, how many devices
    /// it has and a line about the scheme the server holds for it.
    /// </summary>
    public class UserItem : INotifyPropertyChanged
    {
        private bool selected;
        private string data;

        public UserItem(string login)
        {
            Login = login;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public string Login { get; }

        /// <summary>What the lists show for the user: its login.</summary>
        public string Caption => Login;

        public int Devices { get; set; }

        /// <summary>Image index by the user's rights on the server (2 administrator, 1 may create packages, 0 other).</summary>
        public int Icon { get; set; }

        public bool Selected
        {
            get => selected;
            set
            {
                selected = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Selected)));
            }
        }

        /// <summary>When the user's scheme on the server was changed and how large it is.</summary>
        public string Data
        {
            get => data;
            set
            {
                data = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Data)));
            }
        }

        public override string ToString() => Login;
    }
}
