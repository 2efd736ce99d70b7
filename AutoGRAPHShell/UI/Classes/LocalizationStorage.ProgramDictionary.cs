using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;

using AGInterfaces;
using AGInterfaces.UI;

using FastReport.Forms;

using AutoGRAPHShell.Classes;
using AutoGRAPHShell.Extenders;
using AutoGRAPHShell.UI.Extenders;

namespace AutoGRAPHShell.UI.Classes
{
	// The shell's own dictionary (AutoGRAPH_Shell_<lang>.xml): only the shell's other copy of LocalizationStorage
	// (030) holds this method; it is joined here to this copy, which calls it from LoadDictionary.
	public partial class LocalizationStorage
	{
		public bool LoadProgramDictionary(string lng, string langFolder = null)
		{
			bool result;
			try
			{
				var fileName = "AutoGRAPH_Shell_" + lng.ToLower() + ".xml";
				var filePath = Path.Combine(GlobalSettings.intLanguagesFolder, fileName);
				var document = new XmlDocument();
				document.XmlResolver = null;
				while (File.Exists(filePath))
				{
					document.Load(filePath);
					break;
				}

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
					DefaultFont = fontsArray.TranslateFont(Form.Font, DefaultFont, "DefaultFont");
					MenuFont = fontsArray.TranslateFont(Form.Font, MenuFont, "MenuFont");
					break;
				}

				var stringsArray =
					globalStringsArray.SelectSingleNode("StringsArray") as XmlElement;
				while (stringsArray != null)
				{
					try
					{
						var executingAssembly = Assembly.GetExecutingAssembly();

						var allTypes = executingAssembly.GetTypes();
						var concreteTypes = allTypes
							.Where(e => !e.IsAbstract)
							.ToArray(allTypes.Length);
						var globalForms =
							stringsArray.SelectSingleNode("globalForms") as XmlElement;
						while (globalForms != null)
						{
							var mainFormElement =
								globalForms.SelectSingleNode(Form.Name) as XmlElement;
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

						TranslateExtendersUi.TranslateMembers(stringsArray, CommonFields, "CommonFields");
						CommonFields.RefillEventInfo();
						var modulesElement =
							stringsArray.SelectSingleNode("Modules") as XmlElement;
						while (modulesElement != null)
						{
							foreach (var module in availableModules.Where(e => e.Assembly == executingAssembly))
							{
								var moduleXPath =
									string.Format(XPathIgnoreCaseFilter,
										module.TypeName.ToLower());
								var moduleElement =
									modulesElement.SelectSingleNode(moduleXPath) as XmlElement;
								module.translate(moduleElement);
								while (moduleElement != null)
								{
									var moduleStringsArray =
										moduleElement.SelectSingleNode("StringsArray") as XmlElement;
									if (moduleStringsArray != null)
									{
										var moduleFormElement =
											moduleStringsArray.SelectSingleNode(Form.Name) as XmlElement;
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
						GlobalSettings.LogError("Ошибка загрузки языкового файла: " + ex.Message, ex, (InstalledModule)null);
						throw;
					}

					break;
				}

				result = true;
			}
			catch (Exception exception)
			{
				GlobalSettings.LogError("Ошибка загрузки языкового файла: " + exception.Message,
					exception,
					(InstalledModule)null);
				result = false;
			}

			return result;
		}
	}
}
