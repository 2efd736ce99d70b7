/*
 * Keeps an in-memory catalogue of report templates and report groups that mirrors folders and .frx
 * files on disk. ReFillReportsList clears the shared list, adds three built-in entries and then
 * scans a basic and a user directory. New reports and groups are created under the user directory,
 * and a group's relative folder is rebuilt by walking ParentID links upward. Add, delete and
 * rename operations change the file system first and then raise OnChangeReportsList with a type
 * code: 0 after additions and renames, 1 after each deletion. Hidden and operative reports are
 * saved and restored as lists of ReportIDs.
 */
using FastReport;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Resources;
using System.Xml;

namespace LorneDor
{
    public static partial class ReportsList
    {
        /// <summary>
        /// Set from outside this class; AddChild returns the first two as its Message text, and the
        /// other three label the built-in entries.
        /// </summary>
        public static string str_ReportAlreadyExists;
        public static string str_GroupAlreadyExists;
        public static string str_DynamicTripReport;
        public static string str_DynamicTabularReport;
        public static string str_DynamicFinalReport;
        static OnChangeReportsListDelegate _OnChangeReportsList;
        /// <summary>
        /// Shared flat list holding every entry, both groups and reports; hierarchy exists only
        /// through each item's ParentID pointing at a group's ReportID.
        /// </summary>
        public static List<ReportItem> reports;
        static string BasicPath;
        /// <summary>
        /// Root folder for every report and group created through AddChild; it must be set by
        /// ReFillReportsList before any item is added.
        /// </summary>
        static string UserPath;                
        public static event OnChangeReportsListDelegate OnChangeReportsList
        {
            // Lock-free subscribe: the combined delegate is stored only if the field still holds
            // the value it was built from, otherwise the loop retries with the newer value.
            add
            {
                OnChangeReportsListDelegate _loc1_ = null;
                OnChangeReportsListDelegate _loc2_ = _OnChangeReportsList;
                do
                {
                    _loc1_ = _loc2_;
                    _loc2_ = System.Threading.Interlocked.CompareExchange<OnChangeReportsListDelegate>(ref _OnChangeReportsList, (OnChangeReportsListDelegate)System.Delegate.Combine(_loc1_, value), _loc2_);
                }
                while (_loc2_ != _loc1_);
            }
            remove
            {
                OnChangeReportsListDelegate _loc1_ = null;
                OnChangeReportsListDelegate _loc2_ = _OnChangeReportsList;
                do
                {
                    _loc1_ = _loc2_;
                    _loc2_ = System.Threading.Interlocked.CompareExchange<OnChangeReportsListDelegate>(ref _OnChangeReportsList, (OnChangeReportsListDelegate)System.Delegate.Remove(_loc1_, value), _loc2_);
                }
                while (_loc2_ != _loc1_);
            }
        }

        /// <summary>
        /// Creates the list before any static member can use it.
        /// </summary>
        static ReportsList()
        {
            reports = new List<ReportItem>();
        }

        /// <summary>
        /// The parameters shadow the fields, so the fields are assigned through the class name.
        /// Clearing comes before Init so the built-in entries are not duplicated on repeated calls.
        /// The paths are stored before scanning because AddChild builds user paths from UserPath.
        /// Old ReportItem objects are dropped, so callers should look items up again afterwards.
        /// </summary>
        public static void ReFillReportsList(string BasicPath, string UserPath)
        {
            reports.Clear();

            ReportsList.BasicPath = BasicPath;

            ReportsList.UserPath = UserPath;
            
            Init();

            if (Directory.Exists(ReportsList.BasicPath))
            {
                AddChild(ReportsList.BasicPath);
            }

            if (Directory.Exists(ReportsList.UserPath))
            {
                AddChild(ReportsList.UserPath, "");
            }
        }

        /// <summary>
        /// Built-in entries have no parent, are not groups and carry an empty template path; their
        /// type marks them as inner reports rather than user files.
        /// </summary>
        static void Init()
        {
            reports.Add(new ReportItem("TripWarningReport.frx", String.Empty, str_DynamicTripReport, false, string.Empty, ReportType.InnerTripReport));
            reports.Add(new ReportItem(ResourceStrings.GetString(12274), String.Empty, str_DynamicTabularReport, false, string.Empty, ReportType.InnerTabularReport));
            reports.Add(new ReportItem(ResourceStrings.GetString(12046), String.Empty, str_DynamicFinalReport, false, string.Empty, ReportType.InnerFinalReport));
        }

