using AGInterfaces;
using DryIoc;

namespace AutoGRAPHShell.Classes
{
    public partial class GlobalSettings
    {
        /// <summary>The language the shell shows its texts in (the scheme synchronizer picks captions by it).</summary>
        public string Lang => Container.Resolve<ILocale>().LocalizationStorage.Lang;
    }
}
