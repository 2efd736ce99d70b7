/*
 * Exposes a locale name and the localization storage built for that locale from a form and the
 * list of available modules. Both values are fixed at construction.
 */
namespace AutoGRAPHShell.UI.Classes
{
    using AGInterfaces;
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;

    public class LocaleImpl : ILocale
    {
        private readonly string locale;
        private readonly ILocalizationStorage localizationStorage;

        public string Locale
        {
            get
            {
                return this.locale;
            }
        }

        public ILocalizationStorage LocalizationStorage
        {
            get
            {
                return this.localizationStorage;
            }
        }

        public LocaleImpl(String locale, ContainerControl Form, List<ModuleClassInfo> availableModules)
        {
            // A null locale becomes an empty string for the `Locale` property, but the storage
            // still receives the original, possibly null, value.
            this.locale = locale ?? String.Empty;
            this.localizationStorage = new LocalizationStorage(locale, Form, availableModules);
        }
    }
}
