/*
 * Helper types for a DevExpress translator form, plus a standalone LangItem that describes one
 * language file. The form's part holds a static list of editor control types and two name checks.
 * One nested class pairs a source and a target XML element. Another bundles an element name and a
 * group control with two callbacks. LangItem exposes a caption and a file name that both gain a
 * "*" suffix when the file is missing or flagged as modified.
 */
namespace AutoGRAPHShell.UI
{
    using System;
    using System.IO;
    using System.Xml;

    public partial class TranslatorForm : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// The array is static and readonly, so every form instance shares the same eight
        /// DevExpress editor types.
        /// </summary>
        internal static readonly System.Type[] ExcludedTypes = new System.Type[]
        {
            typeof(DevExpress.XtraEditors.ProgressBarControl),
            typeof(DevExpress.XtraEditors.ColorEdit),
            typeof(DevExpress.XtraEditors.DateEdit),
            typeof(DevExpress.XtraEditors.TimeEdit),
            typeof(DevExpress.XtraEditors.SpinEdit),
            typeof(DevExpress.XtraEditors.TrackBarControl),
            typeof(DevExpress.XtraEditors.ZoomTrackBarControl),
            typeof(DevExpress.XtraEditors.ImageComboBoxEdit)
        };
        private bool MatchesOriginalLanguage(string language)
        {
            // This is a prefix match, so an OriginalLang of "en" matches both "en" and "en-US".
            return language.StartsWith(this.TranslatorSettings.OriginalLang);
        }
        private bool IsMatchingModuleFile(System.IO.FileInfo file)
        {
            return (string.Compare(System.IO.Path.GetFileNameWithoutExtension(file.Name), currentLanguage.ModuleName + "Language.xml", true) == 0);
        }
        /// <summary>
        /// Links an element in one document to its counterpart in the other. Only Offset, Length
        /// and Depth can change after construction.
        /// </summary>
        private sealed class NodeTag
        {
            public readonly System.Xml.XmlElement SourceElement;
            public readonly System.Xml.XmlElement TargetElement;
            public int Offset;
            public int Length;
            public int Depth;
            public NodeTag(System.Xml.XmlElement source, System.Xml.XmlElement target, int depth = 0)
            {
                SourceElement = source;
                TargetElement = target;
                Depth = depth;
            }
        }
        /// <summary>
        /// Groups the element name, the group control and the two callbacks so they can be passed
        /// around as one unit.
        /// </summary>
        private sealed class AttributeBinding
        {
            public readonly string ElementName;
            public readonly DevExpress.XtraEditors.GroupControl Group;
            public readonly TranslatorForm.AttributeBinding.AttributePairHandler AttributeComparer;
            public readonly TranslatorForm.AttributeBinding.ElementHandler ElementVisitor;
            public delegate void AttributePairHandler(System.Xml.XmlAttribute source, System.Xml.XmlAttribute target);
            public delegate void ElementHandler(string name, System.Xml.XmlElement element);
            public AttributeBinding(string elementName, DevExpress.XtraEditors.GroupControl group, TranslatorForm.AttributeBinding.AttributePairHandler attributeComparer, TranslatorForm.AttributeBinding.ElementHandler elementVisitor)
            {
                ElementName = elementName;
                Group = group;
                AttributeComparer = attributeComparer;
                ElementVisitor = elementVisitor;
            }
        }
    }
    public sealed class LangItem
    {
        private string _caption;
        public string Language { get; set; }
        public string FileName { get; set; }
        /// <summary>
        /// Checked against the disk on every read, so it follows files that are created or deleted
        /// later.
        /// </summary>
        public bool Exists { get { return File.Exists(FileName); } }
        public bool Modified { get; set; }
        public bool IsReport { get; set; }
        public string ModuleName { get; set; }
        public string Caption
        {
            get
            {
                // For example, a caption of "German" with an absent file reads back as "German*",
                // while the stored value stays "German".
                if (Exists && !Modified) return _caption;
                return _caption + "*";
            }

            set
            {
                _caption = value;
            }
        }
        public string VisibleFileName
        {
            get
            {
                // Uses the same rule as Caption: the "*" marks a file that is missing or modified.
                if (Exists && !Modified) return FileName;
                return FileName + "*";
            }

            set
            {
                Caption = value;
            }
        }

        public LangItem() { }

        public LangItem(string language, string fileName, string moduleName = null, string caption = null, bool isReport = false)
        {
            Language = language;
            FileName = fileName;
            ModuleName = moduleName;
            Caption = caption;
            IsReport = isReport;
        }
    }
}
