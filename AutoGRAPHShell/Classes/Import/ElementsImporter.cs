using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Xml.Linq;
using AGInterfaces;
using AutoGRAPHShell.Classes;
using AutoGRAPHShell.UI;
using Polenter.Serialization;

namespace AutoGRAPHShell
{
    /// <summary>
    /// Imports groups and elements from files into the element tree below a parent node: the program's exchange
    /// format (.age, the exchange items written by SharpSerializer, with their settings) and Google Earth files
    /// (.kml: folders become groups, placemarks elements). An item whose ID the tree already holds updates that node
    /// (when updating is asked for); the others become new nodes. Nothing is added to the tree here: the status lists
    /// the nodes made or changed, the caller places them. A file that can't be read (or of another kind) is logged and
    /// skipped.
    /// </summary>
    public class ElementsImporter
    {
        protected readonly GlobalSettings _globalSettings;

        protected readonly ElementType _elementType;

        private readonly Action<int> _reportProgress;

        private readonly CancellationToken _cancellationToken;

        private readonly Func<UI.Classes.GlobalSettings, int?, ElementTreeViewNode, Guid> _idGenerator;

        public ElementsImporter(GlobalSettings globalSettings, ElementType elementType, Action<int> reportProgress = null, CancellationToken cancellationToken = default(CancellationToken), Func<UI.Classes.GlobalSettings, int?, ElementTreeViewNode, Guid> idGenerator = null)
        {
            _globalSettings = globalSettings;
            _elementType = elementType;
            _reportProgress = reportProgress;
            _cancellationToken = cancellationToken;
            _idGenerator = idGenerator;
        }

        /// <summary>Sets the serial number of an imported element.</summary>
        public virtual void SetSerialNumber(ElementTreeViewNode elem, int serialNo)
        {
            elem.SerialNo = serialNo;
        }

        /// <summary>
        /// Imports the files below parent. existing holds the tree's nodes; with updateExisting an item whose ID is
        /// among them updates that node, without it such an item is skipped.
        /// </summary>
        public void Import(List<ImportFileItem> files, ElementTreeViewNode parent, IList<ElementTreeViewNode> existing, out ImportStatus status, bool updateExisting)
        {
            status = new ImportStatus();
            Dictionary<Guid, ElementTreeViewNode> byId = new Dictionary<Guid, ElementTreeViewNode>();
            foreach (ElementTreeViewNode node in existing ?? new ElementTreeViewNode[0])
                byId[node.ID] = node;
            // Items dropped onto an element go beside it, into its group.
            Guid parentId = parent == null ? Guid.Empty : parent.Type == GroupNodeType.Element ? parent.ParentID : parent.ID;
            for (int i = 0; i < files.Count; i++)
            {
                if (_cancellationToken.IsCancellationRequested)
                    break;
                ImportFileItem file = files[i];
                try
                {
                    foreach (ElementExchangeItem item in ReadItems(file))
                        ImportItem(item, parentId, byId, status, updateExisting);
                }
                catch (Exception ex)
                {
                    GlobalSettings.LogError("Import file " + Path.GetFileName(file.fileName), ex);
                }
                _reportProgress?.Invoke(100 * (i + 1) / files.Count);
            }
        }

        private IEnumerable<ElementExchangeItem> ReadItems(ImportFileItem file)
        {
            if (file.kml)
                return ReadKml(file.data);
            if (string.Equals(Path.GetExtension(file.fileName), ".age", StringComparison.OrdinalIgnoreCase))
            {
                using (MemoryStream stream = new MemoryStream(file.data))
                {
                    object read = new SharpSerializer(GlobalSettings.serializerXmlSettings).Deserialize(stream);
                    if (read is IEnumerable<ElementExchangeItem> items)
                        return items.Where(item => item.ElementType == _elementType || item.ElementType == ElementType.Undefined).ToArray();
                    return new ElementExchangeItem[0];
                }
            }
            throw new NotSupportedException(Path.GetFileName(file.fileName));
        }

        private IEnumerable<ElementExchangeItem> ReadKml(byte[] data)
        {
            XDocument document;
            using (MemoryStream stream = new MemoryStream(data))
                document = XDocument.Load(stream);
            XElement root = document.Root?.Elements().FirstOrDefault(e => e.Name.LocalName == "Document") ?? document.Root;
            return root == null ? new ElementExchangeItem[0] : KmlChildren(root);
        }

        private ElementExchangeItem[] KmlChildren(XElement container)
        {
            List<ElementExchangeItem> items = new List<ElementExchangeItem>();
            foreach (XElement element in container.Elements())
            {
                string kind = element.Name.LocalName;
                if (kind != "Folder" && kind != "Placemark")
                    continue;
                bool group = kind == "Folder";
                items.Add(new ElementExchangeItem
                {
                    ID = Guid.Empty,
                    Type = group ? GroupNodeType.Group : GroupNodeType.Element,
                    Name = element.Elements().FirstOrDefault(e => e.Name.LocalName == "name")?.Value,
                    ElementType = _elementType,
                    ImageIndex = group ? 0 : 2,
                    Childs = group ? KmlChildren(element) : new ElementExchangeItem[0]
                });
            }
            return items.ToArray();
        }

