/*
 * Builds the translation editor's trees for three kinds of sources: the shell's own strings, a
 * module assembly found in the modules folder, and an existing translation document read as it is.
 * Each builder returns a TreeNode hierarchy and fills two XmlDocuments that share one element
 * layout. The first holds the blank template of every translatable entry. The second holds values
 * carried over from the file named by currentItem.FileName. Each node built here gets a NodeTag
 * pairing its two elements with an entry count, and is then passed to AggregateNodeCounts.
 */
#pragma warning disable IDE1006 // Naming Styles

using AGInterfaces;
using AGInterfaces.Localization;
using AGInterfaces.Translator;
using AGInterfaces.Web.Localization;
using AutoGRAPHShell.Classes;
using AutoGRAPHShell.Extenders;
using AutoGRAPHShell.UI.Classes;
using AutoGRAPHShell.UI.Classes.TranslatorInternal;
using DevExpress.XtraEditors;
using DryIoc;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using LangExtender = AutoGRAPHShell.Extenders.StringExtenders;

namespace AutoGRAPHShell.UI
{
	public partial class TranslatorForm : XtraForm
	{
		/// <summary>
		/// Produces the "Core" tree for the executing assembly, with a Language section, a UI
		/// section and a Localizer section; the UI and Localizer sections are added only when they
		/// yield at least one entry. RTLNode is replaced by the Language node when the existing
		/// file lacks any of the three language header attributes, and is otherwise left as passed
		/// in.
		/// </summary>
		TreeNode BuildLocalizationTree(out XmlDocument assembly, out XmlDocument bitmaps, ref TreeNode RTLNode)
		{
			XmlElement assmElem, bmpElem;
			XmlElement originalAssmElem;
			XmlElement langElem, langBmpElem;
			XmlElement originalLangElem;
			XmlElement UI;
			XmlElement UI2;
			XmlElement originalUI;
			TreeNode assmNode;
			TreeNode langNode;
			TreeNode UIElem;
			AssemblyName assemblyName;
			Assembly executingAssembly;
			List<ModuleClassInfo> modules;
			int elementsCounter;
			int langCounter;
			int newElementsCounter;

			// Both documents are created up front so callers receive them even when no original
			// file can be loaded.
			assembly = new XmlDocument();
			bitmaps = new XmlDocument();

			XmlDocument originalXmlDocument = new XmlDocument();
			try
			{
				// Any load failure, including a missing file, is swallowed and leaves the original
				// as null, so every lookup below falls back to no carried-over values.
				originalXmlDocument.Load(currentItem.FileName);
			}
			catch
			{
				originalXmlDocument = null;
			}

			executingAssembly = Assembly.GetExecutingAssembly();
			assemblyName = executingAssembly.GetName();

			IResolverContext container = GlobalSettings.Container;
			ILocale locale = container.WithCurrentScope(container.CurrentScope).Resolve<ILocale>();

			// The header comment is built from the assembly name, its formatted version and the
			// English name of the current locale's culture; the same text goes into both
			// documents.
			assembly.AppendChild(assembly.CreateComment(string.Format(Localization.TranslationComment, assemblyName.Name, assemblyName.Version.Format(), LangExtender.getCultureInfoByTwoLetter(locale.Locale).EnglishName)));
			bitmaps.AppendChild(bitmaps.CreateComment(string.Format(Localization.TranslationComment, assemblyName.Name, assemblyName.Version.Format(), LangExtender.getCultureInfoByTwoLetter(locale.Locale).EnglishName)));

			assmElem = assembly.CreateElement("Core");
			bmpElem = bitmaps.CreateElement("Core");

			//checking if there's a node for this element
			originalAssmElem = originalXmlDocument != null ? originalXmlDocument.SelectSingleNode("Core") as XmlElement : null;

			assmNode = new TreeNode(assmElem.Name, 0, 0);
			elementsCounter = 0;

			langElem = assembly.CreateElement("Language");
			langBmpElem = bitmaps.CreateElement("Language");
			originalLangElem = originalAssmElem != null ? originalAssmElem.SelectSingleNode("Language") as XmlElement : null;
			langNode = new TreeNode(langElem.Name, 0, 0);
			langCounter = 0;

			// The template side carries all three header attributes, so it has exactly three at
			// this point.
			langElem.SetAttribute("Name", "Default");
			langElem.SetAttribute("RightToLeft", RightToLeft.No.ToString());
			langElem.SetAttribute("Icon", string.Empty);

			// Counts the Language header itself as one entry before its Title and Description
			// entries are added.
			elementsCounter++;

			if (originalLangElem != null)
			{
				// A blank or whitespace-only name is treated as absent and is not copied.
				string originalName = originalLangElem.GetAttribute("Name");
				if (!string.IsNullOrWhiteSpace(originalName))
				{
					langBmpElem.SetAttribute("Name", originalName);
				}

				try
				{
					// Parsing is case-insensitive; an empty or unknown value throws, the exception
					// is ignored, and RightToLeft is left off the carried-over element.
					RightToLeft rightToLeft = (RightToLeft)Enum.Parse(typeof(RightToLeft), originalLangElem.GetAttribute("RightToLeft"), true);
					langBmpElem.SetAttribute("RightToLeft", rightToLeft.ToString());
				}
				catch { }

				XmlAttribute iconAttribute = originalLangElem.GetAttributeNode("Icon");
				if (iconAttribute != null)
				{
					try
					{
						// The icon is kept only if it is valid Base64 that decodes to an image no
						// larger than 16 by 16 pixels; a 32 by 32 image, for example, is dropped.
						using (MemoryStream iconStream = new MemoryStream(Convert.FromBase64String(iconAttribute.Value)))
						{
							Bitmap icon = new Bitmap(iconStream);
							if (icon.Width <= 16 && icon.Height <= 16)
							{
								langBmpElem.SetAttribute("Icon", iconAttribute.Value);
							}
						}
					}
					catch { }
				}
			}

			// This comparison runs before Title and Description are added, so only the three
			// header attributes are counted: three template attributes against two carried over
			// marks the Language node for RTLNode.
			if (langElem.Attributes.Count > langBmpElem.Attributes.Count)
			{
				RTLNode = langNode;
			}

			langCounter += BuildNamedElement(langElem, langBmpElem, originalLangElem, langNode, "Title");
			langCounter += BuildNamedElement(langElem, langBmpElem, originalLangElem, langNode, "Description");

			assmElem.AppendChild(langElem);
			bmpElem.AppendChild(langBmpElem);
			langNode.Tag = new NodeTag(langElem, langBmpElem, langCounter);
			AggregateNodeCounts(langNode);
			assmNode.Nodes.Add(langNode);
			elementsCounter += langCounter;

			UI = assembly.CreateElement("UI");
			UI2 = bitmaps.CreateElement("UI");
			originalUI = originalAssmElem != null ? originalAssmElem.SelectSingleNode("UI") as XmlElement : null;
			UIElem = new TreeNode(UI.Name, 0, 0);

			// Only modules that pass IsInModuleAssembly for the executing assembly are used,
			// sorted by type name so their nodes come out in a stable order.
			modules = new List<ModuleClassInfo>(GlobalSettingsConstructor.availableModules.Where(x => IsInModuleAssembly(x, executingAssembly)));
			modules.Sort(new ModuleClassInfoByTypeNameComparer());

			// The five exporters write into the same UI elements and tree node, and their entry
			// counts are summed; the form and control exporters receive filters built from the
			// module list.
			newElementsCounter = ExportForms(UI, UI2, originalUI, UIElem, executingAssembly, t => IsUnlistedType(t, modules), null)
				+ ExportControls(UI, UI2, originalUI, UIElem, executingAssembly, t => IsUnlistedNamespace(t, modules), null)
				+ AppendStringNodes(UI, UI2, originalUI, UIElem)
				+ AppendFieldNodes(UI, UI2, originalUI, UIElem, new CommonFields(), "CommonFields", "CommonFields", 0)
				+ BuildModuleNodes(UI, UI2, originalUI, UIElem, executingAssembly, modules, IsInModuleNamespace, originalUI);

			// An empty UI section is left out of both documents and the tree.
			if (newElementsCounter > 0)
			{
				assmElem.AppendChild(UI);
				bmpElem.AppendChild(UI2);
				UIElem.Tag = new NodeTag(UI, UI2, newElementsCounter);
				AggregateNodeCounts(UIElem);
				assmNode.Nodes.Add(UIElem);
				elementsCounter += newElementsCounter;
			}

			Type[] localizerTypes = Assembly.GetAssembly(typeof(Web.Localization.LocalizerContainer)).GetTypes().Where(IsTranslatableType).ToArray();
			if (localizerTypes.Length != 0)
			{
				XmlElement localizer = assembly.CreateElement("Localizer");
				XmlElement localizerBitmap = bitmaps.CreateElement("Localizer");
				XmlElement localizerBitmapOriginal = originalAssmElem != null ? originalAssmElem.SelectSingleNode("Localizer") as XmlElement : null;
				TreeNode locNode = new TreeNode(localizer.Name, 0, 0);
				int localizerCounter = 0;

				foreach (Type TypeOfLocalizer in localizerTypes)
				{
					// Each type is created through Activator.CreateInstance, so every type that
					// passes IsTranslatableType needs a public parameterless constructor.
					localizerCounter += AppendFieldNodes(localizer, localizerBitmap, localizerBitmapOriginal, locNode, Activator.CreateInstance(TypeOfLocalizer), TypeOfLocalizer.Name, TypeOfLocalizer.Name, 2);
				}

				if (localizerCounter > 0)
				{
					// Exceptions while attaching the section are ignored, so the Localizer section
					// can be absent without any message.
					try
					{
						assmElem.AppendChild(localizer);
						bmpElem.AppendChild(localizerBitmap);
						locNode.Tag = new NodeTag(localizer, localizerBitmap, localizerCounter);
						AggregateNodeCounts(locNode);
						assmNode.Nodes.Add(locNode);
						elementsCounter += localizerCounter;
					}
					catch (Exception) { }
				}
			}

			assembly.AppendChild(assmElem);
			bitmaps.AppendChild(bmpElem);

			// The Core count is 1 for the language header plus the Language, UI and Localizer
			// totals; for example, 1 + 2 + 40 + 10 gives 53.
			assmNode.Tag = new NodeTag(assmElem, bmpElem, elementsCounter);
			AggregateNodeCounts(assmNode);
			return assmNode;
		}