        /// <summary>
        /// In-place exchange sort on file names without extension. Each position i is compared with
        /// every later j and swapped when the comparison is positive, so arrays of zero or one
        /// element are left unchanged. For example, with an ordinal comparison, {"b.frx","a.frx"}
        /// becomes {"a.frx","b.frx"}.
        /// </summary>
        static void Init(string[] array, Comparison<string> comparison)
        {
            for (int i = 0; i < array.Length - 1; i++)
            {
                for (int j = i + 1; j < array.Length; j++)
                {
                    if (comparison(Path.GetFileNameWithoutExtension(array[i]),
                        Path.GetFileNameWithoutExtension(array[j])) > 0)
                    {
                        string lvalue = array[i];
                        array[i] = array[j];
                        array[j] = lvalue;
                    }
                }
            }
        }

        /// <summary>
        /// Returns the ReportInfo.Name attribute of the first Report.ScriptText element that
        /// carries it. Read or parse errors and a missing attribute both give an empty string.
        /// </summary>
        static string GetTemplateName(string path)
        {
            try
            {
                using (FileStream stream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read))
                using (XmlReader reader = XmlReader.Create(stream))
                {
                    // The root and its children are walked: every child other than
                    // Report.ScriptText is skipped together with its subtree, so the name is never
                    // taken from a deeper element.
                    while (reader.Read())
                    {
                        // The root element has depth 0 and is not skipped, so its children are
                        // still visited.
                        if (reader.NodeType == XmlNodeType.Element)
                        {
                            if (reader.Name == "Report.ScriptText")
                            {
                                if (reader.MoveToAttribute("ReportInfo.Name"))
                                {
                                    return reader.Value;
                                }
                            }
                            else if (reader.Depth > 0)
                            {
                                reader.Skip();
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {

            }

            return string.Empty;
        }

        static ReportItem GetItemByName(string v)
        {
            // Searches only reports, never groups; returns null when no report has that name.
            return reports.FirstOrDefault(r => r.IsGroup == false && r.ReportName == v); 
        }

        public static bool IsGroupAlreadyExists(string newGroupName, ReportItem reportItem)
        {
            // Checks for a sibling folder of the given item: for a ReportID of User/Sales/Q1 and
            // the name Archive, it tests User/Sales/Archive.
            return Directory.Exists(Path.GetDirectoryName(reportItem.ReportID) + Path.DirectorySeparatorChar + newGroupName);
        }

        public static bool IsReportAlreadyExists(string newReportName, ReportItem reportItem)
        {
            // Same sibling check as for groups, with the .frx extension added to the new name.
            return File.Exists(Path.GetDirectoryName(reportItem.ReportID) + Path.DirectorySeparatorChar + newReportName + ".frx");
        }

        /// <summary>
        /// Despite the name, each listed ID is marked hidden; IDs with no matching item are
        /// ignored. GetVisibleSettings produces the matching list.
        /// </summary>
        public static void SetVisibleSettings(List<string> VisibleList)
        {
            foreach (var item in VisibleList.Select(v => reports.FirstOrDefault(r => r.ReportID == v)).Where(v => v != null))
            {
                item.ReportVisible = false;
            }
        }

        /// <summary>
        /// Flags listed reports as operative; unknown IDs are ignored. GetOperativeListSettings
        /// reads the flag back.
        /// </summary>
        public static void SetOperativeReportsVisibility(List<string> VisibleList)
        {
            foreach (var item in VisibleList.Select(v => reports.FirstOrDefault(r => r.ReportID == v)).Where(v => v != null))
            {
                item.IsOperativeReport = true;
            }
        }

        public static string AddNewItem(string ParentID, string Name, bool IsGroup,  out string Message)
        {
            return AddChild(ParentID, Name, IsGroup, null, out Message);
        }

        public static string AddCloneItem(ReportItem item, string ParentID, string Name, bool IsGroup, out string Message)
        {
            return AddChild(ParentID, Name, IsGroup, item, out Message);
        }

        /// <summary>
        /// Message is always set to the "already exists" text, even on success, so callers must
        /// test for an empty return value to detect failure. On success the new path is returned
        /// and becomes the item's ReportID.
        /// </summary>
        static string AddChild(string ParentID, string Name, bool IsGroup, ReportItem item, out string Message)
        {
            if (!IsGroup)
            {
                // With no parent the report goes directly under UserPath; otherwise it goes under
                // the parent's relative group path, e.g. UserPath/Sales/Q1/Name.frx.
                string childPath = (string.IsNullOrEmpty(ParentID) ? UserPath : Path.Combine(UserPath, GetGroupPartPath(ParentID)))
                    + Path.DirectorySeparatorChar + Name + ".frx";

                Message = str_ReportAlreadyExists;

                // Missing group folders are created first, so the file save or copy below has a
                // target directory.
                if (!Directory.Exists(Path.GetDirectoryName(childPath)))
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(childPath));
                }

                if (File.Exists(childPath))
                {
                    return string.Empty;
                }

                // A clone copies the source's template file; otherwise a blank FastReport report
                // is saved as the new file.
                if (item != null)
                {
                    File.Copy(item.TemplateName, childPath, true);
                }
                else
                    new Report().Save(childPath);

                AddItem(new ReportItem(childPath, ParentID, Name, IsGroup, (IsGroup) ? string.Empty : childPath, ReportType.UserReport));

                return childPath;
            }
            else
            {
                // A group's ID is its folder path, with no extension.
                string childPath = (string.IsNullOrEmpty(ParentID) ? UserPath : Path.Combine(UserPath, GetGroupPartPath(ParentID)))
                   + Path.DirectorySeparatorChar + Name;

                Message = str_GroupAlreadyExists;
                if (Directory.Exists(childPath))
                {
                    return string.Empty;
                }

                Directory.CreateDirectory(childPath);

                // Groups get an empty template path because IsGroup is true in this branch.
                AddItem(new ReportItem(childPath, ParentID, Name, IsGroup, (IsGroup) ? string.Empty : childPath, ReportType.UserReport));
                return childPath;
            }
            
        }        

        /// <summary>
        /// Builds the folder path relative to UserPath by recursing to the topmost parent. A group
        /// Q1 whose parent Sales has no parent yields "Sales" + separator + "Q1". ParentID must
        /// match a registered item, or item is null.
        /// </summary>
        public static string GetGroupPartPath(string ParentID)
        {
            var item = GetItemByID(ParentID);

            if (!string.IsNullOrEmpty(item.ParentID))
                return GetGroupPartPath(item.ParentID) + Path.DirectorySeparatorChar + item.ReportName;
            else
                return item.ReportName;
        }

        public static List<string> GetVisibleSettings()
        {
            // Returns only hidden reports; groups are never included, even if hidden.
            return reports.Where(r => !r.ReportVisible && !r.IsGroup).Select(r => r.ReportID).ToList();
        }

        public static List<string> GetOperativeListSettings()
        {
            return reports.Where(r => r.IsOperativeReport && !r.IsGroup).Select(r => r.ReportID).ToList();
        }

        public static ReportItem GetItemByID( string ReportID)
        {
            return  reports.FirstOrDefault(r => r.ReportID == ReportID);
        }

        public static void AddItem(ReportItem reportItem)
        {
            reports.Add(reportItem);
            // Every insertion through this method notifies subscribers with type 0.
            RefreshReportsList(0);
        }

        /// <summary>
        /// Depth-first collection of all descendants. A subgroup's own contents are added before
        /// the subgroup itself. A non-group item returns an empty list.
        /// </summary>
        public static List<ReportItem> GetChildList(ReportItem reportItem)
        {
            List<ReportItem> childs = new List<ReportItem>();

            if (reportItem.IsGroup)
            {
                foreach (var item in reports.Where(r => r.ParentID == reportItem.ReportID))
                {
                    if (item.IsGroup)
                        childs.AddRange(GetChildList(item));

                    childs.Add(item);
                }
            }

            return childs;
        }

        public static void DeleteRecByList(List<string> ReportsIDlist)
        {
            // Unknown IDs are skipped. A group's folder is deleted recursively, but only listed
            // items are removed from the list, and subscribers get type 1 once per deleted item.
            foreach (var item in ReportsIDlist.Select(r => GetItemByID(r)).Where(r => r != null))
            {
                if (item.IsGroup)
                    Directory.Delete(item.ReportID, true);
                else
                    File.Delete(item.ReportID);

                reports.Remove(item);
                RefreshReportsList(1);
            }
        }        

        public static void UpdateGroup(ReportItem item, string newGroupName)
        {
            try
            {
                // The renamed folder stays beside the original, under the same parent directory.
                string newPath = Path.GetDirectoryName(item.ReportID) + Path.DirectorySeparatorChar + newGroupName;

                Directory.Move(item.ReportID, newPath);

                // Every descendant's ReportID embeds the old folder path, so the whole list is
                // rebuilt from disk instead of being patched.
                ReFillReportsList(BasicPath, UserPath);

                RefreshReportsList(0);
            }
            catch (Exception)
            {
                // Errors from the move or the rebuild reach the caller unchanged.
                throw;
            }
        }

        public static void UpdateReports(ReportItem item, string newReportName)
        {
            try
            {
                // The item is renamed in place; a report has no children, so no rebuild is needed.
                string newPath = Path.GetDirectoryName(item.ReportID) + Path.DirectorySeparatorChar + newReportName + ".frx";

                File.Move(item.ReportID, newPath);

                // These fields are updated only after File.Move succeeds, so a failed move leaves
                // the item unchanged; any exception is swallowed without notifying subscribers.
                item.ReportName = Path.GetFileNameWithoutExtension(newPath);
                item.ReportID = newPath;
                item.TemplateName = newPath;

                RefreshReportsList(0);
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Passes the change code to subscribers; nothing happens when no handler is attached.
        /// </summary>
        public static void RefreshReportsList(int type)
        {
            if (_OnChangeReportsList != null)
            {
                _OnChangeReportsList(type);
            }
        }
    }
}
