using System;
using System.Drawing;
using System.Windows.Forms;
using AGInterfaces;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGauges.Core.Base;
using DevExpress.XtraGauges.Win.Base;

namespace AutoGRAPHDashboard.UI
{
    public partial class CustomizationForm
    {
        /// <summary>
        /// Shows no item's settings: the editors are hidden behind the text label until an item is
        /// chosen again.
        /// </summary>
        internal void HideLayout()
        {
            this.timer1.Stop();
            this.m_Gauge = null;
            this.m_Label = null;
            this.layoutControl1.Visible = false;
            this.lblText.Show();
        }

        /// <summary>
        /// Moves the gauge's caption label one step against the pressed direction's shift
        /// (Up and Left have +1, Down and Right -1). While a button is held for more than a
        /// second the step grows to five points.
        /// </summary>
        private void MoveLayoutItem()
        {
            if (this.m_Gauge == null)
                return;
            LabelComponent label = GetLabelComponent();
            if (label == null)
                return;
            float step = this.timer1.Enabled && Environment.TickCount - this.m_TickTime > 1000 ? 5f : 1f;
            label.Position = new PointF2D(label.Position.X - this.m_MouseToolTipShiftX * step, label.Position.Y - this.m_MouseToolTipShiftY * step);
            this.m_Gauge.Invalidate();
        }

        /// <summary>
        /// Round and straight gauges take a parameter of any type.
        /// </summary>
        private static bool IsAnyReturnType(ReturnType returnType)
        {
            return true;
        }

        private void BtnRightMouseDown(object sender, MouseEventArgs e)
        {
            this.m_MouseToolTipShiftX = -1f;
            this.m_MouseToolTipShiftY = 0f;
            this.m_TickTime = Environment.TickCount;
            this.timer1.Start();
        }

        private void BtnDownKeyDown(object sender, KeyEventArgs e)
        {
            this.m_MouseToolTipShiftX = 0f;
            this.m_MouseToolTipShiftY = -1f;
            MoveLayoutItem();
        }

        /// <summary>
        /// Picks a picture (filter FilterOpenFileDialog) and shows it behind the selected gauge.
        /// </summary>
        private void BeImageButtonClick(object sender, ButtonPressedEventArgs e)
        {
            if (this.m_Gauge == null)
                return;
            this.openFileDialog1.Filter = this.FilterOpenFileDialog;
            this.openFileDialog1.FileName = null;
            if (this.openFileDialog1.ShowDialog(this) != DialogResult.OK)
                return;
            this.m_Gauge.BackgroundImage = Image.FromFile(this.openFileDialog1.FileName);
            this.m_Gauge.BackgroundImageLayout = ImageLayout.Zoom;
            this.beImage.EditValue = this.openFileDialog1.FileName;
        }
    }
}
