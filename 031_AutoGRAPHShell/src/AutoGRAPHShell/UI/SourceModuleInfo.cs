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

        public enum Type {
            AutoSelect,
            DataBase,
            TripsSelector
        }
    }
}
