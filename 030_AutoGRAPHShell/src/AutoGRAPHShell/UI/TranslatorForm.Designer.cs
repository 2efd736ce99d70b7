namespace AutoGRAPHShell.UI {
    partial class TranslatorForm {
        /// <summary>
        /// Builds the translation nodes of the modules.
        /// </summary>
        /// <param name="actionNodes">The source element.</param>
        /// <param name="actionElement">The translation element.</param>
        /// <param name="changelogElement">The existing translation element.</param>
        /// <param name="node">The node.</param>
        /// <param name="assembly">The assembly.</param>
        /// <param name="externalModules">The modules.</param>
        /// <param name="filter">The filter.</param>
        /// <param name="comparer">The configuration element.</param>
        /// <returns>The number of added entries.</returns>
        int BuildModuleNodes(System.Xml.XmlElement actionNodes, 
            System.Xml.XmlElement actionElement,
            System.Xml.XmlElement changelogElement,
            System.Windows.Forms.TreeNode node,
            System.Reflection.Assembly assembly,
            System.Collections.Generic.List<ModuleClassInfo> externalModules,
            System.Func<System.Type, ModuleClassInfo, bool> filter,            
            System.Xml.XmlElement comparer
            ) {
            int num = 0;
            var filterContext = new ModuleFilterContext();
            filterContext.ModuleTypeFilter = filter;
            if (externalModules.Count <= 0)
                return num;
            System.Xml.XmlElement element1 = actionNodes.OwnerDocument.CreateElement(Resources.TypeElementTag);
            System.Xml.XmlElement element2 = actionElement.OwnerDocument.CreateElement(Resources.TypeElementTag);
            System.Xml.XmlElement xmlElement = changelogElement == null ? null : changelogElement.SelectSingleNode(Resources.TypeElementTag) as System.Xml.XmlElement;
            System.Windows.Forms.TreeNode treeNode = new System.Windows.Forms.TreeNode(element1.Name, 0, 0);
            foreach (var moduleClassInfo in externalModules) {
                var closure = new ModuleFilterClosure();
                closure.FilterHolder = filterContext;
                closure.Module = moduleClassInfo;
                // Modules
                var moduleInfo = (AGInterfaces.UI.IAutoGRAPHModule) System.Activator.CreateInstance(moduleClassInfo.Type);
                var deviceSelector = moduleInfo.GetSettingsObject(null, AGInterfaces.SettingsType.ElementSelectorSettings, AGInterfaces.ElementType.Device);
                var deviceIndicator = moduleInfo.GetSettingsObject(null, AGInterfaces.SettingsType.StateIndicatorSettings, AGInterfaces.ElementType.Device);
                var waypointInput = moduleInfo.GetSettingsObject(null, AGInterfaces.SettingsType.InputFieldsSettings, AGInterfaces.ElementType.Waypoint);
                var waypointSelector = moduleInfo.GetSettingsObject(null, AGInterfaces.SettingsType.ElementSelectorSettings, AGInterfaces.ElementType.Waypoint);
                var routeInput = moduleInfo.GetSettingsObject(null, AGInterfaces.SettingsType.InputFieldsSettings, AGInterfaces.ElementType.Route);
                var routeSelector = moduleInfo.GetSettingsObject(null, AGInterfaces.SettingsType.ElementSelectorSettings, AGInterfaces.ElementType.Route);
                var reportInput = moduleInfo.GetSettingsObject(null, AGInterfaces.SettingsType.InputFieldsSettings, AGInterfaces.ElementType.Report);
                var reportSelector = moduleInfo.GetSettingsObject(null, AGInterfaces.SettingsType.ElementSelectorSettings, AGInterfaces.ElementType.Report);
                var mapInput = moduleInfo.GetSettingsObject(null, AGInterfaces.SettingsType.InputFieldsSettings, AGInterfaces.ElementType.Map);
                var mapSelector = moduleInfo.GetSettingsObject(null, AGInterfaces.SettingsType.ElementSelectorSettings, AGInterfaces.ElementType.Map);
                var trackInput = moduleInfo.GetSettingsObject(null, AGInterfaces.SettingsType.InputFieldsSettings, AGInterfaces.ElementType.Track);
                var trackSelector = moduleInfo.GetSettingsObject(null, AGInterfaces.SettingsType.ElementSelectorSettings, AGInterfaces.ElementType.Track);

                System.Xml.XmlElement moduleElement = element1.OwnerDocument.CreateElement(moduleClassInfo.TypeName);
                System.Xml.XmlElement moduleTarget = element2.OwnerDocument.CreateElement(moduleClassInfo.TypeName);
                System.Xml.XmlElement moduleSource = xmlElement == null ? null : xmlElement.SelectSingleNode(moduleClassInfo.TypeName) as System.Xml.XmlElement;
                System.Windows.Forms.TreeNode moduleNode = new System.Windows.Forms.TreeNode(moduleElement.Name, 2, 2);
                int count = 0;
                var barItems = moduleInfo is AGInterfaces.UI.IBarItems
                    ? ((AGInterfaces.UI.IBarItems)moduleInfo).GetModuleBarItems(null, AGInterfaces.UI.ModuleControlsFlags.None, 0)
                    : null;
                if (barItems != null && System.Linq.Enumerable.Any(barItems))
                    count += AddBarItems(moduleElement, moduleTarget, moduleSource, moduleNode, barItems);

                var list = new System.Collections.Generic.List<AGInterfaces.UI.ModuleControl>();
                AddModuleControls(moduleInfo, list, AGInterfaces.ElementType.Device, AGInterfaces.SettingsType.GeneralSettings, null, null, null, null);
                AddModuleControls(moduleInfo, list, AGInterfaces.ElementType.Device, AGInterfaces.SettingsType.ElementSelectorSettings, null, null, null, null);
                AddModuleControls(moduleInfo, list, AGInterfaces.ElementType.Device, AGInterfaces.SettingsType.StateIndicatorSettings, deviceSelector, null, null, null);
                AddModuleControls(moduleInfo, list, AGInterfaces.ElementType.Waypoint, AGInterfaces.SettingsType.InputFieldsSettings, deviceSelector, deviceIndicator, null, null);
                AddModuleControls(moduleInfo, list, AGInterfaces.ElementType.Waypoint, AGInterfaces.SettingsType.InputFieldsSettingsRuntime, deviceSelector, deviceIndicator, waypointInput, waypointSelector);
                AddModuleControls(moduleInfo, list, AGInterfaces.ElementType.Waypoint, AGInterfaces.SettingsType.ElementSelectorSettings, deviceSelector, deviceIndicator, null, null);
                AddModuleControls(moduleInfo, list, AGInterfaces.ElementType.Waypoint, AGInterfaces.SettingsType.StateIndicatorSettings, deviceSelector, deviceIndicator, waypointInput, waypointSelector);
                AddModuleControls(moduleInfo, list, AGInterfaces.ElementType.Route, AGInterfaces.SettingsType.InputFieldsSettings, deviceSelector, deviceIndicator, null, null);
                AddModuleControls(moduleInfo, list, AGInterfaces.ElementType.Route, AGInterfaces.SettingsType.InputFieldsSettingsRuntime, deviceSelector, deviceIndicator, routeInput, routeSelector);
                AddModuleControls(moduleInfo, list, AGInterfaces.ElementType.Route, AGInterfaces.SettingsType.ElementSelectorSettings, deviceSelector, deviceIndicator, null, null);
                AddModuleControls(moduleInfo, list, AGInterfaces.ElementType.Route, AGInterfaces.SettingsType.StateIndicatorSettings, deviceSelector, deviceIndicator, routeInput, routeSelector);
                AddModuleControls(moduleInfo, list, AGInterfaces.ElementType.Report, AGInterfaces.SettingsType.InputFieldsSettings, deviceSelector, deviceIndicator, null, null);
                AddModuleControls(moduleInfo, list, AGInterfaces.ElementType.Report, AGInterfaces.SettingsType.InputFieldsSettingsRuntime, deviceSelector, deviceIndicator, reportInput, reportSelector);
                AddModuleControls(moduleInfo, list, AGInterfaces.ElementType.Report, AGInterfaces.SettingsType.ElementSelectorSettings, deviceSelector, deviceIndicator, null, null);
                AddModuleControls(moduleInfo, list, AGInterfaces.ElementType.Report, AGInterfaces.SettingsType.StateIndicatorSettings, deviceSelector, deviceIndicator, reportInput, reportSelector);
                AddModuleControls(moduleInfo, list, AGInterfaces.ElementType.Map, AGInterfaces.SettingsType.InputFieldsSettings, deviceSelector, deviceIndicator, null, null);
                AddModuleControls(moduleInfo, list, AGInterfaces.ElementType.Map, AGInterfaces.SettingsType.InputFieldsSettingsRuntime, deviceSelector, deviceIndicator, mapInput, mapSelector);
                AddModuleControls(moduleInfo, list, AGInterfaces.ElementType.Map, AGInterfaces.SettingsType.ElementSelectorSettings, deviceSelector, deviceIndicator, null, null);
                AddModuleControls(moduleInfo, list, AGInterfaces.ElementType.Map, AGInterfaces.SettingsType.StateIndicatorSettings, deviceSelector, deviceIndicator, mapInput, mapSelector);
                AddModuleControls(moduleInfo, list, AGInterfaces.ElementType.Track, AGInterfaces.SettingsType.InputFieldsSettings, deviceSelector, deviceIndicator, null, null);
                AddModuleControls(moduleInfo, list, AGInterfaces.ElementType.Track, AGInterfaces.SettingsType.InputFieldsSettingsRuntime, deviceSelector, deviceIndicator, trackInput, trackSelector);
                AddModuleControls(moduleInfo, list, AGInterfaces.ElementType.Track, AGInterfaces.SettingsType.ElementSelectorSettings, deviceSelector, deviceIndicator, null, null);
                AddModuleControls(moduleInfo, list, AGInterfaces.ElementType.Track, AGInterfaces.SettingsType.StateIndicatorSettings, deviceSelector, deviceIndicator, trackInput, trackSelector);
                list.Sort(new AGInterfaces.UI.ModuleControlByTypeNameComparer());

                for (int index1 = 0; index1 < list.Count; ++index1) {
                    var action = list[index1];
                    // only add one node per control type
                    var flag = false;
                    for (int index2 = 0; index2 < index1; ++index2) {
                        if (action.GetType().Name == list[index2].GetType().Name) {
                            flag = true;
                            break;
                        }
                    }
                    if (!flag)
                        count += BuildControlNodes(moduleElement, moduleTarget, moduleSource, moduleNode, action, comparer);
                }

                var waypointRuntime = moduleInfo.GetSettingsObject(null, AGInterfaces.SettingsType.InputFieldsSettingsRuntime, AGInterfaces.ElementType.Waypoint);
                var waypointIndicator = moduleInfo.GetSettingsObject(null, AGInterfaces.SettingsType.StateIndicatorSettings, AGInterfaces.ElementType.Waypoint);
                var routeRuntime = moduleInfo.GetSettingsObject(null, AGInterfaces.SettingsType.InputFieldsSettingsRuntime, AGInterfaces.ElementType.Route);
                var routeIndicator = moduleInfo.GetSettingsObject(null, AGInterfaces.SettingsType.StateIndicatorSettings, AGInterfaces.ElementType.Route);
                var reportRuntime = moduleInfo.GetSettingsObject(null, AGInterfaces.SettingsType.InputFieldsSettingsRuntime, AGInterfaces.ElementType.Report);
                var reportIndicator = moduleInfo.GetSettingsObject(null, AGInterfaces.SettingsType.StateIndicatorSettings, AGInterfaces.ElementType.Report);
                var mapRuntime = moduleInfo.GetSettingsObject(null, AGInterfaces.SettingsType.InputFieldsSettingsRuntime, AGInterfaces.ElementType.Map);
                var mapIndicator = moduleInfo.GetSettingsObject(null, AGInterfaces.SettingsType.StateIndicatorSettings, AGInterfaces.ElementType.Map);
                var trackRuntime = moduleInfo.GetSettingsObject(null, AGInterfaces.SettingsType.InputFieldsSettingsRuntime, AGInterfaces.ElementType.Track);
                var trackIndicator = moduleInfo.GetSettingsObject(null, AGInterfaces.SettingsType.StateIndicatorSettings, AGInterfaces.ElementType.Track);

                num += BuildSettingsNode(deviceSelector, global::StringResolver.Decode("", 57644), moduleElement, moduleTarget, moduleSource, moduleNode);
                num += BuildSettingsNode(deviceIndicator, global::StringResolver.Decode("", 63116), moduleElement, moduleTarget, moduleSource, moduleNode);
                num += BuildSettingsNode(waypointInput, global::StringResolver.Decode("", 60156), moduleElement, moduleTarget, moduleSource, moduleNode);
                num += BuildSettingsNode(waypointRuntime, global::StringResolver.Decode("", 57356), moduleElement, moduleTarget, moduleSource, moduleNode);
                num += BuildSettingsNode(waypointSelector, global::StringResolver.Decode("", 60136), moduleElement, moduleTarget, moduleSource, moduleNode);
                num += BuildSettingsNode(waypointIndicator, global::StringResolver.Decode("", 60565), moduleElement, moduleTarget, moduleSource, moduleNode);
                num += BuildSettingsNode(routeInput, global::StringResolver.Decode("", 60126), moduleElement, moduleTarget, moduleSource, moduleNode);
                num += BuildSettingsNode(routeRuntime, global::StringResolver.Decode("", 61881), moduleElement, moduleTarget, moduleSource, moduleNode);
                num += BuildSettingsNode(routeSelector, global::StringResolver.Decode("", 58857), moduleElement, moduleTarget, moduleSource, moduleNode);
                num += BuildSettingsNode(routeIndicator, global::StringResolver.Decode("", 59828), moduleElement, moduleTarget, moduleSource, moduleNode);
                num += BuildSettingsNode(reportInput, global::StringResolver.Decode("", 58725), moduleElement, moduleTarget, moduleSource, moduleNode);
                num += BuildSettingsNode(reportRuntime, global::StringResolver.Decode("", 62907), moduleElement, moduleTarget, moduleSource, moduleNode);
                num += BuildSettingsNode(reportSelector, global::StringResolver.Decode("", 60746), moduleElement, moduleTarget, moduleSource, moduleNode);
                num += BuildSettingsNode(reportIndicator, global::StringResolver.Decode("", 60844), moduleElement, moduleTarget, moduleSource, moduleNode);
                num += BuildSettingsNode(mapInput, global::StringResolver.Decode("", 61232), moduleElement, moduleTarget, moduleSource, moduleNode);
                num += BuildSettingsNode(mapRuntime, global::StringResolver.Decode("", 63488), moduleElement, moduleTarget, moduleSource, moduleNode);
                num += BuildSettingsNode(mapSelector, global::StringResolver.Decode("", 62399), moduleElement, moduleTarget, moduleSource, moduleNode);
                num += BuildSettingsNode(mapIndicator, global::StringResolver.Decode("", 63596), moduleElement, moduleTarget, moduleSource, moduleNode);
                num += BuildSettingsNode(trackInput, global::StringResolver.Decode("", 60888), moduleElement, moduleTarget, moduleSource, moduleNode);
                num += BuildSettingsNode(trackRuntime, global::StringResolver.Decode("", 57536), moduleElement, moduleTarget, moduleSource, moduleNode);
                num += BuildSettingsNode(trackSelector, global::StringResolver.Decode("", 58371), moduleElement, moduleTarget, moduleSource, moduleNode);
                num += BuildSettingsNode(trackIndicator, global::StringResolver.Decode("", 62869), moduleElement, moduleTarget, moduleSource, moduleNode);

                if (moduleClassInfo.Type != typeof(AutoGRAPHShell.UI.Modules.ElementSelector.GeoFenceSelector)) {
                    count += ExportForms(moduleElement, moduleTarget, moduleSource, moduleNode, assembly,
                        new System.Func<System.Type, bool>(closure.MatchesModuleFilter), comparer);
                    count += ExportControls(moduleElement, moduleTarget, moduleSource, moduleNode, assembly,
                        new System.Func<System.Type, bool>(closure.MatchesModuleFilterAlt), comparer);
                }
                count += AppendFieldNodes(moduleElement, moduleTarget, moduleSource, moduleNode, moduleInfo,
                    global::StringResolver.Decode("", 60511), global::StringResolver.Decode("", 60511), 0);

                moduleElement.SetAttribute("ModuleName", moduleClassInfo.Attribute.ModuleName);
                ++num;
                if (moduleSource != null) {
                    var attribute = moduleSource.GetAttribute("ModuleName");
                    if (!string.IsNullOrWhiteSpace(attribute))
                        moduleTarget.SetAttribute("ModuleName", attribute);
                }
                if (!string.IsNullOrWhiteSpace(moduleClassInfo.Attribute.GroupName)) {
                    moduleElement.SetAttribute(Resources.GroupNameTypeAttribute, moduleClassInfo.Attribute.GroupName);
                    if (moduleSource != null) {
                        var attribute = moduleSource.GetAttribute(Resources.GroupNameTypeAttribute);
                        if (!string.IsNullOrWhiteSpace(attribute))
                            moduleTarget.SetAttribute(Resources.GroupNameTypeAttribute, attribute);
                    }
                }
                if (!string.IsNullOrWhiteSpace(moduleClassInfo.Attribute.Description)) {
                    moduleElement.SetAttribute("Description", moduleClassInfo.Attribute.Description);
                    if (moduleSource != null) {
                        var attribute = moduleSource.GetAttribute("Description");
                        if (!string.IsNullOrWhiteSpace(attribute))
                            moduleTarget.SetAttribute("Description", attribute);
                    }
                }
                element1.AppendChild(moduleElement);
                element2.AppendChild(moduleTarget);
                moduleNode.Tag = new NodeTag(moduleElement, moduleTarget, count);
                AggregateNodeCounts(moduleNode);
                treeNode.Nodes.Add(moduleNode);
                num += count;
            }
            if (num > 0) {
                actionNodes.AppendChild(element1);
                actionElement.AppendChild(element2);
                treeNode.Tag = new NodeTag(element1, element2, num);
                AggregateNodeCounts(treeNode);
                node.Nodes.Add(treeNode);
            }
            return num;
        }
    }
}
