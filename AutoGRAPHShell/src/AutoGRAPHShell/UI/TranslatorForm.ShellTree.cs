/*
 * Builds the translation editor's data: two parallel XML documents, one with the current source
 * strings in English and one with the translation taken from the current language file, plus a
 * TreeNode hierarchy whose nodes carry a NodeTag pairing the matching source and target elements
 * with an entry count. BuildTranslationTree creates the Resources root with Common,
 * DefinedAssemblies and Devices branches and fills each through builder methods that return how
 * many entries they added. AppendListNodes does the same for a list of values, pairing old entries
 * by position. ApplyNodeStatus must run on a node only after its children are tagged and added,
 * because it totals their counts and picks the node's icon from them.
 */
using System;
using System.Windows.Forms;
using System.Xml;
using System.Reflection;
using System.Collections.Generic;
using System.Collections;
using System.IO;
using System.Drawing;
using System.Linq;
using AutoGRAPHShell.Extenders;
using DryIoc;
using AGInterfaces;
using AGInterfaces.Localization;
using AutoGRAPHShell.Classes;
using ModuleClassInfo = AutoGRAPHShell.UI.Classes.ModuleClassInfo;
using GlobalSettings = AutoGRAPHShell.UI.Classes.GlobalSettings;
using GlobalSettingsConstructor = AutoGRAPHShell.UI.Classes.GlobalSettingsConstructor;

