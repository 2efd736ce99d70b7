/*
 * Adapts the shared report generator to Windows Forms. It adds a filter dialog that FastReport
 * shows with the report, and it maps the generator's own dock and picture size enums onto the
 * WinForms values. On the first page of a non-PDF report, CreateReportForm builds a dialog page
 * whose checked list is filled from the data's Name column. It restores earlier choices from
 * reportCheckedList and, on OK, writes the checked names back into that same list. Because the
 * caller's list object is edited in place, the choice carries into later calls; Cancel aborts the
 * report.
 */
using System;
using System.Collections.Generic;
using FastReport;
using FastReport.Dialog;

using static System.Windows.Forms.PictureBoxSizeMode;
using static System.Windows.Forms.DockStyle;

using LorneDor;
using AGInterfaces;
using AGInterfaces.Classes;
using System.Windows.Forms;
using System.Drawing;

namespace LorneDor.UI
{
    public class DynamicReportGeneratorUI : DynamicReportGenerator
    {

        /// <summary>
        /// Adds no state of its own and passes every argument through to the base generator
        /// unchanged.
        /// </summary>
        public DynamicReportGeneratorUI(IAutoGRAPHShell baseShellProvider, AGStyleCollection styleCollection,
            ExportTrackSettings exportTrackSettings, ReportTimeSpan currTimeSpan = default(ReportTimeSpan), SourceInfo sourceInfo = null,
            IEnumerable<Guid> GUIDArray = null, IEnumerable<Guid> gfList = null, IEnumerable<Guid> mchpList = null, bool loadMaps = false,
            SourceType sourceType = SourceType.Study, ReportProgress reportProgress = null, System.Threading.CancellationToken cancel = default(System.Threading.CancellationToken))
            : base(baseShellProvider, styleCollection, exportTrackSettings, currTimeSpan, sourceInfo, GUIDArray, gfList, mchpList, loadMaps, sourceType, reportProgress, cancel)
        {
        }

