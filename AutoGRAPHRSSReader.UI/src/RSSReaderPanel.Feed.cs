using System;

namespace AutoGRAPHRSSReader.UI
{
    public partial class RSSReaderPanel
    {
        /// <summary>Shows the loaded feed's title on the panel's bar, its description as the title's hint.</summary>
        public void SetFeedTitleDescription(string title, string description)
        {
            if (!IsHandleCreated)
                return;
            Invoke(new Action(() =>
            {
                _bb_StatusText.Caption = title;
                _bb_StatusText.Hint = description;
            }));
        }
    }
}
