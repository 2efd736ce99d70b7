/*
 * Walks a WinForms and DevExpress control tree and builds two parallel XML trees plus a TreeNode
 * hierarchy whose nodes carry both elements. The source tree gets the current UI text, and the
 * target tree gets matching non-blank values copied from an existing XML element. AddControlNodes
 * recurses through child controls and sends each kind of control to its own helper, such as those
 * for lists, grids, tree lists, layout items, toolstrips and split panels. It then uses reflection
 * to reach the parent's component container, adding BarManager items through AddBarItemNodes and
 * any ToolStrips held as components. Each method returns a count of entries that have text, and a
 * control or item is attached only when it has text of its own or a nonzero child count.
 */
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Data;
using System.Linq;
using System.Resources;
using System.Windows.Forms;
using System.Xml;
using AGInterfaces;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Registrator;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraLayout.Utils;
using DevExpress.XtraTab;
using DevExpress.XtraTreeList;

namespace AutoGRAPHShell.UI
{
    public partial class TranslatorForm : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Adds one element pair and tree node for each named bar item that has a caption, a hint,
        /// or look-up columns that were exported. Returns the number of items with text of their
        /// own plus the counts returned by ExportLookUpColumns.
        /// </summary>
        private int AddBarItemNodes(XmlElement sourceParent, XmlElement targetParent, XmlElement existingParent, TreeNode parentNode, DevExpress.XtraBars.BarItems items)
        {
            int count = 0;
            foreach (DevExpress.XtraBars.BarItem item in items)
            {
                // Unnamed items are skipped because both the lookup under existingParent and the
                // element's identifying attribute use item.Name.
                if (string.IsNullOrWhiteSpace(item.Name)) continue;

                // Both elements take the item's runtime type name, so the source and target trees
                // use the same element names. They are appended only later, once the item
                // qualifies.
                XmlElement source = sourceParent.OwnerDocument.CreateElement(item.GetType().Name);
                XmlElement target = targetParent.OwnerDocument.CreateElement(item.GetType().Name);
                // Finds the matching element under existingParent from the type name and
                // item.Name. With no existingParent, existing stays null and the target gets no
                // copied values.
                XmlElement existing = existingParent?.SelectSingleNode(item.GetType().Name + StringDecoder.DecodeString("", 62024) + item.Name + StringDecoder.DecodeString("", 59133)) as XmlElement;
                TreeNode node = new TreeNode(source.Name + StringDecoder.DecodeString("", 61010) + item.Name, 5, 5);
                int childCount = 0;
                // Only a bar edit item whose editor is a RepositoryItemLookUpEdit has children;
                // its columns are exported under this item's elements and node.
                if (item is DevExpress.XtraBars.BarEditItem && ((DevExpress.XtraBars.BarEditItem)item).Edit is DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit)
                    childCount += ExportLookUpColumns(source, target, existing, node, ((DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit)((DevExpress.XtraBars.BarEditItem)item).Edit).Columns);

                bool isEmpty = string.IsNullOrWhiteSpace(item.Caption) && string.IsNullOrWhiteSpace(item.Hint);

                // An item with no text and no child entries is dropped, and its unattached
                // elements are discarded.
                if (isEmpty && childCount == 0)
                    continue;

                source.SetAttribute(StringDecoder.DecodeString("", 62387), item.Name);
                target.SetAttribute(StringDecoder.DecodeString("", 62387), item.Name);

                // An item kept only for its children still gets its identifying attribute but adds
                // nothing to count for itself.
                if (!isEmpty)
                {
                    count++;
                    if (!string.IsNullOrWhiteSpace(item.Caption))
                    {
                        source.SetAttribute(StringDecoder.DecodeString("", 61069), item.Caption);

                        // The target copies the existing value only when it is non-blank, so a
                        // blank stored entry leaves the attribute absent rather than empty.
                        if (existing != null)
                        {
                            string caption = existing.GetAttribute(StringDecoder.DecodeString("", 61069));
                            if (!string.IsNullOrWhiteSpace(caption))
                                target.SetAttribute(StringDecoder.DecodeString("", 61069), caption);
                        }
                    }
                    if (!string.IsNullOrWhiteSpace(item.Hint))
                    {
                        source.SetAttribute(StringDecoder.DecodeString("", 61345), item.Hint);

                        if (existing != null)
                        {
                            string hint = existing.GetAttribute(StringDecoder.DecodeString("", 61345));
                            if (!string.IsNullOrWhiteSpace(hint))
                                target.SetAttribute(StringDecoder.DecodeString("", 61345), hint);
                        }
                    }
                }

                // source and target are appended together so the two trees keep the same shape and
                // order.
                sourceParent.AppendChild(source);
                targetParent.AppendChild(target);
                // NodeTag ties the tree node to both elements and its child count before
                // ApplyNodeStatus reads the node.
                node.Tag = new NodeTag(source, target, childCount);
                ApplyNodeStatus(node);
                parentNode.Nodes.Add(node);
                // Example: an item with a caption whose ExportLookUpColumns call returned 3 adds 1
                // + 3 = 4.
                count += childCount;
            }
            return count;
        }
        /// <summary>
        /// Exports each qualifying child of parent, recursing into containers, and then the bar
        /// items and ToolStrips in parent's component container. Returns the summed count.
        /// </summary>
        private int AddControlNodes(XmlElement sourceParent, XmlElement targetParent, XmlElement existingParent, TreeNode parentNode, Control parent)
        {
            int count = 0;
            {
                foreach (Control control in parent.Controls)
                {
                    // matcher.BaseType holds the control's runtime type, which is then tested
                    // against each entry of ExcludedTypes.
                    var matcher = new AssignableTypeMatcher();
                    matcher.BaseType = control.GetType();
                    // Skips controls whose type assignableType accepts, controls with no name, and
                    // controls of excluded types.
                    if (assignableType.IsAssignableFrom(matcher.BaseType) || string.IsNullOrWhiteSpace(control.Name) || ExcludedTypes.Any(matcher.IsAssignableToBase)) continue;


                    XmlElement source = sourceParent.OwnerDocument.CreateElement(matcher.BaseType.Name);
                    XmlElement target = targetParent.OwnerDocument.CreateElement(matcher.BaseType.Name);
                    XmlElement existing = existingParent?.SelectSingleNode(matcher.BaseType.Name + "[@Name='" + control.Name + "']") as XmlElement;
                    TreeNode node = new TreeNode(source.Name + " " + control.Name, 4, 4);
                    int childCount = 0;
                    // Exactly one branch runs for each control. Where a control has two
                    // collections, such as a GridControl's repository items and views or a
                    // TreeList's bands and columns, the two helper counts are added.
                    if (control is ComboBox)
                        childCount = AppendListNodes(source, target, existing, node, ((ComboBox)control).Items);
                    else if (control is ListBox)
                        childCount = BuildListNodes(source, target, existing, node, ((ListBox)control).Items);
                    else if (control is ListView)
                        childCount = BuildListViewNodes(source, target, existing, node, ((ListView)control).Columns, ((ListView)control).Groups);
                    else if (control is ToolStrip)
                        childCount = AppendToolStripItems(source, target, existing, node, ((ToolStrip)control).Items);
                    else if (control is DataGridView)
                        childCount = BuildDataGridColumnNodes(source, target, existing, node, ((DataGridView)control).Columns);
                    else if (control is RadioGroup)
                        childCount = ExportRadioGroupItems(source, target, existing, node, ((RadioGroup)control).Properties.Items);
                    else if (control is LookUpEdit)
                        childCount = ExportLookUpColumns(source, target, existing, node, ((LookUpEdit)control).Properties.Columns);
                    else if (control is GridControl)
                        childCount = AppendRepositoryItems(source, target, existing, node, ((GridControl)control).RepositoryItems) +
                            AppendGridViews(source, target, existing, node, ((GridControl)control).ViewCollection);
                    else if (control is TreeList)
                        childCount = ExportBands(source, target, existing, node, ((TreeList)control).Bands) + ExportColumns(source, target, existing, node, ((TreeList)control).Columns);
                    else if (control is SplitContainerControl)
                        childCount = AddControlNodes(source, target, existing, node, ((SplitContainerControl)control).Panel1) +
                            AddControlNodes(source, target, existing, node, ((SplitContainerControl)control).Panel2);
                    else
                    {
                        // A LayoutControl exports its layout items first, and the += keeps that
                        // count while its child controls are added. Any other control only
                        // recurses into its Controls.
                        if (control is DevExpress.XtraLayout.LayoutControl)
                            childCount = ExportLayoutItems(source, target, existing, node, ((DevExpress.XtraLayout.LayoutControl)control).Items);
                        childCount += AddControlNodes(source, target, existing, node, control);
                    }

                    // For a ProgressPanel, the exported text is its Description rather than its
                    // Text.
                    string text = control is DevExpress.XtraWaitForm.ProgressPanel ? ((DevExpress.XtraWaitForm.ProgressPanel)control).Description : control.Text;
                    // Only a DevExpress BaseControl supplies a ToolTip here. Other controls get
                    // null, which counts as empty.
                    string toolTip = control is DevExpress.XtraEditors.BaseControl ? ((DevExpress.XtraEditors.BaseControl)control).ToolTip : null;
                    bool isEmpty = string.IsNullOrWhiteSpace(text) && string.IsNullOrWhiteSpace(toolTip);

                    // A BaseEdit whose EditValue is null is dropped even when it has text, unless
                    // it has child entries.
                    if (childCount == 0 && (isEmpty || (control is DevExpress.XtraEditors.BaseEdit && ((DevExpress.XtraEditors.BaseEdit)control).EditValue == null)))
                        continue;


                    source.SetAttribute("Name", control.Name);
                    target.SetAttribute("Name", control.Name);

                    if (!isEmpty)
                    {
                        count++;
                        if (!string.IsNullOrWhiteSpace(text))
                        {
                            source.SetAttribute("Text", text);

                            if (existing != null)
                            {
                                // text is reused for the existing value only after the source
                                // attribute has been written, so the source keeps the control's
                                // own text.
                                text = existing.GetAttribute("Text");
                                if (!string.IsNullOrWhiteSpace(text))
                                    target.SetAttribute("Text", text);
                            }
                        }
                        if (!string.IsNullOrWhiteSpace(toolTip))
                        {
                            source.SetAttribute("ToolTip", toolTip);

                            if (existing != null)
                            {
                                toolTip = existing.GetAttribute("ToolTip");
                                if (!string.IsNullOrWhiteSpace(toolTip))
                                    target.SetAttribute("ToolTip", toolTip);
                            }
                        }
                    }

                    sourceParent.AppendChild(source);
                    targetParent.AppendChild(target);
                    node.Tag = new NodeTag(source, target, childCount);
                    ApplyNodeStatus(node);
                    parentNode.Nodes.Add(node);
                    count += childCount;
                }
            }

            // Reflection takes the first non-public instance field of parent's runtime type that
            // FilterCache.Instance.IsContainerField accepts. If there is no such field, or its
            // value is not a Container, only the control count is returned.
            var containerField = parent.GetType().GetFields(System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).FirstOrDefault(FilterCache.Instance.IsContainerField);
            if (containerField == null)
                return count;

            var container = containerField.GetValue(parent) as System.ComponentModel.Container;
            if (container == null)
                return count;

            // A single BarManager element pair and node gathers items from every BarManager in the
            // container, all under the fixed name that nameof gives, "BarManager".
            var barSource = sourceParent.OwnerDocument.CreateElement(typeof(DevExpress.XtraBars.BarManager).Name);
            var barTarget = targetParent.OwnerDocument.CreateElement(typeof(DevExpress.XtraBars.BarManager).Name);
            const string barManagerName = nameof(DevExpress.XtraBars.BarManager);
            // The existing lookup also uses that fixed name, so copied values are matched per
            // parent rather than per manager.
            var barExisting = existingParent != null ? existingParent.SelectSingleNode(typeof(DevExpress.XtraBars.BarManager).Name + "[@Name='" + barManagerName + "']") as XmlElement : null;
            var barNode = new TreeNode(barSource.Name + " " + barManagerName, 4, 4);
            int barCount = 0;
            foreach (Component component in container.Components)
            {
                if (component is DevExpress.XtraBars.BarManager)
                    barCount += AddBarItemNodes(barSource, barTarget, barExisting, barNode, ((DevExpress.XtraBars.BarManager)component).Items);
            }
            // The BarManager elements and node are attached only when at least one bar item was
            // counted. Example: two managers whose items count 2 and 1 give barCount 3.
            if (barCount > 0)
            {
                barSource.SetAttribute("Name", barManagerName);
                barTarget.SetAttribute("Name", barManagerName);
                sourceParent.AppendChild(barSource);
                targetParent.AppendChild(barTarget);
                barNode.Tag = new NodeTag(barSource, barTarget, barCount);
                ApplyNodeStatus(barNode);
                parentNode.Nodes.Add(barNode);
                count += barCount;
            }

            // A second pass over the same components gives each ToolStrip found there its own
            // element pair, keyed by the strip's Name and appended after the BarManager element.
            foreach (Component component in container.Components)
            {
                if (component is ToolStrip)
                {
                    var stripSource = sourceParent.OwnerDocument.CreateElement(component.GetType().Name);
                    var stripTarget = targetParent.OwnerDocument.CreateElement(component.GetType().Name);
                    var stripName = ((ToolStrip)component).Name;
                    XmlElement stripExisting = existingParent != null ? existingParent.SelectSingleNode(component.GetType().Name + "[@Name='" + stripName + "']") as XmlElement : null;
                    TreeNode stripNode = new TreeNode(stripSource.Name + " " + stripName, 4, 4);
                    int stripCount = AppendToolStripItems(stripSource, stripTarget, stripExisting, stripNode, ((ToolStrip)component).Items);
                    // A strip whose items contribute no count leaves nothing behind.
                    if (stripCount == 0)
                        continue;
                    stripSource.SetAttribute("Name", stripName);
                    stripTarget.SetAttribute("Name", stripName);
                    sourceParent.AppendChild(stripSource);
                    targetParent.AppendChild(stripTarget);
                    stripNode.Tag = new NodeTag(stripSource, stripTarget, stripCount);
                    ApplyNodeStatus(stripNode);
                    parentNode.Nodes.Add(stripNode);
                    count += stripCount;
                }
            }

            // The total covers the child controls, the bar items and the component ToolStrips, so
            // a caller can add it to its own childCount.
            return count;
        }
    }
}