namespace AutoGRAPHShell.UI
{
    public partial class TranslatorForm : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Returns the root tree node. DocEng receives the source strings and DocOrig the
        /// translated strings. The ref parameter first is changed here only when the Common
        /// branch's own attributes are incomplete.
        /// </summary>
        private TreeNode BuildTranslationTree(out XmlDocument DocEng, out XmlDocument DocOrig, ref TreeNode first)
        {
            AssemblyContext assemblyContext = new AssemblyContext();
            AssemblyName EXEname;
            XmlElement Элементадокумента, Элементаоригинала;
            XmlElement BaseNodes, BaseNodesOrig;
            XmlElement AssembliesNodes, AssembliesNodesOrig;
            int count;

            DocEng = new XmlDocument();
            DocOrig = new XmlDocument();

            // Holds the existing translation file, which supplies the values copied into DocOrig.
            XmlDocument OldDoc = new XmlDocument();

            // A missing or unreadable file sets OldDoc to null. Every Old* lookup below then
            // yields null, so DocOrig gets elements without translated values and the whole tree
            // shows as untranslated.
            try
            {
                OldDoc.Load(currentLanguage.FileName);
            }
            catch { OldDoc = null; }
            assemblyContext.TargetAssembly = Assembly.GetExecutingAssembly();
            EXEname = assemblyContext.TargetAssembly.GetName();

            // Both documents start with the same header comment: assembly name and version, then a
            // culture's English name. DocEng uses a fixed two-letter code, and DocOrig uses the
            // locale resolved from the container's current scope.
            DocEng.AppendChild(DocEng.CreateComment(string.Format(StringDecoder.DecodeString("", 59685), EXEname.Name, OtherExtenders.Format(EXEname.Version),
                StringExtenders.getCultureInfoByTwoLetter(StringDecoder.DecodeString("", 61962)).EnglishName)));
            // IfUnresolved.Throw means that a missing ILocale registration throws out of this
            // method.
            DocOrig.AppendChild(DocOrig.CreateComment(string.Format(StringDecoder.DecodeString("", 59685), EXEname.Name, OtherExtenders.Format(EXEname.Version),
                StringExtenders.getCultureInfoByTwoLetter(Resolver.Resolve<ILocale>(GlobalSettings.Container.WithCurrentScope(GlobalSettings.Container.CurrentScope), IfUnresolved.Throw).Locale).EnglishName)));

            Элементадокумента = DocEng.CreateElement("Resources");
            Элементаоригинала = DocOrig.CreateElement("Resources");
            // On the document itself, this finds the old root element.
            var OldElement = (OldDoc != null) ? OldDoc.SelectSingleNode("Resources") as XmlElement : null;//ищем старую часть документа

            TreeNode Assemblies = new TreeNode(Элементадокумента.Name, 0, 0);
            int SummaryCountAssemblies = 0;
            BaseNodes = DocEng.CreateElement("Common");
            BaseNodesOrig = DocOrig.CreateElement("Common");
            var OldBaseNodes = (OldElement != null) ? OldElement.SelectSingleNode("Common") as XmlElement : null;//Ищем старую ветвь Common

            TreeNode CommonRes = new TreeNode(BaseNodes.Name, 0, 0);
            int CommonResCount = 0;
            // The source Common element always gets three attributes, so a target with fewer of
            // them counts as incomplete in ApplyNodeStatus.
            BaseNodes.SetAttribute("xml:lang", "EN");
            BaseNodes.SetAttribute("xml:space", RightToLeft.No.ToString());
            BaseNodes.SetAttribute(StringDecoder.DecodeString("", 63456), StringDecoder.DecodeString("", 60317));
            // Counts the Common attribute set itself as one entry, on top of the child entries
            // added below.
            SummaryCountAssemblies++;
            if (OldBaseNodes != null)
            {
                // A blank old language value is not copied, so the target attribute stays missing
                // rather than empty.
                var items = OldBaseNodes.GetAttribute("xml:lang");
                if (!string.IsNullOrWhiteSpace(items))
                    BaseNodesOrig.SetAttribute("xml:lang", items);
                try
                {
                    // Keeps the old xml:space value only if it parses case-insensitively as a
                    // RightToLeft name. It is rewritten in its canonical spelling, so "no" becomes
                    // "No"; invalid text is dropped by the empty catch.
                    var items1 = (RightToLeft)Enum.Parse(typeof(RightToLeft), OldBaseNodes.GetAttribute("xml:space"), true);
                    BaseNodesOrig.SetAttribute("xml:space", items1.ToString());
                }
                catch { }
                // The old value is copied only if it is Base64 that decodes to a bitmap no larger
                // than 16×16. Bad Base64, undecodable data or a larger image leaves the attribute
                // out.
                var attr = OldBaseNodes.GetAttributeNode(StringDecoder.DecodeString("", 63456));
                if (attr != null)
                    try
                    {
                        using (var imageStream = new MemoryStream(Convert.FromBase64String(attr.Value)))
                        {
                            var imag = new Bitmap(imageStream);
                            if (imag.Width <= 16 && imag.Height <= 16)
                                BaseNodesOrig.SetAttribute(StringDecoder.DecodeString("", 63456), attr.Value);
                        }
                    }
                    catch
                    {
                    }
            }

            // This runs before any children are added, so it compares only the attributes of
            // Common itself, for example 3 in the source against 2 in the target.
            if (BaseNodes.Attributes.Count>BaseNodesOrig.Attributes.Count) first = CommonRes;

            CommonResCount += this.BuildNamedElementNode(BaseNodes, BaseNodesOrig, OldBaseNodes, CommonRes, "ControlBoxButtonsTooltips");

            CommonResCount += this.BuildNamedElementNode(BaseNodes, BaseNodesOrig, OldBaseNodes, CommonRes, "ControlBoxButtonsCommon");

            Элементадокумента.AppendChild(BaseNodes);
            Элементаоригинала.AppendChild(BaseNodesOrig);
            // The tag is set before ApplyNodeStatus, which casts node.Tag to NodeTag and would
            // fail on a missing tag.
            CommonRes.Tag = new NodeTag(BaseNodes, BaseNodesOrig, CommonResCount);
            ApplyNodeStatus(CommonRes);
            Assemblies.Nodes.Add(CommonRes);
            SummaryCountAssemblies += CommonResCount;

            ModuleNamespaceSearch moduleSearch = new ModuleNamespaceSearch();
            // Keeps only the modules that belong to the executing assembly, then sorts them by
            // type name.
            moduleSearch.Modules = new List<ModuleClassInfo>(GlobalSettingsConstructor.availableModules.Where(assemblyContext.IsInTargetAssembly));
            moduleSearch.Modules.Sort(new ModuleClassInfoByTypeNameComparer());

            AssembliesNodes = DocEng.CreateElement("DefinedAssemblies");
            AssembliesNodesOrig = DocOrig.CreateElement("DefinedAssemblies");
            var OldAssembliesNodes = (OldElement != null) ? OldElement.SelectSingleNode("DefinedAssemblies") as XmlElement : null;//Ищем старую ветвь DefinedAssemblies

            TreeNode DefinedAssemblies = new TreeNode(AssembliesNodes.Name, 0, 0);

            // Each builder receives both parent elements, the matching old branch and the tree
            // node, and returns an entry count that is summed here. The filter delegates from
            // moduleSearch pick which types and namespaces each builder takes.
            count = this.AddFormNodes(AssembliesNodes, AssembliesNodesOrig, OldAssembliesNodes, DefinedAssemblies, assemblyContext.TargetAssembly,
                moduleSearch.HasNoModuleForType, null);
            count += this.AddControlNodes(AssembliesNodes, AssembliesNodesOrig, OldAssembliesNodes, DefinedAssemblies, assemblyContext.TargetAssembly,
                moduleSearch.HasNoModuleForNamespace, null);

            count += this.ExtractCommonCodeLines(AssembliesNodes, AssembliesNodesOrig, OldAssembliesNodes, DefinedAssemblies);

            count += this.BuildFieldNodes(AssembliesNodes, AssembliesNodesOrig, OldAssembliesNodes, DefinedAssemblies, new CommonFields(),
                "AutoGRAPHShell.Classes.GlobalSettingsConstructor",
                "AutoGRAPHShell.Classes.GlobalSettingsConstructor",
                0);
            count += this.AddModuleNodes(AssembliesNodes, AssembliesNodesOrig, OldAssembliesNodes, DefinedAssemblies, assemblyContext.TargetAssembly,
                moduleSearch.Modules, FilterCache.Instance.IsInModuleNamespace, OldAssembliesNodes);
            // A branch with no entries is left out of both documents and the tree, so no empty
            // DefinedAssemblies element is written.
            if (count > 0)
            {
                Элементадокумента.AppendChild(AssembliesNodes);
                Элементаоригинала.AppendChild(AssembliesNodesOrig);
                DefinedAssemblies.Tag = new NodeTag(AssembliesNodes, AssembliesNodesOrig, count);
                ApplyNodeStatus(DefinedAssemblies);
                Assemblies.Nodes.Add(DefinedAssemblies);
                SummaryCountAssemblies += count;
            }
            // Collects the translatable types from the assembly that defines LocalizerContainer.
            Type[] DeviceInterfaces = Assembly.GetAssembly(typeof(Web.Localization.LocalizerContainer)).GetTypes()
                .Where(FilterCache.Instance.HasTranslatableAttribute)
                .ToArray();
            if (DeviceInterfaces.Length > 0)
            {
                XmlElement DeviceElement = DocEng.CreateElement("Devices");
                XmlElement DeviceElementOrig = DocOrig.CreateElement("Devices");
                var OldDeviceElement = (OldElement != null) ? OldElement.SelectSingleNode("Devices") as XmlElement : null;//ищем старую ветвь Devices

                TreeNode Devices = new TreeNode(DeviceElement.Name, 0, 0);
                int SummaryCountDevices = 0;

                // Each type is instantiated with Activator.CreateInstance and so needs a public
                // parameterless constructor. Otherwise the call throws and the whole build fails.
                foreach (Type dev in DeviceInterfaces)
                    SummaryCountDevices += this.BuildFieldNodes(DeviceElement, DeviceElementOrig, OldDeviceElement, Devices, Activator.CreateInstance(dev), dev.Name, dev.Name, 2);

                if (SummaryCountDevices > 0)
                {
                    // Exceptions while attaching the Devices branch are discarded, so the rest of
                    // the tree is still returned.
                    try
                    {
                        Элементадокумента.AppendChild(DeviceElement);
                        Элементаоригинала.AppendChild(DeviceElementOrig);
                        Devices.Tag = new NodeTag(DeviceElement, DeviceElementOrig, SummaryCountDevices);
                        ApplyNodeStatus(Devices);
                        Assemblies.Nodes.Add(Devices);
                        SummaryCountAssemblies += SummaryCountDevices;
                    }
                    catch (Exception)
                    {
                    }
                }
            }
            // The roots are appended last, after all branches exist, and the root status is
            // computed once every child has been tagged.
            DocEng.AppendChild(Элементадокумента);
            DocOrig.AppendChild(Элементаоригинала);
            Assemblies.Tag = new NodeTag(Элементадокумента, Элементаоригинала, SummaryCountAssemblies);
            ApplyNodeStatus(Assemblies);

            return Assemblies;

        }

