/*
 * Sets the panel's default English display texts in a static constructor, and checks whether a
 * culture's language matches the one the shell reports.
 */
using System;
using System.Drawing.Printing;
using System.Text.RegularExpressions;
using System.Windows.Forms;

using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Columns;

using AGInterfaces;
using AGInterfaces.UI;
using MsgPack;
using FastReport;
using FastReport.Dialog;
using FastReport.Data;

namespace LorneDor.UI
{
    public partial class ReporterPanel : ModuleControl
    {

        #region TRANSLATABLE

        /// <summary>
        /// Runs once, before the type is first used, so every panel instance reads these texts only
        /// after they are assigned.
        /// </summary>
        static ReporterPanel()
        {
            str_Error = "Error";
            str_ReportAlreadyExists = "Report already exists";
            str_GroupAlreadyExists = "Group already exists";
            str_DynamicTripReport = "Dynamic Trip Reports";
            str_DynamicTabularReport = "Dynamic Tabular Reports";
            str_DynamicFinalReport = "Dynamic Final Reports";
            str_Filter = "Filter";
            str_SelectAll = "Select all";
            str_ClearAll = "Clear all";
            str_Cancel = "Cancel";
            str_Trip = "Trip";
            str_NoData = "No data!";
            str_TripInfo = "Trip info";
            str_Model = "Model";
            str_Created = "Created";
            str_Version = "Version";
            str_StageDesc = "Stage desc";
            str_Status = "Status";
        }

        #endregion

        /// <summary>
        /// Compares two-letter ISO codes ignoring case, so "EN" matches "en" and returns true. The
        /// cast throws if the shell does not implement IAutoGRAPHShell, and a null shell throws on
        /// member access.
        /// </summary>
        private bool MatchesShellLanguage(System.Globalization.CultureInfo e) { return string.Compare(e.TwoLetterISOLanguageName, ((AGInterfaces.IAutoGRAPHShell)this.shell).TwoLetterLang, true) == 0; }
    }
}
