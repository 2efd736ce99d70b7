using System;

namespace AutoGRAPHShell.UI {
    public struct SourceModuleInfo {
        public Type type;
        public Guid guid;

        public SourceModuleInfo(Type type, Guid guid) {
            this.type = type;
            this.guid = guid;
        }

        public static readonly SourceModuleInfo Empty;

        /// <summary>The module the source is (its guid); the auto-selection entry has none.</summary>
        public Guid GuidOrCaption => guid;

        public enum Type {
            AutoSelect,
            DataBase,
            TripsSelector,
            reportConfigGenerator = DataBase
        }
    }
}
