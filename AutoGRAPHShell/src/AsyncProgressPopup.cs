/*
 * Shows a DevExpress alert window with a progress bar and an optional cancel button, and exposes
 * them through IAsyncProgressPopup so other code can drive them. Show puts the button caption in
 * the AlertInfo Tag and displays the alert on the main window's thread. FormLoad then builds the
 * controls and records the form, and FormClosing clears those references again. Each property
 * setter hands its value to a private Set method through MainWindow.Invoke, and does nothing while
 * no form is loaded. Only one form can be open at a time, because Show returns false while one is.
 */
using DevExpress.XtraBars.Alerter;
using DevExpress.XtraEditors;
using System;
using System.Windows.Forms;

internal class AsyncProgressPopup : AGInterfaces.IAsyncProgressPopup
{
    private readonly AlertControl alertControl;
    private ProgressBarControl progressBar;
    private SimpleButton cancelButton;
    private AlertInfo alertInfo;
    private AlertFormCore alertForm;
    /// <summary>
    /// Show resets this to false, and only a confirmed cancel click sets it. Closing the form does
    /// not clear it, so after a cancel it stays true until the next Show.
    /// </summary>
    private bool cancelRequested;
    public event AGInterfaces.AsyncProgressPopupCancelClickDelegate OnCancelClick;

    int AGInterfaces.IAsyncProgressPopup.Maximum
    {
        // Getters return defaults (0, empty string, false) once FormClosing has cleared the
        // control fields.
        get => this.progressBar?.Properties.Maximum ?? 0;
        set
        {
            if (this.progressBar != null)
                try
                {
                    // Invoke runs the setter on the main window's UI thread, which owns the
                    // controls, and waits for it to finish. Any exception, such as one from a
                    // window that is already gone, is discarded.
                    AppState.MainWindow.Invoke(new Action<int>(this.SetMaximum), value);
                }
                catch
                {
                }
        }
    }
    string AGInterfaces.IAsyncProgressPopup.Text
    {
        get => this.alertInfo?.Text ?? "";
        set
        {
            if (this.alertInfo != null)
                try
                {
                    AppState.MainWindow.Invoke(new Action<string>(this.SetText), value);
                }
                catch
                {
                }
        }
    }
    string AGInterfaces.IAsyncProgressPopup.Caption
    {
        get => this.alertInfo?.Caption ?? "";
        set
        {
            if (this.alertInfo != null)
                try
                {
                    AppState.MainWindow.Invoke(new Action<string>(this.SetCaption), value);
                }
                catch
                {
                }
        }
    }
    int AGInterfaces.IAsyncProgressPopup.Value
    {
        get => this.progressBar?.Position ?? 0;
        set
        {
            if (this.progressBar != null)
                try
                {
                    AppState.MainWindow.Invoke(new Action<int>(this.SetPosition), value);
                }
                catch
                {
                }
        }
    }
    string AGInterfaces.IAsyncProgressPopup.ProgressTooltip
    {
        get => this.progressBar?.ToolTip ?? "";
        set
        {
            if (this.progressBar != null)
                try
                {
                    AppState.MainWindow.Invoke(new Action<string>(this.SetProgressTooltip), value);
                }
                catch
                {
                }
        }
    }
    bool AGInterfaces.IAsyncProgressPopup.ShowTitle
    {
        get => this.progressBar != null && this.progressBar.Properties.ShowTitle;
        set
        {
            if (this.progressBar != null)
                try
                {
                    AppState.MainWindow.Invoke(new Action<bool>(this.SetShowTitle), value);
                }
                catch
                {
                }
        }
    }
    bool AGInterfaces.IAsyncProgressPopup.ButtonEnabled
    {
        get => this.cancelButton != null && this.cancelButton.Enabled;
        set
        {
            if (this.cancelButton != null)
                try
                {
                    AppState.MainWindow.Invoke(new Action<bool>(this.SetButtonEnabled), value);
                }
                catch
                {
                }
        }
    }
    bool AGInterfaces.IAsyncProgressPopup.ButtonVisible
    {
        get => this.cancelButton != null && this.cancelButton.Visible;
        set
        {
            if (this.cancelButton != null)
                try
                {
                    AppState.MainWindow.Invoke(new Action<bool>(this.SetButtonVisible), value);
                }
                catch
                {
                }
        }
    }
    bool AGInterfaces.IAsyncProgressPopup.CancelRequested => cancelRequested;

    public AsyncProgressPopup()
    {
        // AllowHtmlText lets the caption and text carry HTML markup. AutoFormDelay is in
        // milliseconds: 86,400,000 ms is 24 hours, so in practice the alert closes only through
        // Hide or the cancel button.
        this.alertControl = new AlertControl(AppState.MainWindow.Container) { FormDisplaySpeed = default(AlertFormDisplaySpeed), AllowHotTrack = false, AllowHtmlText = true, AutoFormDelay = 86400000 };
        this.alertControl.FormLoad += this.AlertControl_FormLoad;
        this.alertControl.FormClosing += this.AlertControl_FormClosing;
    }
    /// <summary>
    /// Clearing these fields turns the setters into no-ops, makes the getters return defaults, and
    /// lets Show open a new form.
    /// </summary>
    private void AlertControl_FormClosing(object sender, AlertFormClosingEventArgs e)
    {
        this.alertForm = null;
        this.alertInfo = null;
        this.progressBar = null;
        this.cancelButton = null;
    }

