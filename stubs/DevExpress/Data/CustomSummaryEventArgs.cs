// Stand-in for DevExpress.Data.CustomSummaryEventArgs: one stage of a custom summary; the handler sets TotalValue.
using System;

namespace DevExpress.Data
{
    public class CustomSummaryEventArgs : EventArgs
    {
        public CustomSummaryEventArgs(object item, CustomSummaryProcess summaryProcess)
        {
            Item = item;
            SummaryProcess = summaryProcess;
        }

        /// <summary>The summary item being calculated.</summary>
        public object Item { get; }

        public CustomSummaryProcess SummaryProcess { get; }

        /// <summary>The summary's value, set by the handler.</summary>
        public object TotalValue { get; set; }
        /// <summary>The value of the summed field in the row being added.</summary>
        public object FieldValue { get; set; }

        /// <summary>Whether the summary is the view's total (not a group's).</summary>
        public bool IsTotalSummary { get; set; } = true;
    }
}
