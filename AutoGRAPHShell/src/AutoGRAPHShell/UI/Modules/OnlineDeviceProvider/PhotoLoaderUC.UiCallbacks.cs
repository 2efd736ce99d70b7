/*
 * Two nested helpers hold what a UI update needs and run it from a parameterless method.
 * EditorRefresher redraws MainGridView's active editor and one row, and NoteWriter appends a
 * time-stamped line to infoMemo and scrolls to it. Both reach the control through their Owner
 * reference.
 */
#region library using
using System;
using System.Windows.Forms;
using DevExpress;
using DevExpress.XtraEditors;
using DevExpress.Utils;
using DevExpress.Data;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid;
using DevExpress.XtraSplashScreen;
using DevExpress.XtraPrinting;
using DevExpress.XtraRichEdit;

using AutoGRAPHShell.Properties;

using AGInterfaces;
#endregion

namespace AutoGRAPHShell.UI.Modules.OnlineDeviceProvider
{
    //------------------------------------------------------------------------------------------
    public partial class PhotoLoaderUC : UserControl
    {
        //---------------------------------------------------
        private sealed partial class EditorRefresher
        {
            /// <summary>
            /// Reloads the active editor's value from the data, then redraws the row whose handle
            /// is Number.
            /// </summary>
            internal void RefreshEditorAndRow()
            {
                Owner.MainGridView.RefreshEditor(true);
                Owner.MainGridView.RefreshRow(Number);
            }
        }

        //---------------------------------------------------
        private sealed class NoteWriter
        {
            public string Note;
            public PhotoLoaderUC Owner;

            internal void AppendNote()
            {
                if (Note != null)
                {
                    // The hh format is a 12-hour clock with no AM/PM, so 13:05:09 is written as
                    // 01:05:09.
                    Owner.infoMemo.Text += "" + DateTime.Now.ToString("hh:mm:ss") +
                                          " " + Note + Environment.NewLine;

                    // The caret moves to the end first so that ScrollToCaret brings the newest
                    // line into view.
                    Owner.infoMemo.SelectionStart = Owner.infoMemo.Text.Length;
                    Owner.infoMemo.ScrollToCaret();
                }
            }
        }
    }
}
