// Stand-in for DevExpress.XtraEditors.Repository.RepositoryItemProgressBar.
namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemProgressBar : RepositoryItem
    {
        /// <summary>Colours of the bar (from start to end).</summary>
        public System.Drawing.Color StartColor { get; set; }
        public System.Drawing.Color EndColor { get; set; }
        public DevExpress.XtraEditors.Controls.ProgressViewStyle ProgressViewStyle { get; set; }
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

        /// <summary>Lets a handler set the text shown for the value.</summary>
        public event DevExpress.XtraEditors.Controls.CustomDisplayTextEventHandler CustomDisplayText;

        internal string RaiseCustomDisplayText(object editor, object value, string text)
        {
            var args = new DevExpress.XtraEditors.Controls.CustomDisplayTextEventArgs(value, text);
            CustomDisplayText?.Invoke(editor, args);
            return args.DisplayText;
        }

        /// <summary>When set the title shows the share in percent, otherwise the value.</summary>
        public bool PercentView { get; set; } = true;

        public DevExpress.XtraEditors.Controls.BorderStyles BorderStyle { get; set; }

        /// <summary>The editor registered under the item's kind (a custom progress bar), else a plain progress bar.</summary>
        public override BaseEdit CreateEditor()
        {
            var registered = DevExpress.XtraEditors.Registrator.EditorRegistrationInfo.Default.Editors[EditorTypeName];
            return registered != null ? (BaseEdit)System.Activator.CreateInstance(registered.EditorType) : new ProgressBarControl();
        }

        public override void Assign(RepositoryItem item)
        {
            base.Assign(item);
            var source = item as RepositoryItemProgressBar;
            if (source == null)
                return;
            Minimum = source.Minimum;
            Maximum = source.Maximum;
            Step = source.Step;
            ShowTitle = source.ShowTitle;
            PercentView = source.PercentView;
            BorderStyle = source.BorderStyle;
        }
    }
}
