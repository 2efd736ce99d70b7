using System.Collections.Generic;
using AGInterfaces;

namespace AutoGRAPHShell
{
    /// <summary>
    /// The remembered state of the settings windows: one store for each kind of window the main window opens
    /// (ElementsForm per element type, the options and the administration window), and the general one.
    /// </summary>
    public class OptionsFormViewSettings
    {
        public OptionsFormViewSettings()
        {
            OptionsFormStore = new OptionsFormStore();
            FormStores = new Dictionary<ElementType, OptionsFormStore>();
        }

        /// <summary>Takes the window stores a scheme or the desktop file saved.</summary>
        public OptionsFormViewSettings(SchemeSettingsStore store)
            : this()
        {
            if (store == null)
                return;
            if (store.optionsFormStore != null)
                OptionsFormStore = store.optionsFormStore;
            if (store.formStores != null)
                foreach (KeyValuePair<ElementType, OptionsFormStore> pair in store.formStores)
                    FormStores[pair.Key] = pair.Value;
        }

        public OptionsFormStore OptionsFormStore { get; set; }

        public Dictionary<ElementType, OptionsFormStore> FormStores { get; }

        /// <summary>The store of the window for the element type, made on first use.</summary>
        public OptionsFormStore GetFormStore(ElementType elementType)
        {
            if (!FormStores.TryGetValue(elementType, out OptionsFormStore store))
            {
                store = elementType == ElementType.Options
                    ? new OptionsFormStore()
                    : elementType == ElementType.Administrative
                        ? new AdministrativeFormStore()
                        : new ElementsFormStore();
                FormStores[elementType] = store;
            }
            return store;
        }
    }
}
