using System;

namespace AGInterfaces
{
    /// <summary>
    /// One data file (loader) the calculated arrays were read from: its records take length places
    /// of the arrays, from offset on.
    /// </summary>
    [Serializable]
    public class LoaderInfo
    {
        public string fileName;
        /// <summary>Index of the file's first record in the calculated arrays.</summary>
        public int offset;
        /// <summary>Number of records of the file in the calculated arrays.</summary>
        public int length;
        /// <summary>The data base module that keeps the file.</summary>
        public Guid dataBaseGuid;
        /// <summary>Times of the file's first and last record.</summary>
        public DateTime startDt, endDt;

        public LoaderInfo()
        {
        }
    }
}
