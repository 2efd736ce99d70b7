/*
 * Holds the UI translation state for the shell and fills it from per-language XML files whenever
 * the chosen language is not "ru". LoadDictionary reads the shell's own file first and then one
 * file per module library. Both passes translate the main form and module descriptors directly.
 * They also record XmlElement entries for forms and user controls, keyed by full type name, for
 * later lookup. Within the shell pass, module sections are written after the global ones and
 * replace them for the same type. Field descriptor lists for expressions are built when the
 * instance is created and handed to translateMembers in the shell pass.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using AGInterfaces;
using AGInterfaces.Extenders;
using AGInterfaces.Localization;
using AGInterfaces.UI;
using AutoGRAPHShell.Classes;
using AutoGRAPHShell.Extenders;
using AutoGRAPHShell.UI.Extenders;
using FastReport.Forms;


namespace AutoGRAPHShell.UI.Classes
{
	/// <summary>
	/// Each instance is tied to one main form and one list of available modules, both given to the
	/// constructor; Form stays reachable through its public field.
	/// </summary>
	public class LocalizationStorage : ILocalizationStorage
	{
		private string language;
		private CommonFields commonFields = new CommonFields();

		/// <summary>
		/// The empty initializer is always replaced by the list passed to the constructor.
		/// </summary>
		private List<ModuleClassInfo> moduleClassInfos = new List<ModuleClassInfo>();
		/// <summary>
		/// These descriptor lists are read once per instance from the attributes of the expression
		/// field types via getItemsResourceInfo. The properties below return these same list
		/// objects, and LoadProgramDictionary passes each one to translateMembers under its own XML
		/// section name.
		/// </summary>
		private readonly List<MemberClassInfo> baseMemberClassInfo = typeof(ExpressionBase).getItemsResourceInfo();
		private readonly List<MemberClassInfo> crdIndMemberClassInfo = typeof(CrdIndependentFields).getItemsResourceInfo();
		private readonly List<MemberClassInfo> crdDepMemberClassInfo = typeof(CrdDependentFields).getItemsResourceInfo();
		private readonly List<MemberClassInfo> tskDepMemberClassInfo = typeof(TskDependentFields).getItemsResourceInfo();
		private readonly List<MemberClassInfo> tripMemberClassInfo = typeof(TripFields).getItemsResourceInfo();
		private readonly List<MemberClassInfo> finalMemberClassInfo = typeof(FinalFields).getItemsResourceInfo();
		/// <summary>
		/// Hand-built descriptors for mapping settings. Each entry uses the Mapping member's name
		/// as its member name and the Mapping value as both text arguments of AGInfoAttribute, with
		/// default parameter kind and group. Unlike the reflected lists, this one is not passed to
		/// translateMembers in this class.
		/// </summary>
		private readonly List<MemberClassInfo> structMemberClassInfo = new List<MemberClassInfo>(new[]
		{
			new MemberClassInfo(nameof(Mapping.Name), MemberTypes.Custom,
				new AGInfoAttribute(Mapping.Name, Mapping.Name, default(DeviceParameterKind), default(AGInfoGroupType))),

			new MemberClassInfo(nameof(Mapping.ZeroPoint), MemberTypes.Custom,
				new AGInfoAttribute(Mapping.ZeroPoint, Mapping.ZeroPoint, default(DeviceParameterKind), default(AGInfoGroupType))),

			new MemberClassInfo(nameof(Mapping.ChannelRange), MemberTypes.Custom,
				new AGInfoAttribute(Mapping.ChannelRange, Mapping.ChannelRange, default(DeviceParameterKind), default(AGInfoGroupType))),

			new MemberClassInfo(nameof(Mapping.MaxCutOffLevel), MemberTypes.Custom,
				new AGInfoAttribute(Mapping.MaxCutOffLevel, Mapping.MaxCutOffLevel, default(DeviceParameterKind), default(AGInfoGroupType))),

			new MemberClassInfo(nameof(Mapping.IgnoreCutOff), MemberTypes.Custom,
				new AGInfoAttribute(Mapping.IgnoreCutOff, Mapping.IgnoreCutOff, default(DeviceParameterKind), default(AGInfoGroupType))),
			new MemberClassInfo(nameof(Mapping.MinTime), MemberTypes.Custom,
				new AGInfoAttribute(Mapping.MinTime, Mapping.MinTime, default(DeviceParameterKind), default(AGInfoGroupType))),

			new MemberClassInfo(nameof(Mapping.UseArchive), MemberTypes.Custom,
				new AGInfoAttribute(Mapping.UseArchive, Mapping.UseArchive, default(DeviceParameterKind), default(AGInfoGroupType))),

			new MemberClassInfo(nameof(Mapping.SkipUseArchiveMessage), MemberTypes.Custom,
				new AGInfoAttribute(Mapping.SkipUseArchiveMessage, Mapping.SkipUseArchiveMessage, default(DeviceParameterKind),
					default(AGInfoGroupType))),
			new MemberClassInfo(nameof(Mapping.MaxAbsValue), MemberTypes.Custom,
				new AGInfoAttribute(Mapping.MaxAbsValue, Mapping.MaxAbsValue, default(DeviceParameterKind), default(AGInfoGroupType))),

			new MemberClassInfo(nameof(Mapping.MinMaxDiff), MemberTypes.Custom,
				new AGInfoAttribute(Mapping.MinMaxDiff, Mapping.MinMaxDiff, default(DeviceParameterKind), default(AGInfoGroupType))),

			new MemberClassInfo(nameof(Mapping.CheckNoSignal), MemberTypes.Custom,
				new AGInfoAttribute(Mapping.CheckNoSignal, Mapping.CheckNoSignal, default(DeviceParameterKind), default(AGInfoGroupType))),

			new MemberClassInfo(nameof(Mapping.MaxTime), MemberTypes.Custom,
				new AGInfoAttribute(Mapping.MaxTime, Mapping.MaxTime, default(DeviceParameterKind), default(AGInfoGroupType))),

			new MemberClassInfo(nameof(Mapping.TimeDropping), MemberTypes.Custom,
				new AGInfoAttribute(Mapping.TimeDropping, Mapping.TimeDropping, default(DeviceParameterKind), default(AGInfoGroupType))),

			new MemberClassInfo(nameof(Mapping.ChanFilter), MemberTypes.Custom,
				new AGInfoAttribute(Mapping.ChanFilter, Mapping.ChanFilter, default(DeviceParameterKind), default(AGInfoGroupType))),
			new MemberClassInfo(nameof(Mapping.WorkInit), MemberTypes.Custom,
				new AGInfoAttribute(Mapping.WorkInit, Mapping.WorkInit, default(DeviceParameterKind), default(AGInfoGroupType))),

			new MemberClassInfo(nameof(Mapping.IncludeGpsTime), MemberTypes.Custom,
				new AGInfoAttribute(Mapping.IncludeGpsTime, Mapping.IncludeGpsTime, default(DeviceParameterKind), default(AGInfoGroupType))),
			new MemberClassInfo(nameof(Mapping.MarkRange), MemberTypes.Custom,
				new AGInfoAttribute(Mapping.MarkRange, Mapping.MarkRange, default(DeviceParameterKind), default(AGInfoGroupType))),

			new MemberClassInfo(nameof(Mapping.Interval), MemberTypes.Custom,
				new AGInfoAttribute(Mapping.Interval, Mapping.Interval, default(DeviceParameterKind), default(AGInfoGroupType))),

			new MemberClassInfo(nameof(Mapping.BrlRange), MemberTypes.Custom,
				new AGInfoAttribute(Mapping.BrlRange, Mapping.BrlRange, default(DeviceParameterKind), default(AGInfoGroupType))),

			new MemberClassInfo(nameof(Mapping.BrlCoefficient), MemberTypes.Custom,
				new AGInfoAttribute(Mapping.BrlCoefficient, Mapping.BrlCoefficient, default(DeviceParameterKind), default(AGInfoGroupType))),

			new MemberClassInfo(nameof(Mapping.FurInitialPosition), MemberTypes.Custom,
				new AGInfoAttribute(Mapping.FurInitialPosition, Mapping.FurInitialPosition, default(DeviceParameterKind), default(AGInfoGroupType))),
			new MemberClassInfo(nameof(Mapping.FurPatternLength), MemberTypes.Custom,
				new AGInfoAttribute(Mapping.FurPatternLength, Mapping.FurPatternLength, default(DeviceParameterKind), default(AGInfoGroupType))),

			new MemberClassInfo(nameof(Mapping.FurPatternBoost), MemberTypes.Custom,
				new AGInfoAttribute(Mapping.FurPatternBoost, Mapping.FurPatternBoost, default(DeviceParameterKind), default(AGInfoGroupType))),

			new MemberClassInfo(nameof(Mapping.FurDecayDistance), MemberTypes.Custom,
				new AGInfoAttribute(Mapping.FurDecayDistance, Mapping.FurDecayDistance, default(DeviceParameterKind), default(AGInfoGroupType))),

			new MemberClassInfo(nameof(Mapping.FurDecayBoost), MemberTypes.Custom,
				new AGInfoAttribute(Mapping.FurDecayBoost, Mapping.FurDecayBoost, default(DeviceParameterKind), default(AGInfoGroupType))),

			new MemberClassInfo(nameof(Mapping.FurMinimumFoltLength), MemberTypes.Custom,
				new AGInfoAttribute(Mapping.FurMinimumFoltLength, Mapping.FurMinimumFoltLength, default(DeviceParameterKind),
					default(AGInfoGroupType))),
			new MemberClassInfo(nameof(Mapping.MaxSkewTimeShift), MemberTypes.Custom,
				new AGInfoAttribute(Mapping.MaxSkewTimeShift, Mapping.MaxSkewTimeShift, default(DeviceParameterKind), default(AGInfoGroupType))),

			new MemberClassInfo(nameof(Mapping.MaxLocateTime), MemberTypes.Custom,
				new AGInfoAttribute(Mapping.MaxLocateTime, Mapping.MaxLocateTime, default(DeviceParameterKind), default(AGInfoGroupType))),

			new MemberClassInfo(nameof(Mapping.MinLocateTime), MemberTypes.Custom,
				new AGInfoAttribute(Mapping.MinLocateTime, Mapping.MinLocateTime, default(DeviceParameterKind), default(AGInfoGroupType))),

			new MemberClassInfo(nameof(Mapping.MaxSkewSampleTime), MemberTypes.Custom,
				new AGInfoAttribute(Mapping.MaxSkewSampleTime, Mapping.MaxSkewSampleTime, default(DeviceParameterKind), default(AGInfoGroupType))),

			new MemberClassInfo(nameof(Mapping.MaxSkewDegrees), MemberTypes.Custom,
				new AGInfoAttribute(Mapping.MaxSkewDegrees, Mapping.MaxSkewDegrees, default(DeviceParameterKind), default(AGInfoGroupType))),

			new MemberClassInfo(nameof(Mapping.MinSkewLength), MemberTypes.Custom,
				new AGInfoAttribute(Mapping.MinSkewLength, Mapping.MinSkewLength, default(DeviceParameterKind), default(AGInfoGroupType))),

			new MemberClassInfo(nameof(Mapping.SkewDecayRate), MemberTypes.Custom,
				new AGInfoAttribute(Mapping.SkewDecayRate, Mapping.SkewDecayRate, default(DeviceParameterKind), default(AGInfoGroupType))),

			new MemberClassInfo(nameof(Mapping.NoTimeStdDev), MemberTypes.Custom,
				new AGInfoAttribute(Mapping.NoTimeStdDev, Mapping.NoTimeStdDev, default(DeviceParameterKind), default(AGInfoGroupType)))
		});

		/// <summary>
		/// Form translation elements keyed by Type.FullName. The load methods create the dictionary
		/// lazily, so it stays null unless a loaded file supplied a matching section or it was set
		/// through the property.
		/// </summary>
		private Dictionary<string, XmlElement> formXmlElements;
		/// <summary>
		/// User-control translation elements keyed by Type.FullName, created lazily in the same way
		/// as the form map.
		/// </summary>
		private Dictionary<string, XmlElement> userControlXmlElements;
		internal static readonly char keySeparator;

		private Font defaultFont;
		private Font menuFont;
		/// <summary>
		/// The main form: it is translated directly by its Name, and its Font is passed as input
		/// when DefaultFont and MenuFont are rebuilt.
		/// </summary>
		public ContainerControl Form;
		private static readonly string moduleClassXPath;

		private static readonly string stringResourceXPath;

		/// <summary>
		/// Used as a composite format with one argument, a lowercased library or module name, to
		/// build the XPath queries that select that element.
		/// </summary>
		public static readonly string XPathIgnoreCaseFilter;


		public string Lang
		{
			get { return language; }
			set { language = value; }
		}

		public CommonFields CommonFields
		{
			get { return commonFields; }
			set { commonFields = value; }
		}

		public Dictionary<string, XmlElement> FormXmlElements
		{
			get { return formXmlElements; }
			set { formXmlElements = value; }
		}

		public Dictionary<string, XmlElement> UserControlXmlElements
		{
			get { return userControlXmlElements; }
			set { userControlXmlElements = value; }
		}

		public List<MemberClassInfo> BaseMemberClassInfo => baseMemberClassInfo;

		public List<MemberClassInfo> CrdIndMemberClassInfo => crdIndMemberClassInfo;

		public List<MemberClassInfo> CrdDepMemberClassInfo => crdDepMemberClassInfo;

		public List<MemberClassInfo> TskDepMemberClassInfo => tskDepMemberClassInfo;

		public List<MemberClassInfo> TripMemberClassInfo => tripMemberClassInfo;

		public List<MemberClassInfo> FinalMemberClassInfo => finalMemberClassInfo;

		public List<MemberClassInfo> StructMemberClassInfo => structMemberClassInfo;


		public Font DefaultFont
		{
			get { return defaultFont; }
			set { defaultFont = value; }
		}

		public Font MenuFont
		{
			get { return menuFont; }
			set { menuFont = value; }
		}

		public LocalizationStorage(string lang, ContainerControl form, List<ModuleClassInfo> availableModules)
		{
			// A null language falls back to "ru", for which LoadDictionary loads no file at all.
			Lang = lang ?? "ru";
			Form = form;
			moduleClassInfos = availableModules;
		}

		public void LoadDictionary()
		{
			// The loop always leaves through break, so it acts as an if; the same while/break
			// shape is used throughout this class. The shell file is loaded before the libraries,
			// and the return values of both calls are ignored.
			while (Lang != "ru")
			{
				LoadProgramDictionary(Lang);
				LoadLibrariesDictionary(Lang);
				break;
			}
		}

		public bool LoadLibrariesDictionary(string lng)
		{
			// Without a modules folder there is nothing to load, and this still counts as success.
			if (!new DirectoryInfo(GlobalSettings.modulesFolder).Exists)
			{
				return true;
			}

			// Modules with a null or empty GroupName are skipped. Each module has its own try
			// block, so a failure is logged and the loop moves on to the next module.
			foreach (ModuleClassInfo item in moduleClassInfos.Where(e => !string.IsNullOrEmpty(e.GroupName)))
			{
				try
				{
					// The extension is stripped twice, e.g. "Tools.Module.dll" becomes
					// "Tools.Module" and then "Tools". That name serves as both the language
					// subfolder and the file prefix: with lng "EN" the file is Tools_en.xml inside
					// the Tools subfolder.
					var libraryName = Path.GetFileNameWithoutExtension(
						Path.GetFileNameWithoutExtension(item.Assembly.Location));
					string fileName = libraryName + "_" + lng.ToLower() + ".xml";
					// intLanguagesFolder is joined to the library name by plain concatenation, so
					// that setting has to end with a directory separator for the subfolder path to
					// form.
					var filePath = Path.Combine(GlobalSettings.intLanguagesFolder + libraryName,
						fileName);
					if (!File.Exists(filePath))
					{
						GlobalSettings.LogWarn("Ошибка загрузки языковой вставки: {0} {1} ",
							Path.GetFileName(filePath), "файл не существует.");
						continue;
					}

					var document = new XmlDocument();
					// With no resolver set, external DTDs and entities referenced by the file are
					// not fetched during Load.
					document.XmlResolver = null;
					document.Load(filePath);
					// The library root is matched by the formatted XPath on the lowercased library
					// name; a file without it is skipped with no log entry.
					string libraryXPath =
						string.Format(XPathIgnoreCaseFilter, libraryName.ToLower());
					var libraryElement =
						document.SelectSingleNode(libraryXPath) as XmlElement;
					if (libraryElement == null)
					{
						continue;
					}

					var assembly = item.Assembly;
					var modulesElement =
						libraryElement.SelectSingleNode("modules") as XmlElement;
					if (modulesElement == null)
					{
						continue;
					}

					string moduleXPath =
						string.Format(XPathIgnoreCaseFilter, item.TypeName.ToLower());
					var moduleElement =
						modulesElement.SelectSingleNode(moduleXPath) as XmlElement;
					// translate is called before the null check, so a module with no section of
					// its own is still passed through it, with null.
					item.translate(moduleElement);
					if (moduleElement == null)
					{
						continue;
					}

					var stringsArray =
						moduleElement.SelectSingleNode("StringsArray") as XmlElement;
					if (stringsArray != null)
					{
						if (FormXmlElements == null)
						{
							FormXmlElements = new Dictionary<string, XmlElement>();
						}

						// Forms from the module's assembly are matched by their short type name as
						// a child element name, leaving out main-form and dialog-form types.
						// Matches are stored under the full type name.
						foreach (var formType in assembly.GetTypes()
							.Where(e => typeof(Form).IsAssignableFrom(e) &&
							            !typeof(CustomMainForm).IsAssignableFrom(e) &&
							            !typeof(BaseDialogForm).IsAssignableFrom(e)))
						{
							var formElement =
								stringsArray.SelectSingleNode(formType.Name) as XmlElement;
							if (formElement != null)
							{
								FormXmlElements[formType.FullName] = formElement;
							}
						}
					}

					var userControlsArray =
						moduleElement.SelectSingleNode("UserControlsArray") as XmlElement;
					if (userControlsArray != null)
					{
						if (UserControlXmlElements == null)
						{
							UserControlXmlElements = new Dictionary<string, XmlElement>();
						}

						// User controls are matched the same way, leaving out ModuleControl types.
						foreach (var userControlType in
							assembly.GetTypes()
								.Where(e => typeof(UserControl).IsAssignableFrom(e) &&
								            !typeof(ModuleControl).IsAssignableFrom(e)))
						{
							var userControlElement =
								userControlsArray.SelectSingleNode(userControlType.Name) as XmlElement;
							if (userControlElement != null)
							{
								UserControlXmlElements[userControlType.FullName] = userControlElement;
							}
						}
					}
				}
				catch (ReflectionTypeLoadException typeLoadException)
				{
					// GetTypes failed for this assembly. The summary is logged first, then each
					// loader exception gets its own entry.
					GlobalSettings.LogError("Ошибка запуска языковой вставки", typeLoadException,
						null,
						item.Assembly.Location, this.GetExceptionMessage(typeLoadException));
					if (typeLoadException.LoaderExceptions == null)
					{
						continue;
					}

					foreach (var loaderException in typeLoadException.LoaderExceptions)
					{
						GlobalSettings.LogError("Ошибка запуска языковой вставки", loaderException,
							null, item.Assembly.Location, this.GetExceptionMessage(loaderException));
					}
				}
				catch (Exception exception)
				{
					// Any other failure, such as malformed XML, is logged and the next module is
					// tried.
					GlobalSettings.LogError("Ошибка загрузки языковой вставки: {0} {1} ", exception,
						null,
						item.Assembly.Location, this.GetExceptionMessage(exception));
				}
			}

			// Returns true even when every module failed; failures show only in the log.
			return true;
		}

		public bool LoadProgramDictionary(string lng, string langFolder = null)
		{
			bool result;
			try
			{
				// The file name is fixed per language, e.g. lng "EN" gives AutoGRAPH_Shell_en.xml
				// directly in intLanguagesFolder.
				var fileName = "AutoGRAPH_Shell_" + lng.ToLower() + ".xml";
				var filePath = Path.Combine(GlobalSettings.intLanguagesFolder, fileName);
				var document = new XmlDocument();
				document.XmlResolver = null;
				// A missing file leaves the document empty, so the lookup below finds nothing and
				// the method returns false.
				while (File.Exists(filePath))
				{
					document.Load(filePath);
					break;
				}

				// The "//" query finds globalStringsArray at any depth in the document.
				var globalStringsArray =
					document.SelectSingleNode("//globalStringsArray") as XmlElement;
				if (globalStringsArray == null)
				{
					return false;
				}

				var fontsArray =
					globalStringsArray.SelectSingleNode("FontsArray") as XmlElement;
				while (fontsArray != null)
				{
					// Each font is rebuilt from the entry named DefaultFont or MenuFont, with the
					// main form's font and the current value passed as inputs.
					DefaultFont = fontsArray.TranslateFont(Form.Font, DefaultFont, "DefaultFont");
					MenuFont = fontsArray.TranslateFont(Form.Font, MenuFont, "MenuFont");
					break;
				}

				var stringsArray =
					globalStringsArray.SelectSingleNode("StringsArray") as XmlElement;
				while (stringsArray != null)
				{
					// Errors here are logged and rethrown, then logged again by the outer handler,
					// which turns them into a false result.
					try
					{
						var executingAssembly = Assembly.GetExecutingAssembly();

						var allTypes = executingAssembly.GetTypes();
						// The non-abstract types of the shell assembly are computed once and
						// reused by every form and user-control lookup below.
						var concreteTypes = allTypes
							.Where(e => !e.IsAbstract)
							.ToArray(allTypes.Length);
						var globalForms =
							stringsArray.SelectSingleNode("globalForms") as XmlElement;
						while (globalForms != null)
						{
							var mainFormElement =
								globalForms.SelectSingleNode(Form.Name) as XmlElement;
							// The main form is translated from its own entry under globalForms;
							// that element is null when the file has no entry for it.
							TranslateExtendersUi.ApplyFormTranslation(Form, mainFormElement, false);

							if (FormXmlElements == null)
							{
								FormXmlElements = new Dictionary<string, XmlElement>();
							}

							foreach (var formType in concreteTypes.Where(e =>
								typeof(Form).IsAssignableFrom(e) &&
								!typeof(CustomMainForm).IsAssignableFrom(e) &&
								!typeof(BaseDialogForm).IsAssignableFrom(e)))
							{
								var formElement =
									globalForms.SelectSingleNode(formType.Name) as XmlElement;
								while (formElement != null)
								{
									FormXmlElements[formType.FullName] = formElement;
									break;
								}
							}

							break;
						}

						var globalUserControls =
							stringsArray.SelectSingleNode("globalUserControls") as XmlElement;
						while (globalUserControls != null)
						{
							if (UserControlXmlElements == null)
							{
								UserControlXmlElements = new Dictionary<string, XmlElement>();
							}

							foreach (var userControlType in concreteTypes.Where(e =>
								typeof(UserControl).IsAssignableFrom(e) &&
								!typeof(ModuleControl).IsAssignableFrom(e)))
							{
								var userControlElement =
									globalUserControls.SelectSingleNode(userControlType.Name) as XmlElement;
								while (userControlElement != null)
								{
									UserControlXmlElements[userControlType.FullName] = userControlElement;
									break;
								}
							}

							break;
						}

						var expressionValues =
							stringsArray.SelectSingleNode("expressionValues") as XmlElement;
						// Each descriptor list is translated from expressionValues under its own
						// section name.
						while (expressionValues != null)
						{
							expressionValues.translateMembers(BaseMemberClassInfo, "expressionValue");
							expressionValues.translateMembers(CrdIndMemberClassInfo, "CrdIndependentFields");
							expressionValues.translateMembers(CrdDepMemberClassInfo,
								"SummCoordinatesDependentFields");
							expressionValues.translateMembers(TskDepMemberClassInfo, "tskDependencies");
							expressionValues.translateMembers(TripMemberClassInfo, "calcTripValue");
							expressionValues.translateMembers(FinalMemberClassInfo, "glob");
							break;
						}

						// CommonFields is filled from the CommonFields section, and
						// RefillEventInfo is called only after those values are applied.
						TranslateExtendersUi.ApplyReflectedFields(stringsArray, CommonFields, "CommonFields");
						CommonFields.RefillEventInfo();
						var modulesElement =
							stringsArray.SelectSingleNode("Modules") as XmlElement;
						while (modulesElement != null)
						{
							// Only modules from the shell assembly are handled here; modules of
							// other assemblies are not touched by this loop.
							foreach (var module in moduleClassInfos.Where(e => e.Assembly == executingAssembly))
							{
								var moduleXPath =
									string.Format(XPathIgnoreCaseFilter,
										module.TypeName.ToLower());
								var moduleElement =
									modulesElement.SelectSingleNode(moduleXPath) as XmlElement;
								// As in the library pass, translate runs before the null check and
								// may receive null.
								module.translate(moduleElement);
								while (moduleElement != null)
								{
									var moduleStringsArray =
										moduleElement.SelectSingleNode("StringsArray") as XmlElement;
									if (moduleStringsArray != null)
									{
										var moduleFormElement =
											moduleStringsArray.SelectSingleNode(Form.Name) as XmlElement;
										// A module section may carry its own entry for the main
										// form, and it is applied after the global entry.
										TranslateExtendersUi.ApplyFormTranslation(Form, moduleFormElement, false);

										if (FormXmlElements == null)
										{
											FormXmlElements = new Dictionary<string, XmlElement>();
										}

										foreach (var formType in concreteTypes
											.Where(e => typeof(Form).IsAssignableFrom(e) &&
											            !typeof(CustomMainForm).IsAssignableFrom(e) &&
											            !typeof(BaseDialogForm).IsAssignableFrom(e)))
										{
											var formElement =
												moduleStringsArray.SelectSingleNode(formType.Name) as
													XmlElement;
											if (formElement != null)
											{
												// Assigning by index replaces any global entry for
												// the same form type, and a later module replaces an
												// earlier one, so the last section read wins in the
												// map.
												FormXmlElements[formType.FullName] = formElement;
											}
										}
									}

									var moduleUserControlsArray =
										moduleElement.SelectSingleNode("UserControlsArray") as XmlElement;
									while (moduleUserControlsArray != null)
									{
										if (UserControlXmlElements == null)
										{
											UserControlXmlElements = new Dictionary<string, XmlElement>();
										}

										foreach (var userControlType in concreteTypes
											.Where(e => typeof(UserControl).IsAssignableFrom(e) &&
											            !typeof(ModuleControl).IsAssignableFrom(e)))
										{
											var userControlElement =
												moduleUserControlsArray.SelectSingleNode(userControlType.Name) as
													XmlElement;
											while (userControlElement != null)
											{
												UserControlXmlElements[userControlType.FullName] =
													userControlElement;
												break;
											}
										}

										break;
									}

									break;
								}
							}

							break;
						}
					}
					catch (Exception ex)
					{
						GlobalSettings.LogError("Ошибка загрузки языкового файла: " + ex.Message, ex, null);
						throw;
					}

					break;
				}

				// Success means the file had a globalStringsArray and nothing threw; missing
				// sub-sections are not errors.
				result = true;
			}
			catch (Exception exception)
			{
				GlobalSettings.LogError("Ошибка загрузки языкового файла: " + exception.Message,
					exception,
					null);
				result = false;
			}

			return result;
		}

		private string GetExceptionMessage(Exception e)
		{
			// Prefers the inner exception's message, which for wrapping exceptions such as
			// TargetInvocationException names the underlying cause.
			return (e.InnerException ?? e).Message;
		}
	}
}