        private void ImportItem(ElementExchangeItem item, Guid parentId, Dictionary<Guid, ElementTreeViewNode> byId, ImportStatus status, bool updateExisting)
        {
            if (item.Type != GroupNodeType.Element && item.Type != GroupNodeType.Group)
                return;
            ElementTreeViewNode node;
            if (item.ID != Guid.Empty && byId.TryGetValue(item.ID, out node))
            {
                if (!updateExisting)
                    return;
                node.copySettings();
                if (!string.IsNullOrWhiteSpace(item.Name))
                    node.Name = item.Name;
                if (ApplySettings(item, node))
                    status.settingsUpdatesCount++;
            }
            else
            {
                node = new ElementTreeViewNode
                {
                    Name = string.IsNullOrWhiteSpace(item.Name) ? item.Type.ToString() : item.Name,
                    ParentID = parentId,
                    Type = item.Type,
                    ImageIndex = item.ImageIndex,
                    hue = System.Drawing.Color.FromArgb(item.hue),
                    Number = item.Number,
                    Identifier = item.Identifier,
                    SerialNo = item.SerialNo
                };
                node.ID = item.ID != Guid.Empty ? item.ID : _idGenerator != null ? _idGenerator(_globalSettings as UI.Classes.GlobalSettings, item.SerialNo, node) : Guid.NewGuid();
                ApplySettings(item, node);
                byId[node.ID] = node;
                if (node.Type == GroupNodeType.Group)
                    status.newGroupsCount++;
                else
                    status.newElementsCount++;
            }
            if (item.Type == GroupNodeType.Element && item.SerialNo.HasValue)
                SetSerialNumber(node, item.SerialNo.Value);
            if (status.modifiedGuid.Add(node.ID))
                status.modifiedElem.Add(node);
            foreach (ElementExchangeItem child in item.Childs ?? new ElementExchangeItem[0])
                ImportItem(child, node.ID, byId, status, updateExisting);
        }

        /// <summary>Hands the item's settings to the node and notes them changed for each module; true when any came.</summary>
        private bool ApplySettings(ElementExchangeItem item, ElementTreeViewNode node)
        {
            bool changed = false;
            foreach (InstalledModule module in _globalSettings?.installedModules ?? new List<InstalledModule>())
            {
                if (module?.ModuleInfo == null)
                    continue;
                string name = module.ModuleInfo.TypeFullName;
                changed |= Take(item.GrpComSettings, name, node.GrpComSettings, module, SettingsType.GrpComSettings, node);
                changed |= Take(item.GrpIndSettings, name, node.GrpIndSettings, module, SettingsType.GrpIndSettings, node);
                changed |= Take(item.ElmComSettings, name, node.ElmComSettings, module, SettingsType.ElmComSettings, node);
                changed |= Take(item.ElmIndSettings, name, node.ElmIndSettings, module, SettingsType.ElmIndSettings, node);
            }
            return changed;
        }

        private static bool Take(Dictionary<string, IAutoGRAPHSettings[]> source, string name, ElementSettingsHolder holder, InstalledModule module, SettingsType type, ElementTreeViewNode node)
        {
            if (source == null || !source.TryGetValue(name, out IAutoGRAPHSettings[] settings) || settings == null)
                return false;
            if (!holder.updateSettings(module, settings))
                return false;
            node.fixModifiedSettings(type, module);
            return true;
        }
    }

    /// <summary>A file handed to the importer: its name, its content and whether it is a Google Earth file.</summary>
    public class ImportFileItem
    {
        public readonly string fileName;

        public readonly byte[] data;

        public readonly bool kml;

        /// <summary>Takes the file's content as given, or reads it from the file when none is given.</summary>
        public ImportFileItem(string fileName, byte[] data = null)
        {
            this.fileName = fileName;
            this.data = data ?? File.ReadAllBytes(fileName);
            kml = string.Equals(Path.GetExtension(fileName), ".kml", StringComparison.OrdinalIgnoreCase);
        }
    }

    /// <summary>What an import did: the nodes made or changed, and how many groups, elements and settings updates.</summary>
    public class ImportStatus
    {
        public readonly HashSet<Guid> modifiedGuid = new HashSet<Guid>();

        public readonly List<ElementTreeViewNode> modifiedElem = new List<ElementTreeViewNode>();

        public int newGroupsCount;

        public int newElementsCount;

        public int settingsUpdatesCount;
    }
}
