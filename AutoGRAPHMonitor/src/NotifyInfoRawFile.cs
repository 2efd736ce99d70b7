/*
 * Describes one file piece by name, byte offset and length, copied from a LoaderInfo or set
 * through properties.
 */
namespace AutoGRAPHMonitor {
    public class NotifyInfoRawFile {
        private string _Name;
        private int _Offs, _Length;

        public string Name {
            get => _Name;
            set => _Name = value;
        }
        public int Offs {
            get => _Offs;
            set => _Offs = value;
        }
        public int Length {
            get => _Length;
            set => _Length = value;
        }

        public NotifyInfoRawFile() {}
        /// <summary>
        /// Copies fileName, length and offset from the LoaderInfo as they stand.
        /// </summary>
        public NotifyInfoRawFile(AGInterfaces.LoaderInfo from) {
            Name = from.fileName;
            Length = from.length;
            Offs = from.offset;
        }
    }
}
