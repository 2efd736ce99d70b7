/*
 * Exports the data viewer's data to a DBF file in the user's temp folder, and builds an HTML table
 * of shell members with example values, which it then opens. The DBF export gets data arrays from
 * the shell's viewer, turns them into AGDataFields rows with AddClassicDataEntries2, and passes
 * those rows to ToDbfExtenders. The metadata printer matches every base member against a
 * name-keyed dictionary, writes the matches as one HTML table, and starts that file with
 * Process.Start. Both methods cast Shell to shell interfaces or ShellProvider, so a Shell of
 * another type throws an InvalidCastException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using AGInterfaces.UI;
using AutoGRAPHShell.UI.Classes;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Helpers;
using System.Windows.Forms;
using DevExpress.XtraGrid.Menu;
using DevExpress.Utils.Menu;
using DevExpress.XtraPrinting;
using System.Diagnostics;
using DevExpress.XtraTreeList;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using System.IO;
using AutoGRAPHShell.Classes.MeasurementXMLconverterExtenders;
using AutoGRAPHShell.Classes.Exporters;
using AGInterfaces;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Printing;
using ServerProtocol;
using AutoGRAPHShell.UI.Classes.Viewer.DataSources;
using AutoGRAPHShell.UI.Modules.Viewer;
using UnitsType = AGInterfaces.UnitsType;
using AutoGRAPHShell.UI.Classes.Viewer;
using TKCommon.SystemConfiguration;
using AGInterfaces.UI.Modules.LoadFrames;
using AGInterfaces.UI.ModuleProviders;
using AutoGRAPHShell.UI.Modules.DeviceDataHandler;
using AutoGRAPHShell.UI.Controls;
using AutoGRAPHShell.Classes;

namespace AutoGRAPHShell.UI.Modules.DataViewer
{
    public partial class DataViewerPanel : ModuleControl
    {

        #region methods

        #region control events

        /// <summary>
        /// Export to DBF file
        /// </summary>
        private void ExportToDbfFile()
        {
            // When ryt is null the method returns before any file path is built, so no DBF file is
            // created.
            if (ryt == null)
            {
                return;
            }

            var path = Path.GetTempPath();
            string fullPath;
            {
                // The file name comes from the current local time, so two exports within the same
                // second get the same path.
                fullPath = Path.Combine(path, DateTime.Now.ToString(@"dd_MM_yyy_hh_mm_ss") + @".dbf");
            }
            {
                // The viewer fills this object in place, and the same instance is then read when
                // the field entries are built.
                var dataArrays = new DataArrays();
                {
                    ((IViewerProvider)((AGInterfaces.IAutoGRAPHShell)Shell).Viewer).GetDataArrays(dataArrays);
                }
                {
                    var fields = new List<AGDataFields>();
                    {
                        ((IViewerProvider)((AGInterfaces.IAutoGRAPHShell)Shell).Viewer).AddClassicDataEntries2(fields, DevPrmsType.UV1000, dataArrays, null);

                        // The file stays at fullPath and is neither opened nor deleted here.
                        ToDbfExtenders.ExportToDbf(fields, typeof(AGDataFields), fullPath);

                    }
                }
            }

        }


        private  void printMetadata(Dictionary<string, SortedSet<string>> dict)
        {

            // The language code is lowercased before "text.HTML" is appended, so "EN" gives
            // Metadata_entext.HTML in the temporary folder.
            var fileHTML = GlobalSettings.temporaryFolder 
                + @"\Metadata_" + ((ShellProvider)Shell).settings.Lang.ToLower() + "text.HTML";


            {   // prepare the data
                // all info group types
                var arrInfoGroupTypes = ~default(AGInfoGroupType);

                // The complement of default sets every flag bit, so members of all info group
                // types are requested.
                var all_members = ((AGInterfaces.IAutoGRAPHShell)Shell).GetBaseMembers(DevPrmsType.UV1000, false, MemberTypes.Field | 
                    MemberTypes.Method | MemberTypes.Property, arrInfoGroupTypes) as IEnumerable<AGBaseMember>;

                var list = new List<AGBaseMemberExample>();
                foreach (var member in all_members)
                {
                    SortedSet<string> value;
                    {
                        // A member whose name is not a dictionary key is left out, and a matched
                        // set's values enter the example in sorted order.
                        if (dict.TryGetValue(member.name, out value))
                        {
                            list.Add(new AGBaseMemberExample(member, value.ToArray()));
                        }
                    }
                }

                var listToHTML = new List<Tuple<string, IEnumerable<AGBaseMemberExample>>>();
                {
                    listToHTML.Add(new Tuple<string, IEnumerable<AGBaseMemberExample>>(GlobalSettings.CommonFields.str_Tabular, list));
                }

                // WriteAllText replaces any earlier file at this path.
                File.WriteAllText(fileHTML, 
                    ToHtmlExtenders.ToHtmlTable(listToHTML, arr_ParametersHeaders));
            }


           { // show html table in a web browser window
                try
                {
                    // If the file cannot be opened, only the message is logged and the written
                    // HTML stays on disk.
                    Process.Start(fileHTML);
                }
                catch (Exception ex)
                {
                    GlobalSettings.LogError(ex.Message);
                }
            }


        }

        protected override void Dispose(bool disposing)
        {
            // sad is released only on an explicit dispose, not from a finalizer.
            if ((disposing) && (sad != null))
            {
                this.sad.Dispose();
            }

            // The base class is disposed whatever the state of sad.
            base.Dispose(disposing);
        }

        #endregion

        #endregion
    }
}
