/*
 * Describes one package entry of an update manifest: XML-mapped attributes and elements, plus
 * run-time state (length, last-modified time, error, checked flag, progress) that the serializer
 * ignores. LinkRemotePackage pairs a local entry with its remote counterpart by file name and
 * links them both ways. ExpandPlaceholders replaces brace placeholders with environment variables,
 * special folder paths or caller parameters, one per pass, until a pass changes nothing.
 * Environment variables are captured once, when the type is first used.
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
		/// <summary>
		/// Snapshot taken in the static constructor, so later changes to the process environment
		/// are not seen by ExpandPlaceholders.
		/// </summary>
		private static readonly IDictionary __environment_variables;

		private string _version;

		private string _target;

		private string _group;

		private int _hidden;

		private string _command_line;

		private int _is_optional;

		private string _local_file_name;

		private string _href;

		private int _length;

		private DateTime? _last_modified;

		private Exception _remote_file_error;

		private bool _is_checked;

		private int _progress;

		/// <summary>
		/// Excluded from XML so the serializer does not follow the two-way link that
		/// LinkRemotePackage creates.
		/// </summary>
		[XmlIgnore]
		public VersionApplicationPackage remotePackage;

		private const char OPEN_VARIABLE = '{';

		private const char CLOSE_VARIABLE = '}';

		[XmlAttribute("version")]
		public string Version
		{
			get
			{
				return this._version;
			}
			set
			{
				this._version = value;
			}
		}

		[XmlAttribute("target")]
		public string Target
		{
			get
			{
				return this._target;
			}
			set
			{
				this._target = value;
			}
		}

		[XmlAttribute("group")]
		public string Group
		{
			get
			{
				return this._group;
			}
			set
			{
				this._group = value;
			}
		}

		[XmlAttribute("hidden")]
		public int Hidden
		{
			get
			{
				return this._hidden;
			}
			set
			{
				this._hidden = value;
			}
		}

		[XmlElement("command-line")]
		public string CommandLine
		{
			get
			{
				return this._command_line;
			}
			set
			{
				this._command_line = value;
			}
		}

		[XmlAttribute("optional")]
		public int IsOptional
		{
			get
			{
				return this._is_optional;
			}
			set
			{
				this._is_optional = value;
			}
		}

		[XmlAttribute("local-file")]
		public string LocalFileName
		{
			get
			{
				return this._local_file_name;
			}
			set
			{
				this._local_file_name = value;
			}
		}

		/// <summary>
		/// With no XML attribute, XmlSerializer maps this public property to a child element named
		/// "href".
		/// </summary>
		public string href
		{
			get
			{
				return this._href;
			}
			set
			{
				this._href = value;
			}
		}

		[XmlIgnore]
		public int Length
		{
			get
			{
				return this._length;
			}
			set
			{
				this._length = value;
			}
		}

		[XmlIgnore]
		public DateTime? LastModified
		{
			get
			{
				return this._last_modified;
			}
			set
			{
				this._last_modified = value;
			}
		}

		[XmlIgnore]
		public Exception RemoteFileError
		{
			get
			{
				return this._remote_file_error;
			}
			set
			{
				this._remote_file_error = value;
			}
		}

		[XmlIgnore]
		public bool IsChecked
		{
			get
			{
				return this._is_checked;
			}
			set
			{
				this._is_checked = value;
			}
		}

		[XmlIgnore]
		public int Progress
		{
			get
			{
				return this._progress;
			}
			set
			{
				this._progress = value;
			}
		}

		[XmlIgnore]
		public bool HasError
		{
			get
			{
				return this.RemoteFileError != null;
			}
		}

		public VersionApplicationPackage()
		{
		}

		public VersionApplicationPackage(string href, string version, string target, string group)
		{
			this.href = href;
			this.Version = version;
			this.Target = target;
			this.Group = group;
		}

		/// <summary>
		/// Matches by file name only, ignoring directories: "dir/tool.dll" pairs with
		/// "files/tool.dll". The first match wins. With no match, remotePackage is reset to null.
		/// </summary>
		internal void LinkRemotePackage(VersionApplicationPackage[] packages)
		{
			string fileName = Path.GetFileName(this.href);
			this.remotePackage = Enumerable.FirstOrDefault<VersionApplicationPackage>(packages, (VersionApplicationPackage package) => Path.GetFileName(package.href) == fileName);
			if (this.remotePackage != null)
			{
				// The back-link lets either side of the pair reach the other.
				this.remotePackage.remotePackage = this;
			}
		}

		internal static string ExpandPlaceholders(string value, Dictionary<string, string> parameters = null)
		{
			StringBuilder stringBuilder;
			int openIndex = value.IndexOf('{');
			if (openIndex < 0)
			{
				return value;
			}
			// An opening brace with no closing brace after it leaves the text unchanged.
			int closeIndex = value.IndexOf('}', openIndex);
			if (closeIndex < 0)
			{
				return value;
			}
			// The doubled form "{{NAME}}" is widened to take in both closing braces, so the
			// placeholder becomes "{NAME}" and is treated as an environment variable.
			if (value[openIndex + 1] == '{' && closeIndex + 1 < value.Length && value[closeIndex + 1] == '}')
			{
				closeIndex++;
			}
			// For "{ApplicationData}\x" the placeholder is "ApplicationData"; for "{{TEMP}}\x" it
			// is "{TEMP}".
			string placeholder = value.Substring(openIndex + 1, closeIndex - openIndex - 1);
			string replacement = placeholder;
			Environment.SpecialFolder specialFolder;
			// An unknown variable leaves the replacement equal to the placeholder, which stops all
			// further expansion.
			if (placeholder.StartsWith("{") && placeholder.EndsWith("}"))
			{
				string variableName = placeholder.Substring(1, placeholder.Length - 2);
				if (VersionApplicationPackage.__environment_variables.Contains(variableName))
				{
					replacement = VersionApplicationPackage.__environment_variables[variableName] as string;
				}
			}
			else if (Enum.TryParse<Environment.SpecialFolder>(placeholder, true, out specialFolder))
			{
				replacement = Environment.GetFolderPath(specialFolder);
			}
			else if (parameters != null && parameters.ContainsKey(placeholder))
			{
				replacement = parameters[placeholder];
			}
			else
			{
				replacement = placeholder.Substring(1, placeholder.Length - 2);
			}
			// Only the first placeholder is spliced out here, keeping the text before and after
			// it.
			if (placeholder != replacement)
			{
				stringBuilder = new StringBuilder();
				if (openIndex > 0)
				{
					stringBuilder.Append(value.Substring(0, openIndex));
				}
				stringBuilder.Append(replacement);
				stringBuilder.Append(value.Substring(closeIndex + 1));
				value = stringBuilder.ToString();
			}
			// Recursion handles the next placeholder. A pass that changes nothing ends expansion,
			// so in "{{MISSING}}{Desktop}" the second placeholder stays as written.
			return placeholder == replacement ? value : VersionApplicationPackage.ExpandPlaceholders(value, parameters);
		}

		static VersionApplicationPackage()
		{
			// Runs once, before the first use of the type.
			VersionApplicationPackage.__environment_variables = Environment.GetEnvironmentVariables();
		}
	}
}
