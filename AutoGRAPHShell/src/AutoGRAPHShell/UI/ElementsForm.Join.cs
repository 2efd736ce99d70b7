using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using AGInterfaces;
using AGInterfaces.Classes;
using AGInterfaces.UI;
using AutoGRAPHShell.UI.Extenders;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraTab;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using KML;

namespace AutoGRAPHShell.UI
{
    /// <summary>
    /// Members the element window's parts call that none of them holds: the option tree's focus, sort and
    /// cell-editor handlers, the search box's clear button, the settings pages made for a module, the role
    /// merge of empty groups and the context an imported row is placed into the tree with.
    /// </summary>
    public partial class ElementsForm
    {
        /// <summary>Another option is focused: its pages are loaded (after a short delay, as typing in the search box does).</summary>
        private void OnOptionsNodeFocusChanged(object sender, FocusedNodeChangedEventArgs e)
        {
            UpdateSelectionState(false);
        }

        /// <summary>Another element is focused (handler the deletion detaches together with OnFocusedNodeChanged): the buttons follow the selection.</summary>
        private void ElementTree_FocusedNodeChanged(object sender, FocusedNodeChangedEventArgs e)
        {
            UpdateButtonStates(sender, e);
        }

        /// <summary>Loads the pages of the focused option at once, so the window doesn't first show its "no options" text.</summary>
        private void fillControlsWithoutErrorFlash()
        {
            UpdateSelectionState(false, true);
        }

        /// <summary>The main image settings changed: the element tree draws its images again from them.</summary>
        private void ApplyMainImageSettings()
        {
            elementTree.InvalidateNodes();
        }

        /// <summary>Whether the option belongs to the properties registry module.</summary>
        private bool IsPropertiesRegistryModule(OptionsTreeViewNode node)
        {
            return node != null && node.iModule != null && ReferenceEquals(node.iModule, AppState.AppSettings.propertiesRegistryModule);
        }

        /// <summary>The elements an Excel export of the element type writes: all elements of the window.</summary>
        private List<ElementTreeViewNode> CreateResultForXLSX()
        {
            return new List<ElementTreeViewNode>(elementNodes);
        }

        /// <summary>
        /// A group without elements gets the server's roles: each role with the server's rights where the group
        /// has none or more than the server gives.
        /// </summary>
        private void AddDefaultSecurityInfo(ref SortedDictionary<string, ServerSecurityInfo> infos)
        {
            foreach (KeyValuePair<string, ServerSecurityInfo> serverRole in serverRoles)
            {
                if (infos.TryGetValue(serverRole.Key, out ServerSecurityInfo info))
                {
                    if (info.CompareTo(serverRole.Value) > 0)
                        infos[serverRole.Value.roleName] = serverRole.Value;
                    continue;
                }
                infos.Add(serverRole.Value.roleName, serverRole.Value);
            }
        }

        /// <summary>The search box's clear button: empties the search text and filters the options again.</summary>
        private void OnSearchButtonClick(object sender, ButtonPressedEventArgs e)
        {
            pathEdit.EditValueChanged -= OnSearchTextChanged;
            pathEdit.Text = string.Empty;
            pathEdit.EditValueChanged += OnSearchTextChanged;
            OnSearchTextChanged(sender, EventArgs.Empty);
        }

        /// <summary>Options keep the order they were made in (their ids).</summary>
        private void OnOptionsCompareNodeValues(object sender, CompareNodeValuesEventArgs e)
        {
            TreeList treeList = (TreeList)sender;
            OptionsTreeViewNode first = treeList.GetDataRecordByNode(e.Node1) as OptionsTreeViewNode;
            OptionsTreeViewNode second = treeList.GetDataRecordByNode(e.Node2) as OptionsTreeViewNode;
            if (first == null || second == null)
                return;
            e.Result = first.ID.CompareTo(second.ID);
        }

        /// <summary>
        /// The serial number cell of an element is edited with the spin editor, read-only where the element's
        /// serial number may not be changed; names and other cells with the text editor.
        /// </summary>
        private void OnElementCustomNodeCellEdit(object sender, GetCustomNodeCellEditEventArgs e)
        {
            ElementTreeViewNode node = GetElementNode(e.Node);
            if (node == null)
                return;
            if (e.Column == serialNoColumn)
                e.RepositoryItem = node.Type == GroupNodeType.Group || !canSetSerialNumber(node.SerialNo) ? readOnlySpinEdit : spinEditTemplate;
            else if (e.Column == nameColumn)
                e.RepositoryItem = textEditTemplate;
        }

