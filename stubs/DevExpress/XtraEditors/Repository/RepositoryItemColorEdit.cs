// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemColorEdit : RepositoryItemPopupBase
    {
        public bool ShowSystemColors { get; set; } = true;
        public bool ShowWebColors { get; set; } = true;
        /// <summary>The colours the user added to the editor's palette.</summary>
        public System.Drawing.Color[] CustomColors { get; set; } = new System.Drawing.Color[0];

        /// <summary>Raised when the user picks another colour.</summary>
        public event System.EventHandler ColorChanged;

        public event DevExpress.XtraEditors.Controls.CustomDisplayTextEventHandler CustomDisplayText;

        internal void RaiseColorChanged(object editor) => ColorChanged?.Invoke(editor, System.EventArgs.Empty);

        internal string RaiseCustomDisplayText(object editor, object value, string text)
        {
            var args = new DevExpress.XtraEditors.Controls.CustomDisplayTextEventArgs(value, text);
            CustomDisplayText?.Invoke(editor, args);
            return args.DisplayText;
        }

        /// <summary>When set the editor's value is the colour's ARGB integer, otherwise a Color (a value the editor holds is changed too).</summary>
        public bool StoreColorAsInteger
        {
            get { return storeColorAsInteger; }
            set
            {
                storeColorAsInteger = value;
                OnPropertiesChanged();
            }
        }

        private bool storeColorAsInteger;

        /// <summary>Takes the item's settings and how it keeps and offers colours.</summary>
        public override void Assign(RepositoryItem item)
        {
            base.Assign(item);
            if (!(item is RepositoryItemColorEdit source))
                return;
            ShowSystemColors = source.ShowSystemColors;
            ShowWebColors = source.ShowWebColors;
            CustomColors = source.CustomColors;
            StoreColorAsInteger = source.StoreColorAsInteger;
        }
    }
}