    private void AlertControl_FormLoad(object sender, AlertFormLoadEventArgs e)
    {
        // Hiding the close and pin buttons leaves Hide and the cancel button as the only ways to
        // close the alert.
        e.Buttons.CloseButton.Visible = false;
        this.alertInfo = e.AlertForm.Info;
        e.Buttons.PinButton.Visible = false;
        // The Tag holds the buttonText passed to Show, and a null or empty value means the popup
        // has no cancel button.
        if (!string.IsNullOrEmpty(this.alertInfo.Tag as string))
        {
            this.cancelButton = new SimpleButton { Text = this.alertInfo.Tag as string };
            this.cancelButton.Click += this.CancelButton_Click;
            // The button sits 5 px above the bottom edge and is centred. For example, a 300 px
            // wide form with a 75 px button gives Left = (300 - 75) / 2 = 112.
            this.cancelButton.Top = e.AlertForm.Height - this.cancelButton.Height - 5;
            this.cancelButton.Left = (e.AlertForm.Width - this.cancelButton.Width) / 2;
        }
        else
        {
            this.cancelButton = null;
        }
        this.progressBar = new ProgressBarControl { Left = 5, Width = e.AlertForm.Width - 10, Position = 0 };
        // The bar sits 5 px above the button. With no button it sits 7 px above the bottom: a 100
        // px form with an 18 px bar gives Top = (100 - 2 - 5) - 18 = 75.
        this.progressBar.Top = ((this.cancelButton != null ? this.cancelButton.Top : e.AlertForm.Height - 2) - 5) - this.progressBar.Height;
        e.AlertForm.Controls.Add(this.progressBar);
        if (this.cancelButton != null)
            e.AlertForm.Controls.Add(this.cancelButton);
        e.AlertForm.TopMost = true;
        // The form is stored last, and from then on Show refuses to open another popup.
        this.alertForm = e.AlertForm;
    }

    private void CancelButton_Click(object sender, EventArgs e)
    {
        // Clicks are ignored while ButtonEnabled is false.
        if (!this.cancelButton.Enabled)
            return;
        AGInterfaces.AsyncProgressPopupCancelClickDelegate handler = this.OnCancelClick;
        // The handler gets the current bar position and decides whether the cancel goes ahead. If
        // it returns false, the popup stays open and CancelRequested stays false. With no handler
        // attached, every click cancels.
        if (handler == null || handler.Invoke(((AGInterfaces.IAsyncProgressPopup)this).Value))
        {
            if (this.alertForm != null)
                this.alertForm.Close();
            this.cancelRequested = true;
        }
    }

    /// <summary>
    /// Returns false, and changes nothing, while a form is open. alertForm itself is only set
    /// later, in FormLoad.
    /// </summary>
    bool AGInterfaces.IAsyncProgressPopup.Show(string caption, string text, string buttonText)
    { 
        if (this.alertForm != null) return false;
        this.cancelRequested = false;
        var info = new AlertInfo(caption, text) { Tag = buttonText };
        AppState.MainWindow.Invoke(new Action<AlertInfo>(this.ShowAlert), info);
        return true;
    }

    void AGInterfaces.IAsyncProgressPopup.Hide()
    {
        if (this.alertForm != null)
            try
            {
                // FormClosing clears the fields after this close, so setters that follow Hide do
                // nothing.
                AppState.MainWindow.Invoke(new Action(this.CloseAlert));
            }
            catch
            {
            }
    }

    private void SetMaximum(int maximum)
    {
        this.progressBar.Properties.Maximum = maximum;
    }

    private void SetText(string text)
    {
        this.alertInfo.Text = text;
    }

    private void SetCaption(string caption)
    {
        this.alertInfo.Caption = caption;
    }

    private void SetPosition(int position)
    {
        // The local copy plus null check means a form that closes before this queued call runs is
        // simply skipped.
        ProgressBarControl bar = this.progressBar;

        if (bar != null)
            bar.Position = position;
    }

    private void SetProgressTooltip(string tooltip)
    {
        this.progressBar.ToolTip = tooltip;
    }

    private void SetShowTitle(bool showTitle)
    {
        this.progressBar.Properties.ShowTitle = showTitle;
    }

    private void SetButtonEnabled(bool enabled)
    {
        this.cancelButton.Enabled = enabled;
    }

    private void SetButtonVisible(bool visible)
    {
        this.cancelButton.Visible = visible;
    }

    private void ShowAlert(AlertInfo info)
    {
        this.alertControl.Show(AppState.MainWindow, info);
    }

    private void CloseAlert()
    {
        this.alertForm.Close();
    }
}
