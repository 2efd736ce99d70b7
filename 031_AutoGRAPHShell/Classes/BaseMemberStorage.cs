using AGInterfaces;

namespace AutoGRAPHShell.Classes
{
    /// <summary>
    /// Holds the base members (parameters) the designer wizards offer, with their captions in the
    /// user's language. The shell registers one for the whole program.
    /// </summary>
    public class BaseMemberStorage
    {
        protected readonly NLog.ILogger Logger;

        protected readonly ILocalizationStorage LocalizationStorage;

        public BaseMemberStorage(NLog.ILogger logger, ILocalizationStorage localizationStorage)
        {
            Logger = logger;
            LocalizationStorage = localizationStorage;
        }
    }
}
