namespace AGInterfaces
{
    /// <summary>
    /// Notice showing the progress of background work; the user may ask to cancel it.
    /// </summary>
    public interface IAsyncProgressPopup
    {
        string Text { get; set; }
        int Value { get; set; }
        bool ButtonVisible { get; set; }
        bool CancelRequested { get; }
        void Hide();

        /// <summary>The value at which the progress is full.</summary>
        int Maximum { get; set; }

        string Caption { get; set; }

        /// <summary>The hint shown over the progress bar.</summary>
        string ProgressTooltip { get; set; }

        /// <summary>Whether the caption is shown.</summary>
        bool ShowTitle { get; set; }

        /// <summary>Whether the cancel button can be pressed.</summary>
        bool ButtonEnabled { get; set; }

        /// <summary>Shows the notice with the caption, text and the cancel button's text; false while one is shown already.</summary>
        bool Show(string caption, string text, string buttonText);

        /// <summary>The cancel button was pressed; a handler that returns false keeps the work going.</summary>
        event AsyncProgressPopupCancelClickDelegate OnCancelClick;
    }
}
