/*
 * Helper members for the translation form: a list of editor control types, two file-name checks
 * against the original-language setting, and small holder types. NodeTag pairs a source and target
 * XML element with sort, child-count and depth values. CategoryEntry binds a language name and
 * group control to an attribute visitor and an element visitor. LangItem describes one language
 * file and adds an asterisk to its caption and file name when the file is missing or modified.
 */
using DevExpress.XtraEditors;
using System;
using System.IO;
using System.Xml;

namespace AutoGRAPHShell.UI
{
	public partial class TranslatorForm : XtraForm
	{
		internal static readonly Type[] EditorControlTypes =
		{
			typeof(ProgressBarControl),
			typeof(ColorEdit),
			typeof(DateEdit),
			typeof(TimeEdit),
			typeof(SpinEdit),
			typeof(TrackBarControl),
			typeof(ZoomTrackBarControl),
			typeof(ImageComboBoxEdit)
		};
		private bool MatchesOriginalLanguage(string fileName)
		{
			// This is a prefix test that is case-sensitive and culture-sensitive, unlike the
			// case-insensitive comparison in IsModuleFile.
			return fileName.StartsWith(TranslatorSettings.OriginalLang);
		}

		private bool IsModuleFile(FileInfo item)
		{
			// Only the name without its extension is compared, ignoring case; for example, module
			// "Main" with original language "en" accepts "main-EN.xml". currentItem must be set,
			// or this throws.
			return string.Compare(Path.GetFileNameWithoutExtension(item.Name), this.currentItem.ModuleName + "-" + TranslatorSettings.OriginalLang, true) == 0;
		}

		private sealed class NodeTag
		{
			public readonly XmlElement SourceElement;
			public readonly XmlElement TargetElement;
			public int SortOrder;
			public int ChildCount;
			public int Depth;

			public NodeTag(XmlElement sourceElement, XmlElement targetElement, int depth)
			{
				this.SourceElement = sourceElement;
				this.TargetElement = targetElement;
				this.Depth = depth;
			}
		}

		private sealed class CategoryEntry
		{
			public readonly string LanguageName;
			public readonly GroupControl LanguageGroup;
			public readonly TranslatorForm.CategoryEntry.AttributeVisitor attributeHandler;
			public readonly TranslatorForm.CategoryEntry.ElementVisitor elementHandler;

			public CategoryEntry(string languageName, GroupControl languageGroup, TranslatorForm.CategoryEntry.AttributeVisitor attributeHandler, TranslatorForm.CategoryEntry.ElementVisitor elementHandler)
			{
				this.LanguageName = languageName;
				this.LanguageGroup = languageGroup;
				this.attributeHandler = attributeHandler;
				this.elementHandler = elementHandler;
			}

			public delegate void AttributeVisitor(XmlAttribute target, XmlAttribute source);

			public delegate void ElementVisitor(string newValue, XmlElement translationElement);
		}
	}

	public sealed class LangItem
	{
		private string _caption;

		public string Language
		{
			get;
			set;
		}

		public string FileName
		{
			get;
			set;
		}

		public bool Exists
		{
			get
			{
				return File.Exists(this.FileName);
			}
		}

		public bool Modified
		{
			get;
			set;
		}

		public bool IsReport
		{
			get;
			set;
		}

		public string ModuleName
		{
			get;
			set;
		}

		public string Caption
		{
			get
			{
				string result;
				// If the file is missing or Modified is true, an asterisk is appended; for
				// example, "German" becomes "German*". A null caption on an unchanged existing
				// file returns null.
				if (this.Exists && !this.Modified)
				{
					result = this._caption;
				}
				else
				{
					result = this._caption + "*";
				}
				return result;
			}
			set
			{
				this._caption = value;
			}
		}

		public string VisibleFileName
		{
			get
			{
				string result;
				if (this.Exists && !this.Modified)
				{
					result = this.FileName;
				}
				else
				{
					result = this.FileName + "*";
				}
				return result;
			}
			set
			{
				// The setter writes Caption, not FileName, so FileName keeps its old value.
				this.Caption = value;
			}
		}

		public LangItem()
		{
		}

		public LangItem(string language, string fileName, string moduleName = null, string caption = null, bool isReport = false)
		{
			this.Language = language;
			this.FileName = fileName;
			this.ModuleName = moduleName;
			this.Caption = caption;
			this.IsReport = isReport;
		}
	}
}
