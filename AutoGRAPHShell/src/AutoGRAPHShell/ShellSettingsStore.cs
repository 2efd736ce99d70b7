using System;
using System.Collections.Generic;
using System.Drawing;

namespace AutoGRAPHShell
{
    /// <summary>
    /// The shell's own settings between runs (the desktop file): the last scheme, language, skin, window
    /// settings, the constructor and translator windows, page settings and the recently used schemes.
    /// </summary>
    public class ShellSettingsStore
    {
        public bool ShowStartFormAtStartup { get; set; } = true;

        public Size PartialExportSchemeFormSize { get; set; }

        public string schemeFileName { get; set; }

        public Guid schemeGUID { get; set; }

        public string langName { get; set; }

        public string RTL { get; set; }

        public SchemeSettingsStore schemeSettings { get; set; }

        public string skinName { get; set; }

        public ConstructorSettings ConstructorSettings { get; set; }

        public TranslatorSettings TranslatorSettings { get; set; }

        public byte[] pageSettings { get; set; }

        public List<Guid> recentlyUsedSchemes { get; set; }
    }
}
