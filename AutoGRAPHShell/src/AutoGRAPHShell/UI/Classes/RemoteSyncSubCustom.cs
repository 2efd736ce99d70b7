/*
 * Describes one file in a comparison between the server and local copies, built from one of three
 * kinds of server listing entry; local fields are filled in later from outside. Action compares
 * the two timestamps to choose a direction. The size totals add in the LinkedFiles entries, so a
 * main file and its attached files show as one figure. SyncSelection carries a set of these items
 * together with user rights.
 */
using System;
using System.IO;
using System.Linq;
using System.Collections.Generic;
using Ionic.Zip;
using DevExpress.XtraCharts;
using FastReport;
using AutoGRAPHShell.Classes;
using AGInterfaces.Classes;
using DevExpress.Utils;
using AutoGRAPHShell.UI.Classes;
using System.Xml.Serialization;
using DataLoader;

namespace AutoGRAPHShell.UI.Classes
{
    public sealed class SyncFileItem
    {
        public SyncFileType FileType { get; set; }

        public string SchemaName { get; set; }

        public string FileName { get; set; }
        #region NEW_FORMAT
        public bool NewFormat { get; set; }
        #endregion

        public string ServerFullName { get; set; }
        public DateTime? ServerDT { get; set; }
        public DateTime? UploadedDT { get; set; }
        public int? ServerLength { get; set; }
        public string ServerLengthTotal
        {
            get
            {
	            // Adds this item's server length to the lengths of linked files that have one,
	            // then formats in kilobytes. For example, 2048 plus a linked 1024 gives 3072,
	            // shown as "3.0KB". A total of zero gives an empty string.
	            var ret = (ServerLength ?? 0) + (LinkedFiles?.Any(e => e.ServerLength != null) == true
		            ? LinkedFiles.Where(e => e.ServerLength != null).Sum(e => (int)e.ServerLength)
		            : 0);
	            return ret != 0 ? $"{ret / 1024.0:#,##0.0}KB" : "";
            }
        }
        public string LocalFullName { get; set; }
        public DateTime? LocalDT { get; set; }
        public int? LocalLength { get; set; }
        public string LocalLengthTotal
        {
            get
            {
	            // Same as ServerLengthTotal but over the local lengths, so it stays empty until
	            // local lengths are known.
	            var ret = (LocalLength ?? 0) + (LinkedFiles?.Any(e => e.LocalLength != null) == true
		            ? LinkedFiles.Where(e => e.LocalLength != null).Sum(e => (int)e.LocalLength)
		            : 0);
	            return ret != 0 ? $"{ret / 1024.0:#,##0.0}KB" : "";
            }
        }
        public string Owner { get; set; }

        /// <summary>
        /// Returns 2 when there is no server date, and 1 when there is no local copy or the server
        /// copy is newer. Returns 2 when the local copy is newer, and 0 when the dates are equal.
        /// </summary>
        public int Action
        {
            get
            {
                if (ServerDT == null)
                    return 2;

                if (LocalDT == null)
                    return 1;
                else if (ServerDT.Value != LocalDT.Value)
                {
                    if (ServerDT.Value > LocalDT.Value)
                        return 1;

                    return 2;
                }

                return 0;
            }
        }

        public bool IsChecked { get; set; }

        /// <summary>The same check box state (the name the web synchronization reads it under).</summary>
        public bool IsSelected => IsChecked;

        /// <summary>The file is on the server only: nothing local is replaced by it.</summary>
        public bool IsNew => LocalDT == null;

        /// <summary>The name the server listed the item under (what a web request asks for).</summary>
        public string name => SchemaName;

        public List<SyncFileItem> LinkedFiles { get; set; }

        internal Guid UniqueId;
        internal int Index;

        public SyncFileItem(ResponseFileItem from, SyncFileType fileType)
        {
            ServerFullName = from.FileName;
            ServerLength = from.Length;
            SchemaName = Path.GetFileNameWithoutExtension(from.FileName);

            // Converted to local time so that Action compares it with LocalDT on the same basis;
            // UploadedDT starts equal to ServerDT.
            var date = from.Modified.ToLocalTime();

            ServerDT = date;
            UploadedDT = date;

            LinkedFiles = new List<SyncFileItem>();
            Owner = from.User;

            FileType = fileType; 

            // Without a separator, SchemaName stays the file name without its extension, and
            // FileName and NewFormat keep their defaults.
            var pos = from.FileName.IndexOf(AutoGRAPHShell.Classes.GlobalSettings.DSC);

            if (pos < 0)
                return;

            // Takes the text after the first separator, with its extension changed to empty and a
            // trailing apostrophe removed.
            var name = Path.ChangeExtension(from.FileName.Substring(pos + 1), "");

            if (name.EndsWith("'"))
                name = name.Substring(0, name.Length - 1);

            SchemaName = name;

            // Reports and maps keep the whole remainder as SchemaName. Other types split it at the
            // next separator into schema name and file name and are marked as the new format.
            if (FileType != SyncFileType.Report && FileType != SyncFileType.Map)
            {
                pos = name.IndexOf(AutoGRAPHShell.Classes.GlobalSettings.DSC);

                if (pos >= 0)
                {
                    NewFormat = true;
                    SchemaName = name.Substring(0, pos);
                    FileName = name.Substring(pos + 1);
                }
            }
        }

        /// <summary>
        /// Schema entries are stored on the server as Name plus ".xml" under "Schemas" and are
        /// always typed as Devices.
        /// </summary>
        public SyncFileItem(ServerSchemaItem from)
        {
            ServerFullName = Path.Combine("Schemas", from.Name + ".xml");
            ServerLength = from.Length;
            SchemaName = Path.GetFileName(from.Name);

            var date = from.Updated;

            ServerDT = date.ToLocalTime();
            UploadedDT = ServerDT;

            LinkedFiles = new List<SyncFileItem>();

            FileType = SyncFileType.Devices;
        }

        /// <summary>
        /// Map entries keep their name unchanged under "Maps", with no extension added.
        /// </summary>
        public SyncFileItem(ServerMapItem from)
        {
            ServerFullName = Path.Combine("Maps", from.Name);
            ServerLength = from.Length;
            SchemaName = Path.GetFileName(from.Name);

            var date = from.Updated;

            ServerDT = date.ToLocalTime();
            UploadedDT = ServerDT;

            LinkedFiles = new List<SyncFileItem>();

            FileType = SyncFileType.Map;
        }
    }
}
internal sealed class SyncSelection
{
    public IEnumerable<SyncFileItem> SyncFiles { get; set; }
    public UserRights Rights { get; set; }
}
