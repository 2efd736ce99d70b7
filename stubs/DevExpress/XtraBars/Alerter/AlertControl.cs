// Stand-in for DevExpress.XtraBars.Alerter.AlertControl (a plain replacement over Windows Forms): shows alert
// windows stacked up from the bottom right of the working area; each closes by itself after AutoFormDelay unless
// pinned. FormLoad, GetDesiredAlertFormWidth, AlertClick and FormClosing are raised as the callers expect.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace DevExpress.XtraBars.Alerter
{
    public class AlertControl : Component, IAlertControl
    {
        private const int DefaultWidth = 250;
        private const int DefaultHeight = 90;

        public AlertControl()
        {
        }

        public AlertControl(IContainer container) : this()
        {
            container?.Add(this);
        }

        public bool AllowHotTrack { get; set; } = true;

        /// <summary>Whether the alert's text may hold HTML tags (shown as plain text here).</summary>
        public bool AllowHtmlText { get; set; }
        /// <summary>Milliseconds an alert stays before it closes by itself.</summary>
        public int AutoFormDelay { get; set; } = 7000;
        public bool AutoHeight { get; set; }
        public bool ShowPinButton { get; set; } = true;
        public bool ShowCloseButton { get; set; } = true;
        public AlertFormDisplaySpeed FormDisplaySpeed { get; set; } = AlertFormDisplaySpeed.Moderate;

        /// <summary>The alert windows open now.</summary>
        public List<AlertForm> AlertFormList { get; } = new List<AlertForm>();

        public event AlertFormLoadEventHandler FormLoad;
        public event AlertFormClosingEventHandler FormClosing;
        public event AlertClickEventHandler AlertClick;
        public event GetDesiredFormWidthEventHandler GetDesiredAlertFormWidth;

        public void Show(Form owner, string caption, string text) => Show(owner, new AlertInfo(caption, text));

        public void Show(Form owner, string caption, string text, string hotTrackedText) => Show(owner, new AlertInfo(caption, text, hotTrackedText));

        public void Show(Form owner, string caption, string text, string hotTrackedText, Image image, object tag) =>
            Show(owner, new AlertInfo(caption, text, hotTrackedText) { Image = image, Tag = tag });

        public void Show(Form owner, AlertInfo info)
        {
            var widthArgs = new AlertFormWidthEventArgs(DefaultWidth);
            GetDesiredAlertFormWidth?.Invoke(this, widthArgs);
            Rectangle area = owner != null ? Screen.FromControl(owner).WorkingArea : Screen.PrimaryScreen.WorkingArea;
            int bottom = AlertFormList.Count == 0 ? area.Bottom : AlertFormList.Min(f => f.Top);
            var form = CreateAlertForm(new Point(area.Right - widthArgs.Width, bottom - DefaultHeight), this, info);
            form.Width = widthArgs.Width;
            form.Buttons.PinButton.Visible = ShowPinButton;
            form.Buttons.CloseButton.Visible = ShowCloseButton;
            AlertFormList.Add(form);
            FormLoad?.Invoke(this, new AlertFormLoadEventArgs(form));
            form.ShowInfo();
            form.FormClosed += (sender, e) =>
            {
                AlertFormList.Remove(form);
                FormClosing?.Invoke(this, new AlertFormClosingEventArgs(form));
            };
            if (AutoFormDelay > 0)
            {
                var timer = new Timer { Interval = AutoFormDelay };
                timer.Tick += (sender, e) =>
                {
                    if (form.Pinned)
                        return;
                    timer.Dispose();
                    if (!form.IsDisposed)
                        form.Close();
                };
                form.FormClosed += (sender, e) => timer.Dispose();
                timer.Start();
            }
            form.Show(owner);
        }

        protected virtual AlertForm CreateAlertForm(Point location, AlertControl control, AlertInfo info)
        {
            return new AlertForm(location, control, info);
        }

        internal void RaiseAlertClick(AlertForm form) => AlertClick?.Invoke(this, new AlertClickEventArgs(form.Info, form));
    }
}
