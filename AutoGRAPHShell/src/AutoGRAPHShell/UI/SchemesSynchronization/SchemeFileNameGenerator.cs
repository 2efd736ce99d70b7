/*
 * Turns scheme and element GUIDs into file names and relative paths for scheme synchronization.
 * Each name is the GUID's default hyphenated string plus a fixed suffix, and element paths add a
 * folder chosen by section type. GetElementFileName joins GetElementsDirectory with
 * GetElementFileNameWithoutDir, which asks GetElementFileSuffix for the ending.
 */
using System;
using System.IO;
using ServerProtocol.Universal.Version5.SchemeItems;

namespace AutoGRAPHShell.UI.SchemesSynchronization
{
	public class SchemeFileNameGenerator : ISchemeFileNameGenerator
	{
		public const string SchemeFileSuffix = ".xml";

		public const string InfoFileSuffix = ".info";

		public const string SecurityFileSuffix = ".security.xml";

		public const string ElementFileSuffix = ".agd";

		public const string DeviceFileSuffix = ".devices.agd";

		public const string DriverFileSuffix = ".drivers.agd";

		public const string GeoFenceFileSuffix = ".geofences.agd";

		public const string ImplementFileSuffix = ".implements.agd";

		public const string TaskFileSuffix = ".tasks.agd";

		public string GetSchemeFileName(Guid schemeId)
		{
			// Path.Combine with a single argument returns it unchanged, so the result is just the
			// GUID string plus ".xml".
			return Path.Combine(schemeId.ToString()) + ".xml";
		}

		public string GetInfoFileName(Guid schemeId)
		{
			Guid guid = schemeId;
			return guid.ToString() + ".info";
		}

		public string GetSecurityFileName(Guid schemeId)
		{
			Guid guid = schemeId;
			return guid.ToString() + ".security.xml";
		}

		/// <summary>
		/// Devices, Drivers, Triggers and any other section get an empty folder name, which puts
		/// their files at the root.
		/// </summary>
		public string GetElementsDirectory(SectionType sectionType)
		{
			switch (sectionType)
			{
				case SectionType.Schedulers:
					return "Schedulers";
				case SectionType.Conditions:
					return "Conditions";
				case SectionType.Formulas:
					return "Formulas";
				case SectionType.Expressions:
					return "Expressions";
				case SectionType.Selectors:
					return "Selectors";
				default:
					return string.Empty;
			}
		}

		/// <summary>
		/// Any section not listed throws. Devices, Drivers and Triggers return the same text as
		/// DeviceFileSuffix, DriverFileSuffix and ImplementFileSuffix.
		/// </summary>
		public string GetElementFileSuffix(SectionType sectionType)
		{
			switch (sectionType)
			{
				case SectionType.Schedulers:
					return ".Scheduler.agd";
				case SectionType.Conditions:
					return ".Condition.agd";
				case SectionType.Formulas:
					return ".Formula.agd";
				case SectionType.Expressions:
					return ".Expression.agd";
				case SectionType.Selectors:
					return ".Selector.agd";
				case SectionType.Devices:
					return ".devices.agd";
				case SectionType.Drivers:
					return ".drivers.agd";
				case SectionType.Triggers:
					return ".implements.agd";
				default:
					throw new ArgumentOutOfRangeException("sectionType", sectionType, null);
			}
		}

		public string GetElementFileNameWithoutDir(Guid elementId, SectionType sectionType)
		{
			Guid guid = elementId;
			return guid.ToString() + GetElementFileSuffix(sectionType);
		}

		public string GetElementFileName(Guid elementId, SectionType sectionType)
		{
			// For Formulas this gives "Formulas", the path separator, then the GUID and
			// ".Formula.agd". For Devices, Path.Combine drops the empty folder and returns only
			// the file name.
			return Path.Combine(GetElementsDirectory(sectionType), GetElementFileNameWithoutDir(elementId, sectionType));
		}
	}
}