        /// <summary>
        /// One settings page per module control of the kind: translated from the module's description, enabled
        /// only with full rights, hidden below read-only rights. Template kinds take the controls of the settings
        /// group; the other kinds need an element settings group.
        /// </summary>
        private IEnumerable<XtraTabPage> CreateTabPages(IEnumerable<ModuleControl> controls, AutoGRAPHShell.InstalledModule module,
            SortedDictionary<string, ServerSecurityInfo> securityInfos, SettingsType settingsType, int groupIndex, int elementIndex)
        {
            if (controls == null || module == null)
                yield break;

            XmlElement moduleXml = module.ModuleInfo.xmlElement;
            Classes.InstalledModule uiModule = module as Classes.InstalledModule;

            foreach (ModuleControl control in controls)
            {
                if (control == null)
                    continue;
                bool isTemplate = settingsType == SettingsType.TemplatePreferences || settingsType == SettingsType.TemplateLayout;
                if (isTemplate ? control.SettingsGroupIndex != groupIndex : elementIndex < 0)
                    continue;

                if (moduleXml != null)
                    TranslateExtendersUi.ApplyFormTranslation(control, moduleXml.SelectSingleNode(control.GetType().Name) as XmlElement, true);

                SecurityLevel level = administration.IsFullAccess(securityInfos) || uiModule == null
                    ? SecurityLevel.ReadWrite
                    : uiModule.GetMinimumSecurityLevel(securityInfos.Keys.ToArray(), SelectedElementType, settingsType, control.GetType());
                control.Enabled = level == SecurityLevel.ReadWrite;

                yield return new XtraTabPage
                {
                    Text = control.Text,
                    Tag = new ModuleSettingsContext(control, settingsType),
                    Padding = new Padding(8),
                    PageVisible = level >= SecurityLevel.ReadOnly,
                    ImageIndex = isTemplate ? -1 : 0
                };
            }
        }

        /// <summary>
        /// What an imported row (of a file or of the devices a server allows) is placed into the element tree with,
        /// and what placing it did: made a group (IsFirstFlag), made an element (IsSecondFlag) or moved or renumbered
        /// an element (IsThirdFlag). The Assign methods run on the window's thread.
        /// </summary>
        private sealed class ImportSaveContext
        {
            public ElementsForm Owner;
            public HandlerThreadPrms HandlerParams;
            public Dictionary<string, string> attributes;
            public int order;
            public string kmlText;
            public string name;
            public string description;
            public double valueOne;
            public double valueTwo;
            public double valueThree;
            public double valueFour;
            public List<List<KMLSinglePoint>> pointGroups;
            public List<List<KMLSinglePoint>> outlineGroups;
            public int count;
            public Dictionary<string, KMLStyle> styles;
            public string styleName;
            public Color fillColor;
            public Color lineColor;
            public bool IsFirstFlag;
            public bool IsSecondFlag;
            public bool IsThirdFlag;
            public TreeListNode createdNode;

            /// <summary>Places a row of a KML file: named by its placemark text when the row names nothing.</summary>
            public void AssignNodeFromFile()
            {
                if (string.IsNullOrWhiteSpace(name))
                    name = kmlText;
                AssignNodeFromElement();
            }

            /// <summary>
            /// Places a row: the element or group with the row's ID is found (and moved under the row's parent,
            /// renumbered with the row's serial number) or made under the import's target group.
            /// </summary>
            public void AssignNodeFromElement()
            {
                int serialNo = order > 0 ? order : 0;
                if (serialNo == 0 && attributes != null && attributes.TryGetValue("SerialNo", out string serialText))
                    int.TryParse(serialText, out serialNo);
                createdNode = Owner.ImportNode(HandlerParams.parentNode, attributes ?? new Dictionary<string, string>(), name, serialNo, styleName,
                    out bool isGroup, out bool isNew, out bool changed);
                if (isNew && createdNode != null)
                    isGroup = Owner.GetElementNode(createdNode).Type == GroupNodeType.Group;
                IsFirstFlag = isNew && isGroup;
                IsSecondFlag = isNew && !isGroup;
                IsThirdFlag = changed;
            }
        }
    }
}
