using System.Text.RegularExpressions;

namespace AutoGRAPHShell.Modules.StagesViewer
{
    /// <summary>Matches names against a stage tab's filter mask: * stands for any run of characters, ? for one. Case is ignored.</summary>
    public sealed class MaskFinder
    {
        private readonly Regex mask;

        public MaskFinder(string mask)
        {
            this.mask = new Regex("^" + Regex.Escape(mask ?? string.Empty).Replace(@"\*", ".*").Replace(@"\?", ".") + "$", RegexOptions.IgnoreCase);
        }

        /// <summary>Whether the name matches the mask.</summary>
        public bool FindMask(string name)
        {
            return name != null && mask.IsMatch(name);
        }
    }
}
