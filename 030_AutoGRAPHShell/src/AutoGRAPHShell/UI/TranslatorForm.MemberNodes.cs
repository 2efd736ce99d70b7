/*
 * Builds two parallel XML trees for translation, plus a matching TreeView hierarchy. The source
 * tree holds the original titles and descriptions. The target tree holds only names, plus any
 * non-blank translated values copied from a previously saved element. Each builder creates paired
 * elements, reuses matching data from the existing XML when it can find it, and tags each tree
 * node with a NodeTag holding both elements and a count. It then calls AggregateNodeCounts on the
 * node before attaching it. Builders return how many translatable entries they produced, and a
 * group element or node is attached to its parent only when that count is positive.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using AGInterfaces.Extenders;
using AGInterfaces.Localization;
using DevExpress.XtraEditors;

namespace AutoGRAPHShell.UI
{
    public partial class TranslatorForm : XtraForm
    {

        /// <summary>
        /// Writes one name/value pair to both the source and target element, so the two trees stay
        /// aligned for that attribute.
        /// </summary>
        private void SetAttributeInBoth(string name, string value, XmlElement source, XmlElement target)
        {
            source.SetAttribute(name, value);
            target.SetAttribute(name, value);
        }

        /// <summary>
        /// Produces one group element named groupName with a child per member, and Prm children for
        /// methods. The returned total counts each member once plus each of its parameters. For
        /// example, a property plus a method with 3 parameters gives 1 + (1 + 3) = 5.
        /// </summary>
        private int BuildMemberNodes(XmlElement source, XmlElement target, XmlElement existing, TreeNode parentNode,
            IEnumerable<MemberClassInfo> members, string groupName)
        {
            int total = 0;
            int count = members.Count();
            // An empty sequence returns 0 before any group element or node is created, so the
            // parent gets nothing.
            if (count <= 0) return total;

            XmlElement groupSource = source.OwnerDocument.CreateElement(groupName);
            XmlElement groupTarget = target.OwnerDocument.CreateElement(groupName);
            // A null existing element, or one without this group, leaves groupExisting null, and
            // then no previous translations are carried over.
            XmlElement groupExisting = existing?.SelectSingleNode(groupName) as XmlElement;
            TreeNode groupNode = new TreeNode(groupSource.Name, 0, 0);
            foreach (MemberClassInfo member in members)
            {
                bool isMethod = member.memberType.HasFlag(MemberTypes.Method);
                // The element name is the MemberTypes value's text, so lookups in the existing XML
                // must use the same spelling.
                XmlElement memberSource = groupSource.OwnerDocument.CreateElement(member.memberType.ToString());
                XmlElement memberTarget = groupTarget.OwnerDocument.CreateElement(member.memberType.ToString());

                // Methods are matched through findRightParametersMethod with the whole member.
                // Other members are matched by an XPath on the element name and the Name
                // attribute.
                XmlElement memberExisting = groupExisting != null
                    ? isMethod
                        ? groupExisting.findRightParametersMethod(member)
                        : groupExisting.SelectSingleNode(member.memberType + "[@Name='" + member.Name + "']") as XmlElement
                    : null;
                // The second and third arguments are the image and selected-image indices. Methods
                // use 2, other members use 4, groups 0 and parameters 1.
                TreeNode memberNode = new TreeNode(memberSource.Name + ':' + member.Name, isMethod ? 2 : 4, isMethod ? 2 : 4);

                memberSource.SetAttribute("Name", member.Name);
                memberTarget.SetAttribute("Name", member.Name);
                int paramCount = 0;

                // The source always receives the member's Title, and every member adds one to
                // total, whether or not a translation exists.
                memberSource.SetAttribute("Title", member.attribute.Title);
                total++;
                // The target gets a Title only when the existing element has a non-blank one.
                // Otherwise the attribute is absent from the target.
                if (memberExisting != null)
                {
                    string title = memberExisting.GetAttribute("Title");
                    if (!string.IsNullOrWhiteSpace(title))
                        memberTarget.SetAttribute("Title", title);
                }

                // A Description is written only when the source text is non-blank. A saved
                // translated description is ignored if the member now has none.
                if (!string.IsNullOrWhiteSpace(member.attribute.Description))
                {
                    memberSource.SetAttribute("Description", member.attribute.Description);
                    if (memberExisting != null)
                    {
                        string description = memberExisting.GetAttribute("Description");

                        if (!string.IsNullOrWhiteSpace(description))
                            memberTarget.SetAttribute("Description", description);
                    }
                }

                // Only methods get parameter children. paramCount stays 0 for every other member.
                if (isMethod)
                    foreach (MemberClassPrmInfo prm in member.prms)
                    {
                        XmlElement prmSource = memberSource.OwnerDocument.CreateElement("Prm");
                        XmlElement prmTarget = memberTarget.OwnerDocument.CreateElement("Prm");
                        // Parameters are matched by Name inside the matched method element, so
                        // they are only found when the method itself was found.
                        XmlElement prmExisting = memberExisting != null
                            ? memberExisting.SelectSingleNode("Prm[@Name='" + prm.Name + "']") as XmlElement
                            : null;

                        TreeNode prmNode = new TreeNode(prmSource.Name + ':' + prm.Name,
                            1,
                            1);
                        prmSource.SetAttribute("Name", prm.Name);
                        prmTarget.SetAttribute("Name", prm.Name);
                        prmSource.SetAttribute("Title", prm.Attribute.Title);
                        paramCount++;
                        if (prmExisting != null)
                        {
                            string prmTitle = prmExisting.GetAttribute("Title");
                            if (!string.IsNullOrWhiteSpace(prmTitle))
                                prmTarget.SetAttribute("Title", prmTitle);
                        }

                        memberSource.AppendChild(prmSource);
                        memberTarget.AppendChild(prmTarget);
                        // Parameter nodes carry a count of 0, while the member node's count is its
                        // parameter count and excludes the member's own Title.
                        prmNode.Tag = new NodeTag(prmSource, prmTarget, 0);
                        AggregateNodeCounts(prmNode);
                        memberNode.Nodes.Add(prmNode);
                    }

                groupSource.AppendChild(memberSource);
                groupTarget.AppendChild(memberTarget);
                memberNode.Tag = new NodeTag(memberSource, memberTarget, paramCount);
                AggregateNodeCounts(memberNode);
                groupNode.Nodes.Add(memberNode);
                // The member's parameters are added to the group total after the member's own
                // count of one.
                total += paramCount;
            }

            // When total is positive, the group is appended to both documents and its node is
            // added under parentNode.
            if (total <= 0) return total;
            source.AppendChild(groupSource);
            target.AppendChild(groupTarget);
            groupNode.Tag = new NodeTag(groupSource, groupTarget, total);
            AggregateNodeCounts(groupNode);
            parentNode.Nodes.Add(groupNode);

            return total;
        }

        /// <summary>
        /// Adds a single child element, named by the decoded string, that carries one attribute of
        /// the same decoded name, and always returns 1.
        /// </summary>
        private int BuildNamedElement(XmlElement source, XmlElement target, XmlElement existing, TreeNode parentNode, string name)
        {
            XmlElement element = source.OwnerDocument.CreateElement(global::StringResolver.Decode("", 61851));
            XmlElement targetElement = target.OwnerDocument.CreateElement(global::StringResolver.Decode("", 61851));
            XmlElement existingElement = existing != null
                ? existing.SelectSingleNode(global::StringResolver.Decode("", 61851) + "[@Name='" + name + "']") as XmlElement
                : null;

            TreeNode node = new TreeNode(element.Name + ':' + name, 1, 1);
            element.SetAttribute("Name", name);
            targetElement.SetAttribute("Name", name);
            // The source value comes from AppStartup.AppSettings.default_font_str. The target
            // copies the existing element's value only when it is non-blank.
            element.SetAttribute(global::StringResolver.Decode("", 61851), global::AppStartup.AppSettings.default_font_str);
            if (existingElement != null)
            {
                string value = existingElement.GetAttribute(global::StringResolver.Decode("", 61851));
                if (!string.IsNullOrWhiteSpace(value))
                    targetElement.SetAttribute(global::StringResolver.Decode("", 61851), value);
            }

            source.AppendChild(element);
            target.AppendChild(targetElement);
            node.Tag = new NodeTag(element, targetElement, 0);
            AggregateNodeCounts(node);
            parentNode.Nodes.Add(node);
            return 1;
        }

        /// <summary>
        /// Builds an element named after the control's runtime type, filled by ExportControlTree
        /// and AppendFieldNodes, plus the control's Text as a Title.
        /// </summary>
        private int BuildControlNodes(XmlElement source, XmlElement target, XmlElement existing, TreeNode parentNode, ContainerControl control, XmlElement fallback)
        {
            int total, count;
            // Controls without a name contribute nothing and return 0.
            if (string.IsNullOrWhiteSpace(control.Name)) return 0;
            XmlElement element = source.OwnerDocument.CreateElement(control.GetType().Name);
            XmlElement targetElement = target.OwnerDocument.CreateElement(control.GetType().Name);
            XmlElement existingElement = existing?.SelectSingleNode(control.GetType().Name) as XmlElement;
            // When the primary existing XML has no element for this type, the fallback element is
            // searched instead.
            if (existingElement == null)
                existingElement = fallback?.SelectSingleNode(control.GetType().Name) as XmlElement;
            TreeNode node = new TreeNode(element.Name, 3, 3);

            count = ExportControlTree(element, targetElement, existingElement, node, control);

            // count adds the entries from AppendFieldNodes to those from ExportControlTree, before
            // the control's own Title is considered.
            count += AppendFieldNodes(element, targetElement, existingElement, node, control, global::StringResolver.Decode("", 60063), global::StringResolver.Decode("", 60063), 0);

            total = count;

            // Non-blank control Text adds one entry to total but not to count. The returned value
            // can therefore exceed the count stored in the node's tag by one.
            if (!string.IsNullOrWhiteSpace(control.Text))
            {
                element.SetAttribute("Title", control.Text);
                total++;
                if (existingElement != null)
                {
                    string title = existingElement.GetAttribute("Title");

                    if (!string.IsNullOrWhiteSpace(title))
                        targetElement.SetAttribute("Title", title);
                }
            }

            // The element and node are attached only when the control produced at least one entry,
            // including its Title.
            if (total > 0)
            {
                source.AppendChild(element);
                target.AppendChild(targetElement);
                node.Tag = new NodeTag(element, targetElement, count);
                AggregateNodeCounts(node);
                parentNode.Nodes.Add(node);
            }

            return total;
        }

        /// <summary>
        /// Recursively mirrors an XML tree, producing translatable entries for Menu and Item
        /// elements that have a Type attribute. For example, &lt;Root&gt;&lt;Menu Type="A"
        /// Class="X"/&gt;&lt;/Root&gt; yields a Root group containing a Menu whose source Class is
        /// empty and whose target Class is "X", and returns 1.
        /// </summary>
        private int BuildXmlNodes(XmlNode source, XmlNode target, TreeNode parentNode, XmlNode node)
        {
            int count = 0;
            // Non-element nodes and elements without children yield 0, which ends the recursion.
            if (!(node is XmlElement) || !node.HasChildNodes) return count;
            XmlElement sourceElement = source.OwnerDocument.CreateElement(node.Name);
            XmlElement targetElement = target.OwnerDocument.CreateElement(node.Name);
            TreeNode groupNode = new TreeNode(sourceElement.Name, 0, 0);
            foreach (XmlNode child in node.ChildNodes)
            {
                // Each child is recursed into first, so a nested group for a child is appended
                // before that child's own Menu or Item entry.
                count += BuildXmlNodes(sourceElement, targetElement, groupNode, child);
                if ((child.Name != "Menu" && child.Name != "Item") ||
                    !(child is XmlElement childElement)) continue;
                if (!childElement.HasAttribute("Type"))
                    continue;
                string type = childElement.GetAttribute("Type");
                XmlElement itemSource = null;
                XmlElement itemTarget = null;
                TreeNode itemNode = null;
                switch (child.Name)
                {
                    case "Menu":
                    {
                        // A Menu without a Class attribute is skipped. Otherwise the source gets
                        // an empty Class and the target keeps the walked node's non-blank Class.
                        if (!childElement.HasAttribute("Class")) continue;
                        string className = childElement.GetAttribute("Class");

                        itemSource = sourceElement.OwnerDocument.CreateElement("Menu");
                        itemTarget = targetElement.OwnerDocument.CreateElement("Menu");
                        itemNode = new TreeNode("Class:" + type, 6, 6);
                        itemSource.SetAttribute("Type", type);
                        itemSource.SetAttribute("Class", string.Empty);
                        itemTarget.SetAttribute("Type", type);

                        if (!string.IsNullOrWhiteSpace(className))
                            itemTarget.SetAttribute("Class", className);

                        break;
                    }
                    case "Item":
                    {
                        // Item elements follow the same pattern, using ATAG in place of Class.
                        if (!childElement.HasAttribute("ATAG")) continue;
                        string tag = childElement.GetAttribute("ATAG");

                        itemSource = sourceElement.OwnerDocument.CreateElement("Item");
                        itemTarget = targetElement.OwnerDocument.CreateElement("Item");
                        itemNode = new TreeNode("Item:" + type, 6, 6);
                        itemSource.SetAttribute("Type", type);
                        itemSource.SetAttribute("ATAG", string.Empty);
                        itemTarget.SetAttribute("Type", type);

                        if (!string.IsNullOrWhiteSpace(tag))
                            itemTarget.SetAttribute("ATAG", tag);

                        break;
                    }
                }

                if (itemSource == null) continue;
                count++;
                sourceElement.AppendChild(itemSource);
                targetElement.AppendChild(itemTarget);
                itemNode.Tag = new NodeTag(itemSource, itemTarget, 0);
                AggregateNodeCounts(itemNode);
                groupNode.Nodes.Add(itemNode);
            }

            // A group is attached only when it, or any descendant, produced an entry.
            if (count <= 0) return count;
            source.AppendChild(sourceElement);
            target.AppendChild(targetElement);
            groupNode.Tag = new NodeTag(sourceElement, targetElement, count);
            AggregateNodeCounts(groupNode);
            parentNode.Nodes.Add(groupNode);
            return count;
        }

        /// <summary>
        /// Forwards the newly selected tree node to UpdateModuleDetails.
        /// </summary>
        private void OnNodeSelected(object sender, TreeViewEventArgs e)
        {
            UpdateModuleDetails(e.Node);
        }
    }
}
