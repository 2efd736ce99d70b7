// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    /// <summary>A slider over a WinForms TrackBar; its value (an int within the properties' range) is the EditValue.</summary>
    public class TrackBarControl : BaseEdit, ISupportInitialize
    {
        private readonly TrackBar trackBar = new TrackBar();
        private bool refreshing;

        public TrackBarControl()
        {
            Host(trackBar);
            trackBar.ValueChanged += delegate
            {
                if (!refreshing)
                    EditValue = trackBar.Value;
            };
            RefreshDisplay();
        }

        protected override RepositoryItem CreateRepositoryItem()
        {
            return new RepositoryItemTrackBar();
        }

        public new RepositoryItemTrackBar Properties => (RepositoryItemTrackBar)base.Properties;

        public int Value
        {
            get { return EditValue == null ? Properties.Minimum : (int)EditValue; }
            set { EditValue = value; }
        }

        /// <summary>Told when the value changes (the editor's EditValueChanged).</summary>
        public event EventHandler ValueChanged { add { EditValueChanged += value; } remove { EditValueChanged -= value; } }

        protected override object NormalizeValue(object value)
        {
            value = base.NormalizeValue(value);
            if (value == null)
                return null;
            int number;
            try
            {
                number = Convert.ToInt32(value);
            }
            catch (Exception)
            {
                return null;
            }
            return Math.Min(Properties.Maximum, Math.Max(Properties.Minimum, number));
        }

        protected override void RefreshDisplay()
        {
            refreshing = true;
            try
            {
                trackBar.Minimum = Properties.Minimum;
                trackBar.Maximum = Math.Max(Properties.Minimum, Properties.Maximum);
                trackBar.LargeChange = Properties.LargeChange;
                trackBar.SmallChange = Properties.SmallChange;
                trackBar.TickFrequency = Math.Max(1, Properties.TickFrequency);
                trackBar.TickStyle = Properties.TickStyle;
                trackBar.AutoSize = Properties.AutoSize;
                trackBar.Value = Value;
            }
            finally
            {
                refreshing = false;
            }
        }

        void ISupportInitialize.BeginInit()
        {
        }

        void ISupportInitialize.EndInit()
        {
            RefreshDisplay();
        }

        public IStyleController StyleController { get; set; }
    }
}
