namespace AGInterfaces
{
    /// <summary>
    /// Where long work (loading a scheme, reading element stores) shows its progress: the main
    /// window's status bar and progress bar, or a holder that only keeps the values.
    /// </summary>
    public interface IProgressStatus
    {
        /// <summary>Text of the OLE server's state.</summary>
        string OLEText { set; }

        /// <summary>Number of steps of the work.</summary>
        int Max { set; }

        /// <summary>Steps done.</summary>
        int Value { set; }

        /// <summary>Text of the online data loading.</summary>
        string OnlineText { set; }

        /// <summary>Progress of the online data loading.</summary>
        int OnlinePosition { set; }

        /// <summary>Text of the state of the work (ready, saving, ...).</summary>
        string Text { set; }

        /// <summary>Hint of the online data loading.</summary>
        string OnlineHint { set; }

        /// <summary>Whether the online data loading is shown.</summary>
        bool OnlineVisible { set; }
    }
}
