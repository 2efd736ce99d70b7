using System;
using System.Collections.Generic;
using System.Linq;
using AGInterfaces;
using AutoGRAPHShell.Classes;

namespace AutoGRAPHShell.UI.Extenders
{
    /// <summary>The options the element window lists for an element type, and the one to focus on opening.</summary>
    public class GetModuleOptionsResult
    {
        public GetModuleOptionsResult(List<OptionsTreeViewNode> nodes, OptionsTreeViewNode focusedNode)
        {
            Nodes = nodes;
            FocusedNode = focusedNode;
        }

        public List<OptionsTreeViewNode> Nodes { get; }

        public OptionsTreeViewNode FocusedNode { get; }
    }

    public static partial class InstalledModuleExtenders
    {
        private static readonly char[] optionPathSeparator = { '|' };

        /// <summary>
        /// The options of the element type's settings, as the options window lists the shell's: per module class
        /// the element settings common to its modules (SettingsType.ElementType), per module its own element
        /// settings (SettingsType.ModuleType, under the class's option), one option per settings group the
        /// settings describe ("group|text|keywords"; a group name makes a grouping option the options stand under).
        /// Modules are listed in InstalledModuleComparer order; onlyModules (when given) limits them. The focused
        /// option is the one the store remembers (class, module and settings group).
        /// </summary>
        public static GetModuleOptionsResult getOptionsTree(IEnumerable<AutoGRAPHShell.InstalledModule> modules, ElementType elementType,
            ICollection<AutoGRAPHShell.InstalledModule> onlyModules, Dictionary<Guid, ElementTreeViewNode> nodesByGuid, OptionsFormStore store,
            ElementTreeViewNode focusedElement)
        {
            List<OptionsTreeViewNode> nodes = new List<OptionsTreeViewNode>();
            OptionsTreeViewNode focused = null;
            List<Classes.InstalledModule> sorted = (modules ?? Enumerable.Empty<AutoGRAPHShell.InstalledModule>())
                .OfType<Classes.InstalledModule>()
                .Where(module => onlyModules == null || onlyModules.Contains(module))
                .ToList();
            sorted.Sort(new InstalledModuleComparer());

            int id = 1;
            Classes.ModuleClassInfo previousClass = null;
            OptionsTreeViewNode classNode = null;
            foreach (Classes.InstalledModule module in sorted)
            {
                if (previousClass != module.ModuleInfo)
                {
                    previousClass = module.ModuleInfo;
                    classNode = null;
                    string[] paths = GetOptionPaths(module, SettingsType.ElementType, elementType, module.ModuleInfo.ModuleName);
                    for (int groupIndex = 0; paths != null && groupIndex < paths.Length; groupIndex++)
                    {
                        classNode = AddOption(nodes, paths[groupIndex], null, ref id, module, SettingsType.ElementType, groupIndex, classNode);
                        if (store != null && groupIndex == store.settingsGroupIndex && module.ModuleInfo.TypeName == store.selectedClassName && store.selectedModuleName == null)
                            focused = classNode;
                    }
                }

                string caption = sorted.Count(other => other.ModuleInfo == module.ModuleInfo) > 1 ? module.Caption + " - " + module.Name : module.Caption;
                string[] modulePaths = GetOptionPaths(module, SettingsType.ModuleType, elementType, caption)
                    ?? GetOptionPaths(module, SettingsType.IndependentElement, elementType, caption);
                OptionsTreeViewNode moduleNode = null;
                for (int groupIndex = 0; modulePaths != null && groupIndex < modulePaths.Length; groupIndex++)
                {
                    moduleNode = AddOption(nodes, modulePaths[groupIndex], classNode, ref id, module, SettingsType.ModuleType, groupIndex, moduleNode);
                    if (store != null && groupIndex == store.settingsGroupIndex && module.ModuleInfo.TypeName == store.selectedClassName && module.Name == store.selectedModuleName)
                        focused = moduleNode;
                }
            }

            if (focused == null && store != null && store.selectedClassName != null)
                focused = nodes.FirstOrDefault(node => node.Type != SettingsType.None && node.iModule.ModuleInfo.TypeName == store.selectedClassName);
            return new GetModuleOptionsResult(nodes, focused);
        }

        /// <summary>
        /// The settings groups the module's element settings of the kind describe; the fallback text when they
        /// describe none; null when the module has no such settings (or fails to make them).
        /// </summary>
        private static string[] GetOptionPaths(Classes.InstalledModule module, SettingsType type, ElementType elementType, string fallback)
        {
            IAutoGRAPHSettings[] settings;
            try
            {
                settings = module.Module.GetSettingsObject(module.GetShellProvider(elementType), type, elementType);
            }
            catch (Exception ex)
            {
                AutoGRAPHShell.Classes.GlobalSettings.LogError("InstalledModuleExtenders.getOptionsTree", ex);
                return null;
            }
            if (settings == null)
                return null;
            string[] descriptions = settings.Where(s => s?.Descriptions != null).SelectMany(s => s.Descriptions).ToArray();
            return descriptions.Length > 0 ? descriptions : new[] { fallback };
        }

        private static OptionsTreeViewNode AddOption(List<OptionsTreeViewNode> nodes, string path, OptionsTreeViewNode settingsParent, ref int id,
            Classes.InstalledModule module, SettingsType type, int groupIndex, OptionsTreeViewNode previous)
        {
            string[] parts = path.Split(optionPathSeparator);
            OptionsTreeViewNode grouping = null;
            string text = parts[0];
            if (parts.Length >= 2)
            {
                text = parts[1];
                if (!string.IsNullOrWhiteSpace(parts[0]))
                {
                    grouping = nodes.LastOrDefault(node => node.Type == SettingsType.None && node.Text == parts[0]);
                    if (grouping == null)
                        nodes.Add(grouping = new OptionsTreeViewNode(parts[0], null, 0, null, 0, id++, module, SettingsType.None, -1, null));
                }
            }
            OptionsTreeViewNode option = new OptionsTreeViewNode(text, parts.Length >= 3 ? parts[2] : null, 1, settingsParent,
                grouping != null ? grouping.ID : 0, id++, module, type, groupIndex, previous);
            nodes.Add(option);
            return option;
        }
    }
}
