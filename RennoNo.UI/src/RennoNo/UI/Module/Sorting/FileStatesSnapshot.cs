/*
 * Holds a list of FileState entries with a format version. The constructor sets Version to
 * ActualVersion, so IsVersionActual stays true until Version is given another value, and
 * FileStates stays null until it is assigned.
 */
using System.Collections.Generic;

namespace RennoNo.UI.Module.Sorting
{
    public class FileStatesSnapshot
    {
        public const int ActualVersion = 1;

        private int _version;
        private List<FileState> _fileStates;

        public int Version
        {
            get { return _version; }
            set { _version = value; }
        }

        public bool IsVersionActual
        {
            get { return Version == ActualVersion; }
        }

        public List<FileState> FileStates
        {
            get { return _fileStates; }
            set { _fileStates = value; }
        }

        public FileStatesSnapshot()
        {
            Version = ActualVersion;
        }
    }
}
