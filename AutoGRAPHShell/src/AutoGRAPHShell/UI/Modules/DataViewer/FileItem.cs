using System;
using AGInterfaces;

namespace AutoGRAPHShell.UI.Modules.DataViewer
{
    /// <summary>
    /// A data file the shown entries were read from, as the panel's files grid lists it: its number (the high byte of
    /// each of its entries' keys), name, the data base module that keeps it and that module's caption, the times of its
    /// first and last entry, and the numbers of its first and last entry (the low part of the keys; none for a file
    /// that gave no entry).
    /// </summary>
    public class FileItem
    {
        public int no;
        public string fileName;
        public Guid dataBaseGuid;
        public string dataBaseCaption;
        public DateTime dateTime;
        public DateTime startDt;
        public DateTime endDt;
        public int? start;
        public int? end;

        public FileItem(int no, LoaderInfo info)
        {
            this.no = no;
            fileName = info.fileName;
            dataBaseGuid = info.dataBaseGuid;
            dateTime = startDt = info.startDt;
            endDt = info.endDt;
            if (info.length > 0)
            {
                start = 1;
                end = info.length;
            }
        }

        // the files grid's columns: number, name, data base, entries, first and last entry
        public int percentColumn => no;
        public string resultValueColumn => fileName;
        public string resultTextColumn => dataBaseCaption;
        public int? FinishTimeDisplayColumn => end - start + 1;
        public int? specimenNoColumn => start;
        public int? partNoColumn => end;
    }
}
