/*
 * Describes one package entry of an update manifest. XML attributes and elements carry version,
 * target, group and launch data, while XmlIgnore members hold runtime state such as size, time,
 * error, progress and selection. LinkRemotePackage pairs a local entry with the remote entry whose
 * href ends in the same file name, linking both ways. ExpandPath rewrites brace placeholders in
 * paths, one at a time and recursively.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Serialization;

namespace AutoGRAPHShell.UI.Classes.AutoUpdater
{
	public sealed class VersionApplicationPackage
	{
		private string versionField;

		private string targetField;

		private string groupField;

		private int hiddenField;

		private string commandLineField;

		private int isOptionalField;

		private string localFileNameField;

		private string hrefField;

		private int lengthField;

		private DateTime? lastModifiedField;

		private Exception remoteFileErrorField;

		private bool isCheckedField;

		private int progressField;

		/// <summary>
		/// Counterpart entry from the other manifest; LinkRemotePackage sets it on both sides, and
		/// it is left out of XML.
		/// </summary>
		[XmlIgnore]
		public VersionApplicationPackage remotePackage;

		private const char OpenBrace = '{';

		private const char CloseBrace = '}';

		/// <summary>
		/// Snapshot taken once when the type initializes, so ExpandPath does not see variables
		/// changed later in the process.
		/// </summary>
		private static readonly IDictionary environmentVariables = Environment.GetEnvironmentVariables();

		[XmlAttribute("version")]
		public string Version
		{
			get
			{
				return this.versionField;
			}
			set
			{
				this.versionField = value;
			}
		}

		[XmlAttribute("target")]
		public string Target
		{
			get
			{
				return this.targetField;
			}
			set
			{
				this.targetField = value;
			}
		}

		[XmlAttribute("group")]
		public string Group
		{
			get
			{
				return this.groupField;
			}
			set
			{
				this.groupField = value;
			}
		}

		[XmlAttribute("hidden")]
		public int Hidden
		{
			get
			{
				return this.hiddenField;
			}
			set
			{
				this.hiddenField = value;
			}
		}

		[XmlElement("command-line")]
		public string CommandLine
		{
			get
			{
				return this.commandLineField;
			}
			set
			{
				this.commandLineField = value;
			}
		}

		[XmlAttribute("optional")]
		public int IsOptional
		{
			get
			{
				return this.isOptionalField;
			}
			set
			{
				this.isOptionalField = value;
			}
		}

		[XmlAttribute("local-file")]
		public string LocalFileName
		{
			get
			{
				return this.localFileNameField;
			}
			set
			{
				this.localFileNameField = value;
			}
		}

		/// <summary>
		/// With no attribute, XmlSerializer maps this as a child element named href; its file-name
		/// part is the key LinkRemotePackage matches on.
		/// </summary>
		public string href
		{
			get
			{
				return this.hrefField;
			}
			set
			{
				this.hrefField = value;
			}
		}

		[XmlIgnore]
		public int Length
		{
			get
			{
				return this.lengthField;
			}
			set
			{
				this.lengthField = value;
			}
		}

		[XmlIgnore]
		public DateTime? LastModified
		{
			get
			{
				return this.lastModifiedField;
			}
			set
			{
				this.lastModifiedField = value;
			}
		}

		[XmlIgnore]
		public Exception RemoteFileError
		{
			get
			{
				return this.remoteFileErrorField;
			}
			set
			{
				this.remoteFileErrorField = value;
			}
		}

		[XmlIgnore]
		public bool IsChecked
		{
			get
			{
				return this.isCheckedField;
			}
			set
			{
				this.isCheckedField = value;
			}
		}

		[XmlIgnore]
		public int Progress
		{
			get
			{
				return this.progressField;
			}
			set
			{
				this.progressField = value;
			}
		}

		[XmlIgnore]
		public bool HasError
		{
			get
			{
				return RemoteFileError != null;
			}
		}

		public VersionApplicationPackage()
		{
		}

		public VersionApplicationPackage(string href, string version, string target, string group)
		{
			this.href = href;
			Version = version;
			Target = target;
			Group = group;
		}

		/// <summary>
		/// Takes the first remote entry whose href has the same file name, compared exactly and
		/// case-sensitively; with no match remotePackage becomes null, otherwise the remote entry
		/// points back here.
		/// </summary>
		internal void LinkRemotePackage(VersionApplicationPackage[] remotePackages)
		{
			FileNameMatcher matcher = new FileNameMatcher();
			matcher.FileName = Path.GetFileName(href);
			remotePackage = remotePackages.FirstOrDefault(matcher.MatchesFileName);
			if (remotePackage != null)
			{
				remotePackage.remotePackage = this;
			}
		}

		/// <summary>
		/// Replaces the first placeholder: {{NAME}} takes an environment variable, {Name} a special
		/// folder, matched case-insensitively, or a keyword. It stops when no complete placeholder
		/// remains or the first one stays unchanged, so an unresolved placeholder leaves every
		/// later one untouched.
		/// </summary>
		internal static string ExpandPath(string originalValue, Dictionary<string, string> keywords = null)
		{
			int startPos = originalValue.IndexOf(OpenBrace);
			if (startPos < 0)
			{
				return originalValue;
			}
			int endPos = originalValue.IndexOf(CloseBrace, startPos);
			if (endPos < 0)
			{
				return originalValue;
			}
			// Widens the match to the second '}' of the double-brace form; startPos + 1 is in
			// range because a '}' lies beyond it. Example: "{{TEMP}}\log" gives startPos 0, endPos
			// 6 then 7, and text "{TEMP}".
			if (originalValue[startPos + 1] == '{' && endPos + 1 < originalValue.Length && originalValue[endPos + 1] == '}')
			{
				endPos++;
			}
			string text = originalValue.Substring(startPos + 1, endPos - startPos - 1);
			string environmentVariable = text;
			if (text.StartsWith("{") && text.EndsWith("}"))
			{
				string variableName = text.Substring(1, text.Length - 2);
				if (environmentVariables.Contains(variableName))
				{
					environmentVariable = environmentVariables[variableName] as string;
				}
			}
			else
			{
				Environment.SpecialFolder folder;
				if (Enum.TryParse(text, true, out folder))
				{
					environmentVariable = Environment.GetFolderPath(folder);
				}
				else if (keywords != null && keywords.ContainsKey(text))
				{
					environmentVariable = keywords[text];
				}
				else
				{
					environmentVariable = text.Substring(1, text.Length - 2);
				}
			}
			if (text != environmentVariable)
			{
				// Builds prefix, value, then the rest after endPos, so "{{TEMP}}\log" becomes the
				// TEMP value plus "\log"; the result is scanned again, so braces inside a
				// substituted value also expand.
				StringBuilder result = new StringBuilder();
				if (startPos > 0)
				{
					result.Append(originalValue.Substring(0, startPos));
				}
				result.Append(environmentVariable);
				result.Append(originalValue.Substring(endPos + 1));
				originalValue = result.ToString();
			}
			return text == environmentVariable ? originalValue : ExpandPath(originalValue, keywords);
		}

		/// <summary>
		/// Holds the target file name so that MatchesFileName can serve as the FirstOrDefault
		/// predicate.
		/// </summary>
		private sealed class FileNameMatcher
		{
			public string FileName;

			internal bool MatchesFileName(VersionApplicationPackage package)
			{
				return Path.GetFileName(package.href) == FileName;
			}
		}
	}
}
