/*
 * Holds a locale code and a localization storage built for a form and the available modules; both
 * are fixed at construction.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace AutoGRAPHShell.UI.Classes
{
    public class LocaleImpl : AGInterfaces.ILocale
    {
        private readonly string _locale;
        public string Locale
        {
            get { return _locale; }
        }

        private readonly AGInterfaces.ILocalizationStorage _localizationStorage;
        public AGInterfaces.ILocalizationStorage LocalizationStorage
        {
            get { return _localizationStorage; }
        }

        public LocaleImpl(string locale
                      , ContainerControl Form
                      , List<ModuleClassInfo> availableModules)
        {
            // Locale reports EN when no locale is given.
            _locale = locale == null ? "EN" : locale;
            _localizationStorage = new LocalizationStorage(locale, Form, availableModules);
        }
    }
}