        /// <summary>
        /// Called once per page; only the call with isFirstPage set builds the dialog, and later
        /// calls only hide an existing dialog page.
        /// </summary>
        protected override void CreateReportForm(Report report, ReportItem reportItem, bool isFirstPage, List<string> reportCheckedList)
        {
            // PDF reports get no filter dialog, so the method returns before touching the report's
            // pages.
            if (reportItem.reportType == ReportType.PDF)
                return;

            if (isFirstPage)
            {
                // add main page
                DialogPage mainPage = new DialogPage();
                mainPage.Width = 320f;

                mainPage.Height = 360f;
                mainPage.Text = str_Filter;
                // TopMost together with the Shown handler's BringToFront keeps the dialog in front
                // of other windows when it opens.
                mainPage.Form.TopMost = true;

                // BringToFront
                mainPage.Form.Shown += MainForm_Shown;

                // add checked list box
                CheckedListBoxControl checkedListBoxControl = new CheckedListBoxControl();
                checkedListBoxControl.Name = "checkedListBox1";
                checkedListBoxControl.CheckOnClick = true;
                // With AutoFill, the list takes its items from the Name column, and Sorted orders
                // them, so item indexes follow sorted order rather than data order.
                checkedListBoxControl.DataColumn = "Name";
                checkedListBoxControl.Location = new Point(16, 40);
                checkedListBoxControl.Size = new Size(268, 240);
                checkedListBoxControl.AutoFill = true;
                checkedListBoxControl.AutoFilter = true;
                checkedListBoxControl.Sorted = true;
                mainPage.Controls.Add(checkedListBoxControl);

                // Add OK
                ButtonControl okButton = new ButtonControl();
                okButton.Name = "okButton";
                okButton.Text = "OK";
                okButton.Size = new Size(75, 23);
                // The buttons share one row: OK spans x 130 to 205 and Cancel spans 213 to 288,
                // both inside the 320 wide page and just below the list, which ends at y 280.
                okButton.Location = new Point(130, 287);
                okButton.DialogResult = DialogResult.OK;
                mainPage.Controls.Add(okButton);
                // AcceptButton and CancelButton let Enter and Escape act like clicking OK and
                // Cancel.
                mainPage.AcceptButton = okButton;

                // Add cancel
                ButtonControl cancelButton = new ButtonControl();
                cancelButton.Name = "cancelButton";
                cancelButton.Text = str_Cancel;
                cancelButton.Size = new Size(75, 23);
                cancelButton.Location = new Point(213, 287);
                cancelButton.DialogResult = DialogResult.Cancel;
                mainPage.Controls.Add(cancelButton);
                mainPage.CancelButton = cancelButton;

                // Add SelectAll Button
                ButtonControl SelectAllButton = new ButtonControl();
                SelectAllButton.Name = "SelectAllButton";
                SelectAllButton.Text = str_SelectAll;
                SelectAllButton.Size = new Size(100, 23);
                SelectAllButton.Location = new Point(16, 8);
                mainPage.Controls.Add(SelectAllButton);

                // Add ClearAllButton
                ButtonControl ClearAllButton = new ButtonControl();
                ClearAllButton.Name = "ClearAllButton";
                ClearAllButton.Text = str_ClearAll;
                ClearAllButton.Size = new Size(100, 23);
                ClearAllButton.Location = new Point(124, 8);
                mainPage.Controls.Add(ClearAllButton);

                // first time when CheckedListBox is displayed
                checkedListBoxControl.DataLoaded += (e, s) =>
                {
                    // restore state from reportCheckedList
                    if (reportCheckedList != null && reportCheckedList.Count > 0)
                    {
                        // An item is checked only if its text equals an entry in the saved list;
                        // for example, with a saved list of "A" and items A and B, A ends up
                        // checked and B unchecked.
                        for (int i = 0; i < checkedListBoxControl.CheckedListBox.Items.Count; i++)
                        {
                            bool isChecked = false;
                            foreach (string item in reportCheckedList)
                            {
                                if ((string)checkedListBoxControl.CheckedListBox.Items[i] == item)
                                    isChecked = true;
                            }
                            checkedListBoxControl.CheckedListBox.SetItemChecked(i, isChecked);
                        }
                    }
                    else
                    {
                        // A null or empty saved list means no earlier choice was kept, so every
                        // item starts checked.
                        for (int i = 0; i < checkedListBoxControl.CheckedListBox.Items.Count; i++)
                            checkedListBoxControl.CheckedListBox.SetItemChecked(i, true);
                    }
                };

                // event handler
                SelectAllButton.Click += (e, s) =>
                {
                    for (int i = 0; i < checkedListBoxControl.CheckedListBox.Items.Count; i++)
                        checkedListBoxControl.CheckedListBox.SetItemChecked(i, true);
                };

                ClearAllButton.Click += (e, s) =>
                {
                    for (int i = 0; i < checkedListBoxControl.CheckedListBox.Items.Count; i++)
                        checkedListBoxControl.CheckedListBox.SetItemChecked(i, false);
                };

                // Clicking OK writes the selection back into the caller's list; with a null list
                // there is nowhere to store it, so the choice is dropped.
                okButton.Click += (e, s) =>
                {
                    // fill filter
                    if (reportCheckedList == null)
                        return;
                    // Clearing first makes sure names that were unchecked this time do not stay in
                    // the list from an earlier run.
                    reportCheckedList.Clear();
                    for (int i = 0; i < checkedListBoxControl.CheckedListBox.Items.Count; i++)
                    {
                        // Only the fully Checked state counts, so indeterminate items are left out
                        // of the filter.
                        if (checkedListBoxControl.CheckedListBox.GetItemCheckState(i) == CheckState.Checked)
                            reportCheckedList.Add((string)checkedListBoxControl.CheckedListBox.Items[i]);
                    }
                };

                // abort if canceled
                cancelButton.Click += (e, s) =>
                {
                    // Cancel stops the report itself, not only the dialog.
                    report.Abort();
                };

                report.Pages.Add(mainPage);
            }
            else if (report.Pages.Count > 1)
            {
                // On later pages, a dialog page at index 1 is hidden, so a dialog is not shown
                // again for each page.
                if (report.Pages[1] is DialogPage)
                    report.Pages[1].Visible = false;
            }
        }

        /// <summary>
        /// Shared by every dialog built here; it acts only when the sender is a WinForms Form.
        /// </summary>
        private static void MainForm_Shown(object sender, EventArgs e)
        {
            if (sender is Form)
                (sender as Form).BringToFront();
        }

        /// <summary>
        /// Values not listed here leave the item's Dock property as it was.
        /// </summary>
        protected override void SetDockStyle(ReportComponentBase item, DynamicReportGenerator.DockStyleEnum dockStyle)
        {
            switch (dockStyle)
            {
                case DynamicReportGenerator.DockStyleEnum.Fill:
                    item.Dock = Fill;
                    break;

                case DynamicReportGenerator.DockStyleEnum.Left:
                    item.Dock = Left;
                    break;

                case DynamicReportGenerator.DockStyleEnum.Right:
                    item.Dock = Right;
                    break;

                case DynamicReportGenerator.DockStyleEnum.Top:
                    item.Dock = Top;
                    break;
            }
        }

        /// <summary>
        /// Normal is shown centered and StretchImage keeps the aspect ratio through Zoom; any other
        /// value leaves SizeMode unchanged.
        /// </summary>
        protected override void SetSizeMode(PictureObject item, DynamicReportGenerator.SizeModeEnum sizeMode)
        {
            switch (sizeMode)
            {
                case DynamicReportGenerator.SizeModeEnum.AutoSize:
                    item.SizeMode = AutoSize;
                    break;

                case DynamicReportGenerator.SizeModeEnum.Normal:
                    item.SizeMode = CenterImage;
                    break;

                case DynamicReportGenerator.SizeModeEnum.StretchImage:
                    item.SizeMode = Zoom;
                    break;
            }
        }

    }

}