		/// <summary>
		/// Builds the tree for the module named by currentItem.ModuleName from the first
		/// AutoGRAPHShell*.exe in the modules folder that IsModuleFile accepts.
		/// </summary>
		TreeNode BuildModuleTree(out XmlDocument moduleTranslation, out XmlDocument moduleBitmaps)
		{
			XmlElement UI, UI2;
			XmlElement originalUITranslations;
			TreeNode UITranslations;
			ModuleClassInfoByTypeNameComparer moduleClassInfoByTypeNameComparer;
			DirectoryInfo di;
			AssemblyName UIAssemblyName;
			List<ModuleClassInfo> availableModules;

			moduleTranslation = new XmlDocument();
			moduleBitmaps = new XmlDocument();

			XmlDocument translationDocument = new XmlDocument();
			try
			{
				translationDocument.Load(currentItem.FileName);
			}
			catch
			{
				translationDocument = null;
			}

			// The module name is lowercased before it is put into the XPath filter used to find
			// its section in the existing file.
			string toFind = string.Format(Classes.LocalizationStorage.XPathIgnoreCaseFilter, currentItem.ModuleName.ToLower());

			//creating nodes
			UI = moduleTranslation.CreateElement(currentItem.ModuleName);
			UI2 = moduleBitmaps.CreateElement(currentItem.ModuleName);

			originalUITranslations = translationDocument != null ? translationDocument.SelectSingleNode(toFind) as XmlElement : null;

			// The node is tagged with a zero count up front, so the early returns below still hand
			// back a usable node; on those returns neither document gets a root element.
			UITranslations = new TreeNode(UI.Name, 0, 0) { Tag = new NodeTag(UI, UI2, 0) };
			moduleClassInfoByTypeNameComparer = new ModuleClassInfoByTypeNameComparer();
			di = new DirectoryInfo(GlobalSettings.modulesFolder);
			if (!di.Exists)
			{ return UITranslations; }


			FileInfo mainModuleAsmPath = di.GetFiles("AutoGRAPHShell*.exe").FirstOrDefault(IsModuleFile);

			if (mainModuleAsmPath == null)
			{ return UITranslations; }

			int counter = 0;

			try
			{
				Assembly moduleAssembly = Assembly.LoadFile(mainModuleAsmPath.FullName);

				UIAssemblyName = moduleAssembly.GetName();

				IResolverContext container = GlobalSettings.Container;
				ILocale locale = container.WithCurrentScope(container.CurrentScope).Resolve<ILocale>();

				moduleTranslation.AppendChild(moduleTranslation.CreateComment(string.Format(Localization.TranslationComment, UIAssemblyName.Name, UIAssemblyName.Version.Format(), LangExtender.getCultureInfoByTwoLetter(locale.Locale).EnglishName)));

				moduleBitmaps.AppendChild(moduleBitmaps.CreateComment(string.Format(Localization.TranslationComment, UIAssemblyName.Name, UIAssemblyName.Version.Format(), LangExtender.getCultureInfoByTwoLetter(locale.Locale).EnglishName)));

				availableModules = new List<ModuleClassInfo>(GlobalSettingsConstructor.availableModules.Where(x => IsFromAssembly(x, moduleAssembly)));
				availableModules.Sort(moduleClassInfoByTypeNameComparer);

				// Unlike the shell tree, only modules defined in this assembly are passed, with
				// AlwaysInModule as the membership predicate.
				counter = BuildModuleNodes(UI, UI2, originalUITranslations, UITranslations, moduleAssembly, availableModules, AlwaysInModule, originalUITranslations);
			}
			catch (Exception ex)
			{
				// Any failure while loading or exporting is logged and leaves the count at zero,
				// but the root elements are still appended below.
				GlobalSettings.LogError("Не получилось загрузить файлы переводчика из сборки: " + currentItem.ModuleName + ".\r\nОшибка: " + ex.Message + ". Трасса:\r\n" + ex.StackTrace, ex);
			}

			moduleTranslation.AppendChild(UI);//we insert this node and the proceed
			moduleBitmaps.AppendChild(UI2);

			UITranslations.Tag = new NodeTag(UI, UI2, counter);
			AggregateNodeCounts(UITranslations);
			return UITranslations;
		}

