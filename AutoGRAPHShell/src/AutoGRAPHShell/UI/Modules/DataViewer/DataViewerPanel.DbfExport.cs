/*
 * Exports viewer data in two ways: ExportViewerData writes the viewer's current data arrays to a
 * DBF file in the system temp folder, and ExportMembersReport writes an HTML table of shell
 * members that have formula titles, then tries to open it. In ExportViewerData the viewer first
 * fills a DataArrays object, which is then turned into a list of AGDataFields rows for the DBF
 * exporter. Dispose releases Components before the base class.
 */
#pragma warning disable 1591

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using AGInterfaces;

namespace AutoGRAPHShell.UI.Modules.DataViewer
{
    partial class DataViewerPanel
    {
        /// <summary> 
        /// Освободить все используемые ресурсы.
        /// </summary>
        /// <param name="disposing">истинно, если управляемый ресурс должен быть удален; иначе ложно.</param>
        protected override void Dispose(bool disposing)
        {
            // Components is checked for null, and it is released only when disposing is true, so a
            // finalizer call does not touch managed objects.
            if (disposing && (Components != null))
            {
                Components.Dispose();
            }
            base.Dispose(disposing);
        }
        

        
        private void ExportViewerData()
        {
            // When Arrays is null the method returns without creating any file.
            if (Arrays == null) return;

            string tempFolder = Path.GetTempPath();
            // The file name is the current time, formatted with a decoded format string, followed
            // by a decoded suffix.
            string dbfFileName = Path.Combine(tempFolder, DateTime.Now.ToString(StringDecoder.DecodeString("", 59469)) + StringDecoder.DecodeString("", 57460));

            AGInterfaces.DataArrays inits = new AGInterfaces.DataArrays();

            // AddClassicDataEntries2 fills this list from inits, so it must run before ExportToDbf
            // reads the list as rows.
            var byteArrayDecoder = new List<AGDataFields>();

            
            #region Get data arrays from Viewer.

            
            ((AGInterfaces.UI.ModuleProviders.IViewerProvider)Shell.Viewer).GetDataArrays(inits);

            #endregion Get data arrays from Viewer.


            
            ((AGInterfaces.UI.ModuleProviders.IViewerProvider)Shell.Viewer).AddClassicDataEntries2(
                byteArrayDecoder,
                AGInterfaces.DevPrmsType.Exploit,
                inits,
                null
            );


            

            #region Export data to .dbf file.

            // Passing the row type tells the exporter the record layout for the DBF columns.
            AutoGRAPHShell.Classes.Exporters.ToDbfExtenders.ExportToDbf(byteArrayDecoder, typeof(AGInterfaces.AGDataFields), dbfFileName);

            #endregion Export data to .dbf file.
        }




        
        private void ExportMembersReport(Dictionary<string, SortedSet<String>> titleFomulasDictionary)
        {
            // The shell language, in lower case, is part of the path, so each language has its own
            // report file, and each run replaces it.
            string htmlFile = AutoGRAPHShell.Classes.GlobalSettings.temporaryFolder + StringDecoder.DecodeString("", 61664) + ((AutoGRAPHShell.UI.Classes.ShellProvider)(object)this.Shell).settings.Lang.ToLower() + StringDecoder.DecodeString("", 59042);

            

            #region(Create html file.)



            System.Reflection.MemberTypes memberTypes = System.Reflection.MemberTypes.Method | System.Reflection.MemberTypes.Field | System.Reflection.MemberTypes.Property ;
            IEnumerable<AGInterfaces.AGBaseMember> baseMembers = this.Shell.GetBaseMembers(
                DevPrmsType.Exploit ,
                false ,
                memberTypes ,
                AGInfoGroupType.Default |
                AGInfoGroupType.PropertyView | AGInfoGroupType.Protocol | AGInfoGroupType.Formula |
                AGInfoGroupType.CalibrationFunction | AGInfoGroupType.CalibrationTable | AGInfoGroupType.ParameterBit |
                AGInfoGroupType.ParameterBitProperty
            );

            var membersJH1Y = new List<AGBaseMemberExample>();

            
            foreach (var baseMember in baseMembers)
            {
                
                // Members whose name is not a key are dropped. ToArray on the SortedSet keeps the
                // titles in sorted order.
                if (titleFomulasDictionary.TryGetValue(baseMember.name, out var titleFormulas))
                {
                    membersJH1Y.Add(new AGInterfaces.AGBaseMemberExample(baseMember, titleFormulas.ToArray()));
                }
            }

            var tbDictionary = new List<Tuple<string, IEnumerable<AGInterfaces.AGBaseMemberExample>>>();
            // All matching members go into one table, titled str_Tabular.
            tbDictionary.Add(new Tuple<string, IEnumerable<AGInterfaces.AGBaseMemberExample>>(AutoGRAPHShell.Classes.GlobalSettings.CommonFields.str_Tabular, membersJH1Y));

            // WriteAllText overwrites any earlier report. Errors here are not caught, unlike
            // errors when opening the file.
            File.WriteAllText(htmlFile, AutoGRAPHShell.Classes.Exporters.ToHtmlExtenders.ToHtmlTable(tbDictionary, this.arr_ParametersHeaders));

            #endregion(Create html file.)

            

            #region Open html file.


            try
            {
                // Opening the file through its associated program can fail; the error message is
                // logged and not rethrown.
                System.Diagnostics.Process.Start(htmlFile);
            }
            catch (Exception exception)
            {
                AutoGRAPHShell.Classes.GlobalSettings.LogError(exception.Message);
            }

            #endregion Open html file.
        }
    }
}

#pragma warning restore 1591
