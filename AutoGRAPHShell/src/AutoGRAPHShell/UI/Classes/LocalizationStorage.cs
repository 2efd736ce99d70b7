/*
 * Loads translation dictionaries and keeps the reflected parameter metadata used by the shell's
 * localization. The constructor stores the language, the owning container and the module list.
 * LoadDictionary then calls LoadProgramDictionary and LoadLibrariesDictionary, unless the language
 * is "UK". For each module, LoadLibrariesDictionary reads that module's XML file and finds the
 * library root, then its Modules node, then the module's own node. It passes that node to the
 * module to translate and records form and user-control XML elements under each type's full name.
 * The member metadata lists are built by reflection when each instance is created, and the
 * properties only return them.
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
using AGInterfaces.Localization;
using AGInterfaces.UI;

using FastReport.Forms;

using AutoGRAPHShell.Classes;

namespace AutoGRAPHShell.UI.Classes
{
    public partial class LocalizationStorage : ILocalizationStorage
    {
        /// <summary>
        /// Starts as a fresh instance but can be replaced through the CommonFields property.
        /// </summary>
        private CommonFields commonFields = new CommonFields();
        /// <summary>
        /// The constructor overwrites this initial empty list with its argument. A null argument
        /// makes the Where call in LoadLibrariesDictionary throw once the modules folder exists.
        /// </summary>
        private List<ModuleClassInfo> availableModules = new List<ModuleClassInfo>();
        private static readonly string langsFile = "xml/Languages.xml";
        private static readonly string langsNode = "languages";
        /// <summary>
        /// Format pattern for matching a child element's name without regard to case. translate
        /// lowers only ASCII A–Z in the element name, so the {0} argument must already be
        /// lowercase: with "mylib", both &lt;MyLib&gt; and &lt;MYLIB&gt; match, while non-Latin
        /// letters must match exactly.
        /// </summary>
        public static readonly string XPathIgnoreCaseFilter = "*[translate(name(),'ABCDEFGHIJKLMNOPQRSTUVWXYZ','abcdefghijklmnopqrstuvwxyz')='{0}']";
        internal static readonly char keySeparator;

        /// <summary>
        /// GetClassInfo is static, so it can run in field initializers; each of these lists is
        /// built by reflection once per LocalizationStorage instance.
        /// </summary>
        private readonly List<MemberClassInfo> baseMemberClassInfo = GetClassInfo(typeof(ExpressionBase));
        private readonly List<MemberClassInfo> crdIndMemberClassInfo = GetClassInfo(typeof(CrdIndependentFields));
        private readonly List<MemberClassInfo> crdDepMemberClassInfo = GetClassInfo(typeof(CrdDependentFields));
        private readonly List<MemberClassInfo> tskDepMemberClassInfo = GetClassInfo(typeof(TskDependentFields));
        private readonly List<MemberClassInfo> tripMemberClassInfo = GetClassInfo(typeof(TripFields));
        private readonly List<MemberClassInfo> finalMemberClassInfo = GetClassInfo(typeof(FinalFields));
        /// <summary>
        /// Fixed entries that do not come from reflection: each uses MemberTypes.Custom and has no
        /// parameter info, and its name is also the attribute's name. Several entries reuse the
        /// name as the description text.
        /// </summary>
        private readonly List<MemberClassInfo> structMemberClassInfo = new List<MemberClassInfo>(new MemberClassInfo[] {
            new MemberClassInfo(DevPrmInfo.magneticFluxSensitivityStr, MemberTypes.Custom, new AGInfoAttribute(DevPrmInfo.magneticFluxSensitivityStr, DevPrmInfo.magneticFluxSensitivityDescrStr, default(DeviceParameterKind), default(AGInfoGroupType), null), null),
            new MemberClassInfo(DevPrmInfo.temperatureSensitivityStr, MemberTypes.Custom, new AGInfoAttribute(DevPrmInfo.temperatureSensitivityStr, DevPrmInfo.temperatureSensitivityDescrStr, default(DeviceParameterKind), default(AGInfoGroupType), null), null),
            new MemberClassInfo(DevPrmInfo.phaseResistanceStr, MemberTypes.Custom, new AGInfoAttribute(DevPrmInfo.phaseResistanceStr, DevPrmInfo.phaseResistanceDescrStr, default(DeviceParameterKind), default(AGInfoGroupType), null), null),
            new MemberClassInfo(DevPrmInfo.phaseLossStr, MemberTypes.Custom, new AGInfoAttribute(DevPrmInfo.phaseLossStr, DevPrmInfo.phaseLossDescrStr, default(DeviceParameterKind), default(AGInfoGroupType), null), null),
            new MemberClassInfo(DevPrmInfo.correctorFactorStr, MemberTypes.Custom, new AGInfoAttribute(DevPrmInfo.correctorFactorStr, DevPrmInfo.correctorFactorDescrStr, default(DeviceParameterKind), default(AGInfoGroupType), null), null),
            new MemberClassInfo(DevPrmInfo.offsetEdgesStr, MemberTypes.Custom, new AGInfoAttribute(DevPrmInfo.offsetEdgesStr, DevPrmInfo.offsetEdgesDescrStr, default(DeviceParameterKind), default(AGInfoGroupType), null), null),
            new MemberClassInfo(DevPrmInfo.delayStr, MemberTypes.Custom, new AGInfoAttribute(DevPrmInfo.delayStr, DevPrmInfo.delayDescrStr, default(DeviceParameterKind), default(AGInfoGroupType), null), null),
            new MemberClassInfo(DevPrmInfo.winLengthStr, MemberTypes.Custom, new AGInfoAttribute(DevPrmInfo.winLengthStr, DevPrmInfo.winLengthDescrStr, default(DeviceParameterKind), default(AGInfoGroupType), null), null),
            new MemberClassInfo(DevPrmInfo.stepdownStr, MemberTypes.Custom, new AGInfoAttribute(DevPrmInfo.stepdownStr, DevPrmInfo.stepdownDescrStr, default(DeviceParameterKind), default(AGInfoGroupType), null), null),
            new MemberClassInfo(DevPrmInfo.stepdownUntuneStr, MemberTypes.Custom, new AGInfoAttribute(DevPrmInfo.stepdownUntuneStr, DevPrmInfo.stepdownUntuneDescrStr, default(DeviceParameterKind), default(AGInfoGroupType), null), null),
            new MemberClassInfo(DevPrmInfo.windowMinWidthStr, MemberTypes.Custom, new AGInfoAttribute(DevPrmInfo.windowMinWidthStr, DevPrmInfo.windowMinWidthDescrStr, default(DeviceParameterKind), default(AGInfoGroupType), null), null),
            new MemberClassInfo(DevPrmInfo.diaMinStr, MemberTypes.Custom, new AGInfoAttribute(DevPrmInfo.diaMinStr, DevPrmInfo.diaDescrStr, default(DeviceParameterKind), default(AGInfoGroupType), null), null),
            new MemberClassInfo(DevPrmInfo.diaMaxStr, MemberTypes.Custom, new AGInfoAttribute(DevPrmInfo.diaMaxStr, DevPrmInfo.diaDescrStr, default(DeviceParameterKind), default(AGInfoGroupType), null), null),
            new MemberClassInfo(DevPrmInfo.useCorrectorStr, MemberTypes.Custom, new AGInfoAttribute(DevPrmInfo.useCorrectorStr, DevPrmInfo.useCorrectorDescrStr, default(DeviceParameterKind), default(AGInfoGroupType), null), null),
            new MemberClassInfo(DevPrmInfo.LINE_HEIGHT, MemberTypes.Custom, new AGInfoAttribute(DevPrmInfo.LINE_HEIGHT, DevPrmInfo.LINE_HEIGHT, default(DeviceParameterKind), default(AGInfoGroupType), null), null),
            new MemberClassInfo(DevPrmInfo.LINE_IMPEDANCE, MemberTypes.Custom, new AGInfoAttribute(DevPrmInfo.LINE_IMPEDANCE, DevPrmInfo.LINE_IMPEDANCE, default(DeviceParameterKind), default(AGInfoGroupType), null), null),
            new MemberClassInfo(DevPrmInfo.PHASE_CORRECT, MemberTypes.Custom, new AGInfoAttribute(DevPrmInfo.PHASE_CORRECT, DevPrmInfo.PHASE_CORRECT, default(DeviceParameterKind), default(AGInfoGroupType), null), null),
            new MemberClassInfo(DevPrmInfo.windStr, MemberTypes.Custom, new AGInfoAttribute(DevPrmInfo.windStr, DevPrmInfo.windStr, default(DeviceParameterKind), default(AGInfoGroupType), null), null),
            new MemberClassInfo(DevPrmInfo.CMap, MemberTypes.Custom, new AGInfoAttribute(DevPrmInfo.CMap, DevPrmInfo.CMap, default(DeviceParameterKind), default(AGInfoGroupType), null), null),
            new MemberClassInfo(DevPrmInfo.outToothData, MemberTypes.Custom, new AGInfoAttribute(DevPrmInfo.outToothData, DevPrmInfo.outToothData, default(DeviceParameterKind), default(AGInfoGroupType), null), null),
            new MemberClassInfo(DevPrmInfo.throw_out_data, MemberTypes.Custom, new AGInfoAttribute(DevPrmInfo.throw_out_data, DevPrmInfo.throw_out_data, default(DeviceParameterKind), default(AGInfoGroupType), null), null),
            new MemberClassInfo(DevPrmInfo.correspondingMatrix, MemberTypes.Custom, new AGInfoAttribute(DevPrmInfo.correspondingMatrix, DevPrmInfo.correspondingMatrix, default(DeviceParameterKind), default(AGInfoGroupType), null), null),
            new MemberClassInfo(DevPrmInfo.dense, MemberTypes.Custom, new AGInfoAttribute(DevPrmInfo.dense, DevPrmInfo.dense, default(DeviceParameterKind), default(AGInfoGroupType), null), null),
            new MemberClassInfo(DevPrmInfo.diameter, MemberTypes.Custom, new AGInfoAttribute(DevPrmInfo.diameter, DevPrmInfo.diameter, default(DeviceParameterKind), default(AGInfoGroupType), null), null),
            new MemberClassInfo(DevPrmInfo.igolOst, MemberTypes.Custom, new AGInfoAttribute(DevPrmInfo.igolOst, DevPrmInfo.igolOst, default(DeviceParameterKind), default(AGInfoGroupType), null), null),
            new MemberClassInfo(DevPrmInfo.igolVibr, MemberTypes.Custom, new AGInfoAttribute(DevPrmInfo.igolVibr, DevPrmInfo.igolVibr, default(DeviceParameterKind), default(AGInfoGroupType), null), null),
            new MemberClassInfo(DevPrmInfo.igolVibrOst, MemberTypes.Custom, new AGInfoAttribute(DevPrmInfo.igolVibrOst, DevPrmInfo.igolVibrOst, default(DeviceParameterKind), default(AGInfoGroupType), null), null),
            new MemberClassInfo(DevPrmInfo.kVosst, MemberTypes.Custom, new AGInfoAttribute(DevPrmInfo.kVosst, DevPrmInfo.kVosst, default(DeviceParameterKind), default(AGInfoGroupType), null), null),
            new MemberClassInfo(DevPrmInfo.magneticFlux, MemberTypes.Custom, new AGInfoAttribute(DevPrmInfo.magneticFlux, DevPrmInfo.magneticFlux, default(DeviceParameterKind), default(AGInfoGroupType), null), null),
            new MemberClassInfo(DevPrmInfo.magneticFluxUnloaded, MemberTypes.Custom, new AGInfoAttribute(DevPrmInfo.magneticFluxUnloaded, DevPrmInfo.magneticFluxUnloaded, default(DeviceParameterKind), default(AGInfoGroupType), null), null),
            new MemberClassInfo(DevPrmInfo.magneticFluxLoaded, MemberTypes.Custom, new AGInfoAttribute(DevPrmInfo.magneticFluxLoaded, DevPrmInfo.magneticFluxLoaded, default(DeviceParameterKind), default(AGInfoGroupType), null), null),
            new MemberClassInfo(DevPrmInfo.magneticFluxDiagram, MemberTypes.Custom, new AGInfoAttribute(DevPrmInfo.magneticFluxDiagram, DevPrmInfo.magneticFluxDiagram, default(DeviceParameterKind), default(AGInfoGroupType), null), null),
            new MemberClassInfo(DevPrmInfo.magneticSensitivity, MemberTypes.Custom, new AGInfoAttribute(DevPrmInfo.magneticSensitivity, DevPrmInfo.magneticSensitivity, default(DeviceParameterKind), default(AGInfoGroupType), null), null),
            new MemberClassInfo(DevPrmInfo.maxCycles, MemberTypes.Custom, new AGInfoAttribute(DevPrmInfo.maxCycles, DevPrmInfo.maxCycles, default(DeviceParameterKind), default(AGInfoGroupType), null), null)
        });

        #region ILocalizationStorage implementation

        public string Lang { get; set; }

        public CommonFields CommonFields { get { return commonFields; } set { commonFields = value; } }

        /// <summary>
        /// Keyed by a form type's full name; stays null until a library dictionary with a Forms
        /// node is loaded.
        /// </summary>
        public Dictionary<string, XmlElement> FormXmlElements { get; set; }

        /// <summary>
        /// Keyed by a user control type's full name; stays null until a library dictionary with a
        /// Controls node is loaded.
        /// </summary>
        public Dictionary<string, XmlElement> UserControlXmlElements { get; set; }

        public List<MemberClassInfo> BaseMemberClassInfo { get { return baseMemberClassInfo; } }

        public List<MemberClassInfo> CrdIndMemberClassInfo { get { return crdIndMemberClassInfo; } }

        public List<MemberClassInfo> CrdDepMemberClassInfo { get { return crdDepMemberClassInfo; } }

        public List<MemberClassInfo> TskDepMemberClassInfo { get { return tskDepMemberClassInfo; } }

        public List<MemberClassInfo> TripMemberClassInfo { get { return tripMemberClassInfo; } }

        public List<MemberClassInfo> FinalMemberClassInfo { get { return finalMemberClassInfo; } }

        public List<MemberClassInfo> StructMemberClassInfo { get { return structMemberClassInfo; } }

        public ContainerControl Form;

        public Font DefaultFont { get; set; }
        
        public Font MenuFont { get; set; }

        #endregion ILocalizationStorage implementation

        public LocalizationStorage(string lang, ContainerControl form, List<ModuleClassInfo> availableModules)
        {
            // A null language falls back to "RU".
            Lang = lang ?? "RU";
            Form = form;
            this.availableModules = availableModules;
        }

        public void LoadDictionary()
        {
            // The comparison is case-sensitive, so "UK" skips both dictionaries while "uk" still
            // loads them.
            if (Lang != "UK")
            {
                LoadProgramDictionary(Lang, null);
                LoadLibrariesDictionary(Lang);
            }
        }

        /// <summary>
        /// Returns true in every case. A module with an empty GroupName, a missing dictionary file
        /// or a missing node is skipped, and exceptions are logged per module so the remaining
        /// modules still load. Nothing is loaded when the modules folder does not exist.
        /// </summary>
        public bool LoadLibrariesDictionary(string lng)
        {
            DirectoryInfo modulesDirceroty = new DirectoryInfo(GlobalSettings.modulesFolder);
            if (modulesDirceroty.Exists)
                foreach (var item in availableModules.Where(e => !string.IsNullOrEmpty(e.GroupName)))
                {
                    try
                    {
                        // Strips two extensions: an assembly at "Foo.Module.dll" gives
                        // "Foo.Module" and then "Foo".
                        string libName = Path.GetFileNameWithoutExtension(Path.GetFileNameWithoutExtension(item.Assembly.Location));
                        // The folder and library name are joined by string concatenation, so
                        // intLanguagesFolder must end with a separator. For lng "EN" and library
                        // "Foo", the file is "Foo" + separator + "Foo.en.xml" under that folder.
                        string libDictionary = Path.Combine(GlobalSettings.intLanguagesFolder + libName, libName + "." + lng.ToLower() + ".xml");
                        if (!File.Exists(libDictionary))
                        {
                            GlobalSettings.LogWarn(Messages.moduleDictionaryNotFound, Path.GetFileName(libDictionary), "AutoGRAPHSetup");
                            continue;
                        }
                        XmlDocument xmlDoc = new XmlDocument();
                        // With no resolver, external DTDs and entities referenced by the
                        // dictionary file are not fetched.
                        xmlDoc.XmlResolver = null;
                        xmlDoc.Load(libDictionary);
                        // Run against the document itself, this matches the document element when
                        // its name equals the library name in any case.
                        string xPath = string.Format(XPathIgnoreCaseFilter, libName.ToLower());
                        XmlElement xnRoot = xmlDoc.SelectSingleNode(xPath) as XmlElement;
                        if (xnRoot == null) continue;
                        Assembly assembly = item.Assembly;
                        // "Modules" is matched with exact case, unlike the library and module
                        // nodes.
                        XmlElement xnModules = xnRoot.SelectSingleNode("Modules") as XmlElement;
                        if (xnModules == null) continue;
                        // The module's node is found by its type name, ignoring case.
                        string moduleXPath = string.Format(XPathIgnoreCaseFilter, item.TypeName.ToLower());
                        XmlElement xnLib = xnModules.SelectSingleNode(moduleXPath) as XmlElement;
                        if (xnLib == null) continue;
                        // The module gets its own node before its forms and controls are looked
                        // up.
                        item.translate(xnLib);
                        XmlElement xnForms = xnLib.SelectSingleNode("Forms") as XmlElement;
                        if (xnForms != null)
                        {
                            // Created lazily and shared across modules; a later module with the
                            // same type full name overwrites the earlier element.
                            if (FormXmlElements == null) FormXmlElements = new Dictionary<string, XmlElement>();
                            // Main forms and dialog forms derived from CustomMainForm or
                            // BaseDialogForm are excluded. The element is looked up by the short
                            // type name with exact case, but stored under the full name.
                            foreach (Type type in assembly.GetTypes().Where(e => typeof(Form).IsAssignableFrom(e) && !typeof(CustomMainForm).IsAssignableFrom(e) && !typeof(BaseDialogForm).IsAssignableFrom(e)))
                            {
                                XmlElement el = xnForms.SelectSingleNode(type.Name) as XmlElement;
                                if (el != null) FormXmlElements[type.FullName] = el;
                            }
                        }
                        XmlElement xnControls = xnLib.SelectSingleNode("Controls") as XmlElement;
                        if (xnControls != null)
                        {
                            if (UserControlXmlElements == null) UserControlXmlElements = new Dictionary<string, XmlElement>();
                            // Controls derived from ModuleControl are excluded; the lookup and
                            // keying match the forms case.
                            foreach (Type type in assembly.GetTypes().Where(e => typeof(UserControl).IsAssignableFrom(e) && !typeof(ModuleControl).IsAssignableFrom(e)))
                            {
                                XmlElement el = xnControls.SelectSingleNode(type.Name) as XmlElement;
                                if (el != null) UserControlXmlElements[type.FullName] = el;
                            }
                        }
                    }
                    catch (ReflectionTypeLoadException rEx)
                    {
                        // GetTypes throws this when some types in the assembly cannot be loaded.
                        // The summary is logged first, then each loader exception separately.
                        GlobalSettings.LogError(Messages.SchemError, rEx, null, item.Assembly.Location, GetLastException(rEx));
                        if (rEx.LoaderExceptions != null)
                            foreach (var ex in rEx.LoaderExceptions)
                                GlobalSettings.LogError(Messages.SchemError, ex, null, item.Assembly.Location, GetLastException(ex));
                    }
                    catch (Exception ex)
                    {
                        // Any other failure, such as malformed XML or a null TypeName, is logged
                        // under the missing-dictionary message.
                        GlobalSettings.LogError(Messages.moduleDictionaryNotFound, ex, null, item.Assembly.Location, GetLastException(ex));
                    }
                }
            return true;
        }

        /// <summary>
        /// Collects members declared directly on the type, public, instance or static, that carry
        /// AGInfoAttribute. A field, property or method is kept only if its value type is in
        /// DevPrmInfo.returnTypes. A method is dropped entirely if any parameter lacks
        /// AGPrmInfoAttribute or has an unlisted type. The result follows the order returned by
        /// GetMembers.
        /// </summary>
        private static List<MemberClassInfo> GetClassInfo(Type type)
        {
            List<MemberClassInfo> lst = new List<MemberClassInfo>();
            MemberInfo[] mis = type.GetMembers(BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static | BindingFlags.DeclaredOnly);
            for (int i = 0; i < mis.Length; i++)
            {
                MemberInfo mi = mis[i];
                AGInfoAttribute attr = Attribute.GetCustomAttribute(mi, typeof(AGInfoAttribute)) as AGInfoAttribute;
                if (attr == null) continue;
                // MemberTypes has no zero member, so mt stays at this default for constructors,
                // events and nested types, and they are dropped below.
                MemberTypes mt = default(MemberTypes);
                Type rt = null;
                {
                    FieldInfo fi = mi as FieldInfo;
                    if (fi != null)
                    {
                        mt = MemberTypes.Field;
                        rt = fi.FieldType;
                    }
                    else
                    {
                        PropertyInfo pi = mi as PropertyInfo;
                        if (pi != null)
                        {
                            mt = MemberTypes.Property;
                            rt = pi.PropertyType;
                        }
                        else
                        {
                            MethodInfo mti = mi as MethodInfo;
                            if (mti != null)
                            {
                                mt = MemberTypes.Method;
                                rt = mti.ReturnType;
                            }
                        }
                    }
                }
                // For a field this checks FieldType, for a property PropertyType, and for a method
                // ReturnType.
                if (mt == default(MemberTypes) || Array.IndexOf(DevPrmInfo.returnTypes, rt) < 0) continue;
                // Stays null for fields, properties and methods without parameters; otherwise it
                // holds one entry per parameter in declaration order.
                MemberClassPrmInfo[] pis = null;
                bool skip = false;
                MethodInfo method = mi as MethodInfo;
                if (method != null)
                {
                    ParameterInfo[] prms = method.GetParameters();
                    if (prms.Length != 0)
                    {
                        pis = new MemberClassPrmInfo[prms.Length];
                        for (int j = 0; j < prms.Length; j++)
                        {
                            ParameterInfo prm = prms[j];
                            AGPrmInfoAttribute attrPrm = Attribute.GetCustomAttribute(prm, typeof(AGPrmInfoAttribute)) as AGPrmInfoAttribute;
                            if (attrPrm == null)
                            {
                                skip = true;
                                break;
                            }
                            // An array parameter is checked by its element type, so int[] passes
                            // when int is in returnTypes.
                            Type prmType = prm.ParameterType.IsArray ? prm.ParameterType.GetElementType() : prm.ParameterType;
                            if (Array.IndexOf(DevPrmInfo.returnTypes, prmType) < 0)
                            {
                                skip = true;
                                break;
                            }
                            pis[j] = new MemberClassPrmInfo(prm.Name, attrPrm);
                        }
                    }
                }
                // The skip flag carries the parameter loop's break out to the outer loop, so a
                // partly filled pis is never stored.
                if (skip) continue;
                lst.Add(new MemberClassInfo(mi.Name, mt, attr, pis));
            }
            return lst;
        }

        /// <summary>
        /// Goes only one level deep: for an exception wrapping an inner one, the inner message is
        /// returned even if that has its own inner exception; without an inner exception, the
        /// exception's own message is returned.
        /// </summary>
        private string GetLastException(Exception e)
        {
            Exception inner = e.InnerException;
            if (inner == null)
                inner = e;
            return inner.Message;
        }
    }
}
