// Stand-in for DevExpress.XtraEditors.Repository.RepositoryItemProgressBar.
namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemProgressBar : RepositoryItem
    {
        public int Step { get; set; } = 10;
        private int minimum;
        private int maximum = 100;

        public int Minimum
        {
            get { return minimum; }
            set { minimum = value; OnPropertiesChanged(); }
        }

        public int Maximum
        {
            get { return maximum; }
            set { maximum = value; OnPropertiesChanged(); }
        }

        public bool ShowTitle { get; set; }
    }
}
