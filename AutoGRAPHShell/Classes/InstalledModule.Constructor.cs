using System.Drawing;

namespace AutoGRAPHShell
{
    /// <summary>What the constructor window keeps on a module of the scheme.</summary>
    public partial class InstalledModule
    {
        /// <summary>The picture of the links between this module and the constructor's focused module (links column).</summary>
        internal Image _LinkedBy;

        /// <summary>The picture of the links from the constructor's focused module to this one (link-to column).</summary>
        internal Image _LinkTo;

        /// <summary>Set when the constructor takes the module out of the scheme.</summary>
        internal bool deleted;

        /// <summary>The installed modules grid's name cell: the name. A name typed there is set by the grid's CellValueChanged handler, which compares it with this one.</summary>
        public string TestFunction { get => Name; set { } }

        /// <summary>The installed modules grid's kind cell: the module class's name.</summary>
        public string Category => ModuleInfo.ModuleName;
    }
}
