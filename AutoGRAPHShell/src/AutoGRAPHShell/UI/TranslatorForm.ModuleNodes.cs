/*
 * Builds, for one list of modules, a type element in two XML documents and a matching tree node,
 * with one child element and tree node per module. Each module type is instantiated and asked for
 * its settings objects for each element and settings kind, and these feed AddModuleControls and
 * AddSettingNode. The helpers also add bar items, built controls, forms, assembly controls and
 * fields. Non-blank attributes from an optional earlier boxed document are copied onto the new
 * boxed elements. Helper counts are summed into node tags and the returned total, and the type
 * element and node are attached only when that total is positive.
 */
using System;
using System.Linq;
using System.Xml;
using System.Reflection;
using System.ComponentModel;
using System.Xml.XPath;

using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraBars;
using System.Collections.Generic;
using AGInterfaces;
using AGInterfaces.UI;
using AutoGRAPHShell.UI.Classes;
using AutoGRAPHShell.UI.Modules.ElementSelector;

namespace AutoGRAPHShell.UI
{
    public partial class TranslatorForm : XtraForm
    {
        /// <summary>
        /// Returns the number of entries added for all modules, or 0 at once for an empty list.
        /// xbBoxed may be null, in which case nothing is carried over from it. xeCommon and xeBoxed
        /// receive the type element only when something was added.
        /// </summary>
        private int AddModuleNodes(
            XmlElement xeCommon, XmlElement xeBoxed, XmlElement xbBoxed,
            TreeNode tn, Assembly asm, List<ModuleClassInfo> modules, Func<Type, ModuleClassInfo, bool> typeFilter, XmlElement xrThings)
        {
            // One filter holder is shared by every module binding made in this call, so all of
            // them use the same typeFilter.
            var filterHolder = new ModuleFilterHolder();
            filterHolder.ModuleTypeFilter = typeFilter;
            int total = 0;
            if (modules.Count <= 0)
                return total;

            // The type element is created from xeCommon's own document, and the same name is used
            // in the boxed document and to look up the earlier boxed element. This lets it be
            // appended to xeCommon later, because XmlNode.AppendChild rejects nodes that belong to
            // another document.
            var elcsType = xeCommon.OwnerDocument.CreateElement(StringDecoder.DecodeString("", 59175));
            var elbsType = xeBoxed.OwnerDocument.CreateElement(StringDecoder.DecodeString("", 59175));
            // xbType stays null when xbBoxed is null, has no such child, or that child is not an
            // element. A null xbType makes every elbs below null too.
            var xbType = xbBoxed != null ? xbBoxed.SelectSingleNode(StringDecoder.DecodeString("", 59175)) as XmlElement : null;
            // Image index 0 marks the type node. Module nodes below use index 2.
            var nodeType = new TreeNode(elcsType.Name, 0, 0);
            foreach (var moduleInfo in modules)
            {
                var binding = new ModuleBinding();
                binding.Context = filterHolder;
                binding.Module = moduleInfo;
                // Activator.CreateInstance needs a public parameterless constructor on the module
                // type. The cast throws if the type does not implement IAutoGRAPHModule, which
                // ends the whole build.
                var autoGRAPHModule = (AGInterfaces.UI.IAutoGRAPHModule)Activator.CreateInstance(binding.Module.Type);

                // These settings objects are requested with a null first argument. They are later
                // passed to AddModuleControls as context and to AddSettingNode as content.
                var commonView = autoGRAPHModule.GetSettingsObject(null, SettingsType.View, ElementType.Common);
                var commonReport = autoGRAPHModule.GetSettingsObject(null, SettingsType.Report, ElementType.Common);
                var deviceFilter = autoGRAPHModule.GetSettingsObject(null, SettingsType.Filter, ElementType.Device);
                var deviceView = autoGRAPHModule.GetSettingsObject(null, SettingsType.View, ElementType.Device);
                var driverFilter = autoGRAPHModule.GetSettingsObject(null, SettingsType.Filter, ElementType.Driver);
                var driverView = autoGRAPHModule.GetSettingsObject(null, SettingsType.View, ElementType.Driver);
                var geoFenceFilter = autoGRAPHModule.GetSettingsObject(null, SettingsType.Filter, ElementType.GeoFence);
                var geoFenceView = autoGRAPHModule.GetSettingsObject(null, SettingsType.View, ElementType.GeoFence);
                var tripFilter = autoGRAPHModule.GetSettingsObject(null, SettingsType.Filter, ElementType.Trip);
                var tripView = autoGRAPHModule.GetSettingsObject(null, SettingsType.View, ElementType.Trip);
                var groupFilter = autoGRAPHModule.GetSettingsObject(null, SettingsType.Filter, ElementType.Group);
                var groupView = autoGRAPHModule.GetSettingsObject(null, SettingsType.View, ElementType.Group);

                // elcs and elbsModule are created in the documents that own the type elements.
                // They are appended to those type elements only after every child has been built.
                var elcs = elcsType.OwnerDocument.CreateElement(binding.Module.TypeName);
                var elbsModule = elbsType.OwnerDocument.CreateElement(binding.Module.TypeName);
                // elbs is the module's element from the earlier boxed document, if there is one.
                // It is only read, to carry over attribute values.
                var elbs = xbType != null ? xbType.SelectSingleNode(binding.Module.TypeName) as XmlElement : null;

                // Create moduleNode for module type.
                var nodeModule = new TreeNode(elcs.Name, 2, 2);

                // moduleCount counts the entries under this module. It becomes the module node's
                // tag count and is added to total at the end.
                int moduleCount = 0;
                // Bar items are added only for modules that implement IBarItems and return at
                // least one item.
                var mbis = (autoGRAPHModule is IBarItems ? ((IBarItems)autoGRAPHModule).GetModuleBarItems(null, ModuleControlsFlags.None, 0) : null);
                if (mbis != null && mbis.Any())
                    moduleCount += this.AppendBarItems(elcs, elbsModule, elbs, nodeModule, mbis);

                // Controls from every element and settings kind are gathered into one list first,
                // so they can be sorted and de-duplicated before any node is built.
                var moduleControls = new List<ModuleControl>();

                // Common controls come first. Only the Report kind receives commonView as context.
                AddModuleControls(autoGRAPHModule, moduleControls, ElementType.Common, SettingsType.Main, null, null, null, null);
                AddModuleControls(autoGRAPHModule, moduleControls, ElementType.Common, SettingsType.View, null, null, null, null);
                AddModuleControls(autoGRAPHModule, moduleControls, ElementType.Common, SettingsType.Report, commonView, null, null, null);

                // For each element type, Filter and View get only the common objects, while
                // Columns and Report also get that element's own filter and view objects. For
                // example, the Device Columns call gets commonView, commonReport, deviceFilter and
                // deviceView.
                AddModuleControls(autoGRAPHModule, moduleControls, ElementType.Device, SettingsType.Filter, commonView, commonReport, null, null);
                AddModuleControls(autoGRAPHModule, moduleControls, ElementType.Device, SettingsType.Columns, commonView, commonReport, deviceFilter, deviceView);
                AddModuleControls(autoGRAPHModule, moduleControls, ElementType.Device, SettingsType.View, commonView, commonReport, null, null);
                AddModuleControls(autoGRAPHModule, moduleControls, ElementType.Device, SettingsType.Report, commonView, commonReport, deviceFilter, deviceView);

                AddModuleControls(autoGRAPHModule, moduleControls, ElementType.Driver, SettingsType.Filter, commonView, commonReport, null, null);
                AddModuleControls(autoGRAPHModule, moduleControls, ElementType.Driver, SettingsType.Columns, commonView, commonReport, driverFilter, driverView);
                AddModuleControls(autoGRAPHModule, moduleControls, ElementType.Driver, SettingsType.View, commonView, commonReport, null, null);
                AddModuleControls(autoGRAPHModule, moduleControls, ElementType.Driver, SettingsType.Report, commonView, commonReport, driverFilter, driverView);

                AddModuleControls(autoGRAPHModule, moduleControls, ElementType.GeoFence, SettingsType.Filter, commonView, commonReport, null, null);
                AddModuleControls(autoGRAPHModule, moduleControls, ElementType.GeoFence, SettingsType.Columns, commonView, commonReport, geoFenceFilter, geoFenceView);
                AddModuleControls(autoGRAPHModule, moduleControls, ElementType.GeoFence, SettingsType.View, commonView, commonReport, null, null);
                AddModuleControls(autoGRAPHModule, moduleControls, ElementType.GeoFence, SettingsType.Report, commonView, commonReport, geoFenceFilter, geoFenceView);

                AddModuleControls(autoGRAPHModule, moduleControls, ElementType.Trip, SettingsType.Filter, commonView, commonReport, null, null);
                AddModuleControls(autoGRAPHModule, moduleControls, ElementType.Trip, SettingsType.Columns, commonView, commonReport, tripFilter, tripView);
                AddModuleControls(autoGRAPHModule, moduleControls, ElementType.Trip, SettingsType.View, commonView, commonReport, null, null);
                AddModuleControls(autoGRAPHModule, moduleControls, ElementType.Trip, SettingsType.Report, commonView, commonReport, tripFilter, tripView);

                AddModuleControls(autoGRAPHModule, moduleControls, ElementType.Group, SettingsType.Filter, commonView, commonReport, null, null);
                AddModuleControls(autoGRAPHModule, moduleControls, ElementType.Group, SettingsType.Columns, commonView, commonReport, groupFilter, groupView);
                AddModuleControls(autoGRAPHModule, moduleControls, ElementType.Group, SettingsType.View, commonView, commonReport, null, null);
                AddModuleControls(autoGRAPHModule, moduleControls, ElementType.Group, SettingsType.Report, commonView, commonReport, groupFilter, groupView);

                // Sorting fixes the order in which control nodes are built. It also decides which
                // control is kept when two share a type name.
                moduleControls.Sort(new ModuleControlByTypeNameComparer());
                for (int index = 0; index < moduleControls.Count; index++)
                {
                    var moduleControl = moduleControls[index];
                    // A control is skipped when any earlier control in the sorted list has the
                    // same runtime type name. Only the first one of each name gets a node. With
                    // items of types A, B, A, the third item is dropped.
                    bool duplicate = false;
                    for (int previous = 0; previous < index; previous++)
                    {
                        if (moduleControl.GetType().Name == moduleControls[previous].GetType().Name)
                        {
                            duplicate = true;
                            break;
                        }
                    }
                    if (!duplicate)
                        moduleCount += BuildControlNode(elcs, elbsModule, elbs, nodeModule, moduleControl, xrThings);
                }

                // The Columns and Report objects for the element types are requested only here,
                // after the control nodes are built. They are used only for setting nodes.
                var deviceColumns = autoGRAPHModule.GetSettingsObject(null, SettingsType.Columns, ElementType.Device);
                var deviceReport = autoGRAPHModule.GetSettingsObject(null, SettingsType.Report, ElementType.Device);
                var driverColumns = autoGRAPHModule.GetSettingsObject(null, SettingsType.Columns, ElementType.Driver);
                var driverReport = autoGRAPHModule.GetSettingsObject(null, SettingsType.Report, ElementType.Driver);
                var geoFenceColumns = autoGRAPHModule.GetSettingsObject(null, SettingsType.Columns, ElementType.GeoFence);
                var geoFenceReport = autoGRAPHModule.GetSettingsObject(null, SettingsType.Report, ElementType.GeoFence);
                var tripColumns = autoGRAPHModule.GetSettingsObject(null, SettingsType.Columns, ElementType.Trip);
                var tripReport = autoGRAPHModule.GetSettingsObject(null, SettingsType.Report, ElementType.Trip);
                var groupColumns = autoGRAPHModule.GetSettingsObject(null, SettingsType.Columns, ElementType.Group);
                var groupReport = autoGRAPHModule.GetSettingsObject(null, SettingsType.Report, ElementType.Group);

                // AutoGRAPH Settings
                total += this.AddSettingNode(commonView, StringDecoder.DecodeString("", 61705), elcs, elbsModule, elbs, nodeModule);
                // There is one setting node per settings object, each with its own name. Their
                // counts go into total directly, not into moduleCount, so the module node's tag
                // count does not include them.
                total += this.AddSettingNode(commonReport, StringDecoder.DecodeString("", 61664), elcs, elbsModule, elbs, nodeModule);
                total += this.AddSettingNode(deviceFilter, StringDecoder.DecodeString("", 58785), elcs, elbsModule, elbs, nodeModule);
                total += this.AddSettingNode(deviceColumns, StringDecoder.DecodeString("", 58419), elcs, elbsModule, elbs, nodeModule);
                total += this.AddSettingNode(deviceView, StringDecoder.DecodeString("", 61739), elcs, elbsModule, elbs, nodeModule);
                total += this.AddSettingNode(deviceReport, StringDecoder.DecodeString("", 57509), elcs, elbsModule, elbs, nodeModule);
                total += this.AddSettingNode(driverFilter, StringDecoder.DecodeString("", 60674), elcs, elbsModule, elbs, nodeModule);
                total += this.AddSettingNode(driverColumns, StringDecoder.DecodeString("", 62604), elcs, elbsModule, elbs, nodeModule);
                total += this.AddSettingNode(driverView, StringDecoder.DecodeString("", 58890), elcs, elbsModule, elbs, nodeModule);
                total += this.AddSettingNode(driverReport, StringDecoder.DecodeString("", 58732), elcs, elbsModule, elbs, nodeModule);
                total += this.AddSettingNode(geoFenceFilter, StringDecoder.DecodeString("", 58862), elcs, elbsModule, elbs, nodeModule);
                total += this.AddSettingNode(geoFenceColumns, StringDecoder.DecodeString("", 61041), elcs, elbsModule, elbs, nodeModule);
                total += this.AddSettingNode(geoFenceView, StringDecoder.DecodeString("", 57713), elcs, elbsModule, elbs, nodeModule);
                total += this.AddSettingNode(geoFenceReport, StringDecoder.DecodeString("", 58741), elcs, elbsModule, elbs, nodeModule);
                total += this.AddSettingNode(tripFilter, StringDecoder.DecodeString("", 61020), elcs, elbsModule, elbs, nodeModule);
                total += this.AddSettingNode(tripColumns, StringDecoder.DecodeString("", 62456), elcs, elbsModule, elbs, nodeModule);
                total += this.AddSettingNode(tripView, StringDecoder.DecodeString("", 57535), elcs, elbsModule, elbs, nodeModule);
                total += this.AddSettingNode(tripReport, StringDecoder.DecodeString("", 61875), elcs, elbsModule, elbs, nodeModule);
                total += this.AddSettingNode(groupFilter, StringDecoder.DecodeString("", 59534), elcs, elbsModule, elbs, nodeModule);
                total += this.AddSettingNode(groupColumns, StringDecoder.DecodeString("", 59260), elcs, elbsModule, elbs, nodeModule);
                total += this.AddSettingNode(groupView, StringDecoder.DecodeString("", 59099), elcs, elbsModule, elbs, nodeModule);
                total += this.AddSettingNode(groupReport, StringDecoder.DecodeString("", 60145), elcs, elbsModule, elbs, nodeModule);

                // Modules whose type is GeoFenceSelector or derives from it get no form or
                // assembly control nodes. All other modules scan asm through the binding's two
                // filter delegates.
                if (!typeof(AutoGRAPHShell.Modules.ElementSelector.GeoFenceSelector).IsAssignableFrom(binding.Module.Type))
                {
                    moduleCount += this.AddFormNodes(elcs, elbsModule, elbs, nodeModule, asm, binding.InvokeFilter, xrThings);
                    moduleCount += this.AddControlNodes(elcs, elbsModule, elbs, nodeModule, asm, binding.InvokeFilterAlt, xrThings);
                }
                // Field nodes are built by reading the module instance, with the same name given
                // for both string arguments and a starting value of 0.
                moduleCount += this.BuildFieldNodes(elcs, elbsModule, elbs, nodeModule, autoGRAPHModule,
                    StringDecoder.DecodeString("", 62813), StringDecoder.DecodeString("", 62813), 0);

                // The module name from the module attribute is always written to the common
                // element. The extra ++total counts the module itself, so total grows by at least
                // one for each module processed.
                elcs.SetAttribute(StringDecoder.DecodeString("", 59386), binding.Module.Attribute.ModuleName);
                ++total;
                // The boxed element gets the name only from the earlier boxed document, and only
                // when that value is not blank. Otherwise the attribute is left unset.
                if (elbs != null)
                {
                    var nameType = elbs.GetAttribute(StringDecoder.DecodeString("", 59386));
                    if (!string.IsNullOrWhiteSpace(nameType))
                        elbsModule.SetAttribute(StringDecoder.DecodeString("", 59386), nameType);
                }
                // Group name and description follow the same pattern. They are written only when
                // the module attribute has a non-blank value, and are then carried over from elbs
                // when it holds a non-blank value of its own.
                if (!string.IsNullOrWhiteSpace(binding.Module.Attribute.GroupName))
                {
                    elcs.SetAttribute(StringDecoder.DecodeString("", 59870), binding.Module.Attribute.GroupName);
                    if (elbs != null)
                    {
                        var groupName = elbs.GetAttribute(StringDecoder.DecodeString("", 59870));
                        if (!string.IsNullOrWhiteSpace(groupName))
                            elbsModule.SetAttribute(StringDecoder.DecodeString("", 59870), groupName);
                    }
                }
                if (!string.IsNullOrWhiteSpace(binding.Module.Attribute.Description))
                {
                    elcs.SetAttribute(StringDecoder.DecodeString("", 62008), binding.Module.Attribute.Description);
                    if (elbs != null)
                    {
                        var description = elbs.GetAttribute(StringDecoder.DecodeString("", 62008));
                        if (!string.IsNullOrWhiteSpace(description))
                            elbsModule.SetAttribute(StringDecoder.DecodeString("", 62008), description);
                    }
                }

                // Appending happens even when moduleCount is 0, so every module in the list gets
                // an element in both documents.
                elcsType.AppendChild(elcs);
                elbsType.AppendChild(elbsModule);
                // The tag links the node to both of its elements and holds the module's count. It
                // is set before ApplyNodeStatus is called on the node.
                nodeModule.Tag = new NodeTag(elcs, elbsModule, moduleCount);
                this.ApplyNodeStatus(nodeModule);

                // Attach to parent nodes.
                nodeType.Nodes.Add(nodeModule);

                // total combines this module's settings counts, the one added for the module, and
                // moduleCount.
                total += moduleCount;
            }

            if (total > 0)
            {
                // The type element, boxed type element and type node are attached only here, after
                // every module has been processed.
                xeCommon.AppendChild(elcsType);
                xeBoxed.AppendChild(elbsType);
                nodeType.Tag = new NodeTag(elcsType, elbsType, total);
                this.ApplyNodeStatus(nodeType);
                tn.Nodes.Add(nodeType);
            }
            // The caller receives the sum over all modules. Each module adds at least one, so the
            // value is 0 only when the list was empty.
            return total;
        }
    }
}
