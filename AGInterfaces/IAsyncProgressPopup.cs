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
    }
}