		/// <summary>
		/// Builds a tree straight from an existing translation document by copying its root's RTL
		/// attribute and processing each child of its last top-level node.
		/// </summary>
		TreeNode BuildDocumentTree(out XmlDocument launcherTranslation, out XmlDocument launcherBitmaps)
		{
			int counter = 0;
			XmlElement UI, UI2;
			string UI2OriginalValue;
			XmlElement originalUITranslations;
			TreeNode UITranslations;
			launcherTranslation = new XmlDocument();
			launcherBitmaps = new XmlDocument();

			XmlDocument translationDocument = new XmlDocument();
			try
			{
				translationDocument.Load(currentItem.FileName);
			}
			catch
			{
				// Unlike the other builders, an unreadable file yields null rather than an empty
				// tree, and the out documents stay empty.
				return null;
			}

			UI = launcherTranslation.CreateElement(currentItem.ModuleName);
			UI2 = launcherBitmaps.CreateElement(currentItem.ModuleName);

			UITranslations = new TreeNode(UI.Name, 2, 2);

			UI2OriginalValue = null;
			// The last top-level node is taken as the root, so header comments before it are
			// skipped; if that node is not an element, no RTL value is read.
			originalUITranslations = translationDocument.LastChild as XmlElement;
			if (originalUITranslations != null)
			{
				UI2OriginalValue = originalUITranslations.GetAttribute("RTL");
			}

			// The template side gets an empty RTL slot, and the carried-over side gets the value
			// only when it is not blank.
			UI.SetAttribute("RTL", string.Empty);
			if (!string.IsNullOrWhiteSpace(UI2OriginalValue))
			{
				UI2.SetAttribute("RTL", UI2OriginalValue);
			}

			// The RTL entry counts as one item.
			counter++;

			try
			{
				// Each child's ProcessNode count is summed; if any call throws, the sum is never
				// added, so the count stays at 1 and the error is logged.
				counter += translationDocument.LastChild.Cast<XmlNode>().Sum(node => ProcessNode(node, UI, UI2, UITranslations));
			}
			catch (Exception ex)
			{
				GlobalSettings.LogError("Не получилось загрузить файлы переводчика из сборки: " + currentItem.ModuleName + ".\r\nОшибка: " + ex.Message + ". Трасса:\r\n" + ex.StackTrace, ex);
			}

			launcherTranslation.AppendChild(UI);
			launcherBitmaps.AppendChild(UI2);

			UITranslations.Tag = new NodeTag(UI, UI2, counter);
			AggregateNodeCounts(UITranslations);
			return UITranslations;
		}
	}
}

#pragma warning restore IDE1006 // Naming Styles