        /// <summary>
        /// Offset is the number of descendants whose target element has fewer attributes than its
        /// source. Length is the number of those whose target is empty or holds only the one
        /// attribute checked below. Both are recomputed from the children's stored values, so
        /// children must be processed first.
        /// </summary>
        private void ApplyNodeStatus(TreeNode node)
        {
            NodeTag c = (NodeTag)node.Tag;

            c.Length = 0;
            c.Offset = 0;

            // The totals are one level deep plus each child's own totals. A child counted as
            // incomplete adds 1 to Offset even when its own Offset is already non-zero.
            foreach (TreeNode t in node.Nodes)
            {
                NodeTag a = (NodeTag)t.Tag;
                c.Offset += a.Offset;
                c.Length += a.Length;
                int OrigCount = a.TargetElement.Attributes.Count;
                if (a.SourceElement.Attributes.Count > OrigCount)
                {
                    c.Offset++;
                    if (OrigCount == 0 || (OrigCount == 1 && a.SourceElement.HasAttribute(StringDecoder.DecodeString("", 60598))))
                        c.Length++;
                }
            }

            // Icons come in three bands of seven. For example, 6 is a plain icon, 13 means the
            // node itself is incomplete and 20 means that only a descendant is. Taking the index
            // modulo 7 restores the base icon, so 13 with a complete node and no pending children
            // goes back to 6.
            int ImgId = node.ImageIndex % 7;

            if (c.SourceElement.Attributes.Count > c.TargetElement.Attributes.Count)
                ImgId += 7;
            else if (c.Offset > 0)
                ImgId += 14;

            // Both icon indices are assigned only when the band actually changes.
            if (ImgId != node.ImageIndex)
                node.SelectedImageIndex = node.ImageIndex = ImgId;
        }


