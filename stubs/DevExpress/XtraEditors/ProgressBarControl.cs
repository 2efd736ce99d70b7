// Stand-in for DevExpress.XtraEditors.ProgressBarControl: a bar filled from Minimum to its value (an int);
// with ShowTitle the value is written on it.
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public class ProgressBarControl : BaseEdit
    {
        public IStyleController StyleController { get; set; }
        public ProgressBarControl()
        {
            Size = new Size(100, 18);
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint, true);
        }

        protected override RepositoryItem CreateRepositoryItem()
        {
            // a custom progress bar registered with its own settings class keeps those
            var registered = System.Linq.Enumerable.FirstOrDefault(DevExpress.XtraEditors.Registrator.EditorRegistrationInfo.Default.Editors, i => i.EditorType == GetType());
            return registered != null ? (RepositoryItem)Activator.CreateInstance(registered.PropertiesType) : new RepositoryItemProgressBar();
        }

        public new RepositoryItemProgressBar Properties => (RepositoryItemProgressBar)base.Properties;

        public int Position
        {
            get { return EditValue == null ? Properties.Minimum : (int)EditValue; }
            set { EditValue = value; }
        }

        protected override object NormalizeValue(object value)
        {
            value = base.NormalizeValue(value);
            if (value == null)
                return null;
            int number;
            try
            {
                number = value is string ? (int)decimal.Parse((string)value) : Convert.ToInt32(value);
            }
            catch (Exception)
            {
                return null;
            }
            return Math.Min(Properties.Maximum, Math.Max(Properties.Minimum, number));
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // A custom editor registered under this editor's name draws itself with its painter.
            var registered = DevExpress.XtraEditors.Registrator.EditorRegistrationInfo.Default.Editors[EditorTypeName];
            if (registered?.Painter != null)
            {
                var viewInfo = new DevExpress.XtraEditors.ViewInfo.ProgressBarViewInfo(Properties) { EditValue = EditValue, DisplayText = Properties.ShowTitle ? TitleText() : null, Font = Font, ForeColor = ForeColor };
                viewInfo.Calculate(ClientRectangle, Properties.Minimum, Properties.Maximum, EditValue == null ? null : Position);
                e.Graphics.DrawRectangle(SystemPens.ControlDark, ClientRectangle.X, ClientRectangle.Y, ClientRectangle.Width - 1, ClientRectangle.Height - 1);
                registered.Painter.Draw(new DevExpress.Utils.Drawing.ControlGraphicsInfoArgs(viewInfo, e.Graphics, ClientRectangle));
                return;
            }
            var area = ClientRectangle;
            e.Graphics.DrawRectangle(SystemPens.ControlDark, area.X, area.Y, area.Width - 1, area.Height - 1);
            int range = Properties.Maximum - Properties.Minimum;
            if (EditValue == null || range <= 0)
                return;
            int width = (int)((long)(area.Width - 2) * (Position - Properties.Minimum) / range);
            e.Graphics.FillRectangle(SystemBrushes.Highlight, area.X + 1, area.Y + 1, width, area.Height - 2);
            if (Properties.ShowTitle)
                TextRenderer.DrawText(e.Graphics, Text, Font, area, ForeColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
        }

        /// <summary>The title: the share in percent, or the value when PercentView is off.</summary>
        private string TitleText()
        {
            int range = Properties.Maximum - Properties.Minimum;
            if (!Properties.PercentView || EditValue == null || range <= 0)
                return Text;
            return ((Position - Properties.Minimum) * 100 / range) + "%";
        }
    }
}
