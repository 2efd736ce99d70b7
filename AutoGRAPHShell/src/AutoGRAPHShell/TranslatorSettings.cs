using System.Drawing;
using System.Windows.Forms;
using AutoGRAPHShell.Classes;

namespace AutoGRAPHShell
{
    /// <summary>
    /// The translator window between runs: shown or not, bounds and state, the search and its options, the
    /// languages and the node selected.
    /// </summary>
    public class TranslatorSettings
    {
        public TranslatorSettings()
        {
        }

        public TranslatorSettings(TranslatorSettings other)
        {
            Visible = other.Visible;
            Bounds = other.Bounds;
            WindowState = other.WindowState;
            PanelWidth = other.PanelWidth;
            FindMode = other.FindMode;
            FindText = other.FindText;
            FindViewMode = other.FindViewMode;
            OptionsMatchWholeWord = other.OptionsMatchWholeWord;
            OptionsMatchCase = other.OptionsMatchCase;
            OptionsIgnoreAmpersandPrefix = other.OptionsIgnoreAmpersandPrefix;
            LookAtOriginalProperties = other.LookAtOriginalProperties;
            LookAtTranslationProperties = other.LookAtTranslationProperties;
            LookAtElementNames = other.LookAtElementNames;
            LookAtClassNames = other.LookAtClassNames;
            OriginalLang = other.OriginalLang;
            ModuleName = other.ModuleName;
            SelectedNodeXPath = other.SelectedNodeXPath;
        }

        public bool Visible { get; set; }

        public Rectangle Bounds { get; set; }

        public FormWindowState WindowState { get; set; }

        public int PanelWidth { get; set; }

        public TranslatorFindMode FindMode { get; set; }

        public string FindText { get; set; }

        public FormViewMode FindViewMode { get; set; }

        public bool OptionsMatchWholeWord { get; set; }

        public bool OptionsMatchCase { get; set; }

        public bool OptionsIgnoreAmpersandPrefix { get; set; }

        public bool LookAtOriginalProperties { get; set; }

        public bool LookAtTranslationProperties { get; set; }

        public bool LookAtElementNames { get; set; }

        public bool LookAtClassNames { get; set; }

        public string OriginalLang { get; set; }

        public string ModuleName { get; set; }

        public string SelectedNodeXPath { get; set; }
    }
}