        /// <summary>
        /// Adds one child element per list item, named by the item's runtime type, under a
        /// container named by the list's runtime type. The container is attached to the parents
        /// only when at least one item has text. Returns the number of items with non-blank text.
        /// </summary>
        private int AppendListNodes(XmlElement BaseNodes, XmlElement BaseNodesOrig, XmlElement OldBaseNodes, TreeNode CommonRes, IList ResourceList)
        {
            int CommonResCount = 0;
            XmlElement CommonNodes;
            XmlElement CommonNodesOrig;
            XmlElement OldCommonNodes;
            XmlNodeList OldCommonNode;

            CommonNodes = BaseNodes.OwnerDocument.CreateElement(ResourceList.GetType().Name);
            CommonNodesOrig = BaseNodesOrig.OwnerDocument.CreateElement(ResourceList.GetType().Name);
            OldCommonNodes = (OldBaseNodes != null) ? OldBaseNodes.SelectSingleNode(ResourceList.GetType().Name + StringDecoder.DecodeString("", 61462)) as XmlElement : null;

            TreeNode commonresnodes = new TreeNode(CommonNodes.Name + StringDecoder.DecodeString("", 62465), 0, 0);
            // Old items are matched by position among the children named Node, so reordering the
            // list pairs values with the wrong translations.
            OldCommonNode = (OldCommonNodes != null) ? OldCommonNodes.SelectNodes("Node") : null;
            for (int k = 0, count = ResourceList.Count; k < count; k++)
            {
                object value = ResourceList[k];

                XmlElement CNode = BaseNodes.OwnerDocument.CreateElement(value.GetType().Name);
                XmlElement CNodeOrig = BaseNodesOrig.OwnerDocument.CreateElement(value.GetType().Name);
                // When the old file has fewer items than the list, the later items get no old
                // element and stay untranslated.
                XmlElement OldNode = (OldCommonNode != null) ? OldCommonNode[k] as XmlElement : null;
                TreeNode node = new TreeNode(CNode.Name, 6, 6);
                // An item whose ToString is blank gets an element without a Name attribute and is
                // not counted. It is still appended, which keeps the positions of both documents
                // in step with the list.
                if (!string.IsNullOrWhiteSpace(value.ToString()))
                {
                    CNode.SetAttribute("Name", value.ToString());
                    CommonResCount++;

                    if (OldNode != null)
                    {
                        string xmlval = OldNode.GetAttribute("Name");
                        if (!string.IsNullOrWhiteSpace(xmlval))
                            CNodeOrig.SetAttribute("Name", xmlval);
                    }
                }
                CommonNodes.AppendChild(CNode);
                CommonNodesOrig.AppendChild(CNodeOrig);
                // Leaf tags carry a count of 0. Their status comes only from the attribute
                // comparison in the parent's ApplyNodeStatus.
                node.Tag = new NodeTag(CNode, CNodeOrig, 0);
                ApplyNodeStatus(node);
                commonresnodes.Nodes.Add(node);
            }

            // With zero counted items the container and its tree node are dropped, although their
            // item elements were already built.
            if (CommonResCount > 0)
            {
                CommonNodes.SetAttribute(StringDecoder.DecodeString("", 60144), StringDecoder.DecodeString("", 60530));
                CommonNodesOrig.SetAttribute(StringDecoder.DecodeString("", 60144), StringDecoder.DecodeString("", 60530));
                BaseNodes.AppendChild(CommonNodes);
                BaseNodesOrig.AppendChild(CommonNodesOrig);
                commonresnodes.Tag = new NodeTag(CommonNodes, CommonNodesOrig, CommonResCount);
                ApplyNodeStatus(commonresnodes);
                CommonRes.Nodes.Add(commonresnodes);
            }
            return CommonResCount;
        }

        /// <summary>
        /// Forwards to AppendListNodes unchanged and returns its count.
        /// </summary>
        private int BuildListNodes(XmlElement first, XmlElement second, XmlElement OldBaseNodes, TreeNode CommonRes, IList ResourceList)
        {
            return AppendListNodes(first, second, OldBaseNodes, CommonRes, ResourceList);
        }
    }
}
