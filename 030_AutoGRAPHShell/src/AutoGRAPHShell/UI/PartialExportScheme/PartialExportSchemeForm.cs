/*
 * Shows devices, geofences, drivers, implements and tasks in five checkable trees and raises
 * Export with the IDs checked in each tree. The layout groups in the content area behave as an
 * accordion: expanding one collapses the others, and expanded groups are stretched to the content
 * area's client size whenever the form or content resizes. Each tree's check-count change rewrites
 * its own group caption. Form size lives in a static field, so it is restored in the constructor
 * and saved on closing across every instance in the process.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using AGInterfaces;
using AGInterfaces.Extenders;
using AGInterfaces.UI.Extenders;
using AutoGRAPHShell.Classes;
using AutoGRAPHShell.Extenders;
using AutoGRAPHShell.Modules.MainImageSelector;
using AutoGRAPHShell.UI.Controls;
using AutoGRAPHShell.UI.Extenders;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;

namespace AutoGRAPHShell.UI.PartialExportScheme
{
    public partial class PartialExportSchemeForm : XtraForm
    {
        public PartialExportSchemeForm()
        {
            InitializeComponent();
            // Applied after InitializeComponent so the remembered size overrides the designer
            // size.
            Size = SavedSize;
        }

        #region Controls
        System.ComponentModel.IContainer components;
        SimpleButton _btnExport;
        LayoutControl _lcForm;
        LayoutControl _lcContent;
        LayoutControlGroup _lcgFormRoot;
        LayoutControlGroup _lciGeoSelector;
        LayoutControlGroup _lciDeviceSelector;
        LayoutControlGroup _lciDriverSelector;
        LayoutControlGroup _lciImplementSelector;
        LayoutControlGroup _lciTaskSelector;
        LayoutControlGroup _lcgContentRoot;
        LayoutControlItem _lciContent;
        LayoutControlItem _lciExport;
        EmptySpaceItem _esiButtons;
        ElementsTreeList tlElements;
        LayoutControlItem _lciElements;
        ElementsTreeList _tlTasks;
        ElementsTreeList _tlImplements;
        ElementsTreeList tlDrivers;
        ElementsTreeList _tlGeoFences;
        LayoutControlItem _lciTasks;
        LayoutControlItem _lciImplements;
        LayoutControlItem _lciDrivers;
        LayoutControlItem _lciGeoFences;
        #endregion

        #region Properties
        /// <summary>
        /// Static and shared by all instances, starting at 550 by 550 until a form closes with
        /// another size.
        /// </summary>
        static Size savedSize = new Size(550, 550);
        public static Size SavedSize {get => savedSize; set => savedSize = value;}

        /// <summary>
        /// Format string for group captions, where {0} is the checked count and {1} the total node
        /// count of that tree.
        /// </summary>
        [Translatable]
        public string str_CaptionSelected = "Выбрано: {0} из {1}";
        /// <summary>
        /// Caption prefixes, joined with ": " in front of the formatted count in the
        /// CheckedItemsCountChanged handlers.
        /// </summary>
        string _deviceCaptionStart = "";
        string _geofenceCaptionStart = "";
        string _driverCaptionStart = "";
        string _implementCaptionStart = "";
        string _taskCaptionStart = "";
        /// <summary>
        /// Raised through OnExport when the choose action fires, carrying the checked IDs of all
        /// five trees.
        /// </summary>
        public event EventHandler<PartialExportEventArgs> Export;
        #endregion
        
        #region DialogEventHandlers
        /// <summary>
        /// Expands the root nodes of every tree before checking. The device tree checks only its
        /// roots, while the other four check every node.
        /// </summary>
        void _mnChooseAll_Click(object sender, EventArgs e)
        {
            tlElements.ExpandRootNodes();
            _tlGeoFences.ExpandRootNodes();
            tlDrivers.ExpandRootNodes();
            _tlImplements.ExpandRootNodes();
            _tlTasks.ExpandRootNodes();
            tlElements.CheckRoots();
            _tlGeoFences.CheckAll();
            tlDrivers.CheckAll();
            _tlImplements.CheckAll();
            _tlTasks.CheckAll();
        }
        /// <summary>
        /// Stores the closing size so the next instance opens at the same size.
        /// </summary>
        void PartialExportSchemeForm_FormClosing(object sender, FormClosingEventArgs e)
        {
		    SavedSize = Size;
        }
        /// <summary>
        /// Acts only while the group is not yet marked expanded. It collapses every other top-level
        /// group in the content root and sizes this one to the content's client area.
        /// </summary>
        void _lcGroupExpand(object sender, LayoutGroupEventArgs e)
        {
            var baseGroup = e;
            if (!baseGroup.Group.Expanded)
            {
                foreach (var item in _lcContent.Root.Items.OfType<LayoutControlGroup>().Where(x => x != baseGroup.Group))
                    item.Expanded = false;
                _lcGroupExpand(baseGroup.Group);
            }
        }

        /// <summary>
        /// Both resize handlers refit the currently expanded groups to the new client size.
        /// </summary>
        void _OnControl_Resize(object sender, EventArgs e)
		{
			_lcGroupExpand();
        }

        void _OnContent_Resize(object sender, EventArgs e)
        {
            _lcGroupExpand();
        }

        /// <summary>
        /// Updates the device group caption. For example, 3 checked nodes out of 10 in DataSource
        /// yields the prefix, then ": ", then the format filled with 3 and 10.
        /// </summary>
        private void tl_CheckedItemsCountChanged(object sender, EventArgs e)
        {
            var tl = (ElementsTreeList)sender;
            _lciDeviceSelector.Text = string.Join(": ", new[] {_deviceCaptionStart, string.Format(str_CaptionSelected, tl.CheckedItemsCount, tl.DataSource.Count)});
        }
        private void tlGeo_CheckedItemsCountChanged(object sender, EventArgs e)
        {
            var tl = (ElementsTreeList)sender;
            _lciGeoSelector.Text = string.Join(": ", new[] {_geofenceCaptionStart, string.Format(str_CaptionSelected, tl.CheckedItemsCount, tl.DataSource.Count)});
        }
        private void tlDriver_CheckedItemsCountChanged(object sender, EventArgs e)
        {
            var tl = (ElementsTreeList)sender;
            _lciDriverSelector.Text = string.Join(": ", new[] {_driverCaptionStart, string.Format(str_CaptionSelected, tl.CheckedItemsCount, tl.DataSource.Count)});
        }
        private void tlImplements_CheckedItemsCountChanged(object sender, EventArgs e)
        {
            var tl = (ElementsTreeList)sender;
            _lciImplementSelector.Text = string.Join(": ", new[] {_implementCaptionStart, string.Format(str_CaptionSelected, tl.CheckedItemsCount, tl.DataSource.Count)});
        }
        private void tlTasks_CheckedItemsCountChanged(object sender, EventArgs e)
        {
            var tl = (ElementsTreeList)sender;
            _lciTaskSelector.Text = string.Join(": ", new[] {_taskCaptionStart, string.Format(str_CaptionSelected, tl.CheckedItemsCount, tl.DataSource.Count)});
        }
        #endregion

        #region Helpers
        /// <summary>
        /// Looks only at top-level groups of the content root that are currently expanded.
        /// </summary>
        void _lcGroupExpand()
        {
            foreach (var item in _lcContent.Root.Items.OfType<LayoutControlGroup>().Where(x => x.Expanded))
                _lcGroupExpand(item);
        }

        /// <summary>
        /// DataSource is assigned even when null, so an empty type clears the tree before
        /// returning. Otherwise nodes are indexed by ID, and ToDictionary throws on duplicate IDs.
        /// The indexer [1] runs only when the module image list is not null, and the tree's select
        /// images come from the resulting collection or null.
        /// </summary>
        void _fillElementsView(ElementsTreeList tl)
        {
            var nodes = _fillElementsView(tl.ElementType);
            tl.DataSource = nodes;
            if (nodes == null) return;

            var nodeLookup = nodes.ToDictionary(x => x.ID);
            var images = AppStartup.AppSettings.GetModuleImages(tl.ElementType)?[1];
            ImageCollection imageCopy = images != null ? images.createCopy() : null;
            ElementTreeViewNode.SetImageIndexes(nodes, tl.ElementType,
                (eType, id) => _getMainImageProps(nodeLookup, eType, id), imageCopy);
            tl.SelectImageList = GraphicsExtenders.ToDEImageCollection(imageCopy);
        }
        /// <summary>
        /// Reads the elements of the given type from the app settings as a container and converts
        /// their nodes into tree view nodes.
        /// </summary>
        IList<ElementTreeViewNode> _fillElementsView(ElementType eType)
        {
            var elemNodes = ((ElementsContainerBase)AppStartup.AppSettings).GetElements(eType, true).Nodes;
            return AppStartup.AppSettings.elementNodesToElementTreeViewNodeList(eType, elemNodes);
        }

        /// <summary>
        /// Returns null when no main image selector module is installed, when no settings are
        /// found, or when the first setting is not GrpElmComSettings. The node lookup lets settings
        /// be resolved with inheritance, and the inherited flag is not used.
        /// </summary>
        MainImageProps _getMainImageProps(Dictionary<Guid, ElementTreeViewNode> nodes, ElementType eType, Guid id)
        {
            if (AppStartup.AppSettings.mainImageSelectorModule == null) return null;
            bool inherited;
            var settings = InstalledModuleExtenders.getGroupableCommonSettings(
                AppStartup.AppSettings.mainImageSelectorModule, id, InheritType.Inherited, null, nodes, true, out inherited);
            if (settings == null || settings.Length < 1) return null;
            var imageSettings = settings[0] as GrpElmComSettings;
            return imageSettings == null ? null : imageSettings.mainImage;
        }

        /// <summary>
        /// A null group is ignored. Otherwise the group takes the full client size of the content
        /// layout.
        /// </summary>
        void _lcGroupExpand(BaseLayoutItem group)
        {
            if (group == null) return;
            group.Size = _lcContent.ClientSize;
        }
        #endregion

        /// <summary>
        /// Collects the checked IDs of each tree. The constructor order is devices, geofences,
        /// drivers, implements, tasks, so list4 (geofences) goes second.
        /// </summary>
        void _image_Choosed(object sender, EventArgs e)
        {
            var list1 = tlElements.GetCheckedElements();
            var list2 = tlDrivers.GetCheckedElements();
            var list3 = _tlImplements.GetCheckedElements();
            var list4 = _tlGeoFences.GetCheckedElements();
            var list5 = _tlTasks.GetCheckedElements();
            OnExport(new PartialExportEventArgs(list1, list4, list2, list3, list5));
        }

        /// <summary>
        /// The null-conditional invoke makes this a no-op when nobody subscribes.
        /// </summary>
        protected virtual void OnExport(PartialExportEventArgs e)
        { Export?.Invoke(this, e); }
        /// <summary>
        /// Disposes designer components only when called from Dispose, not from a finalizer.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }
    }

    /// <summary>
    /// Holds five ID arrays, one per element kind. The arrays are stored as passed, and the
    /// properties return those same references.
    /// </summary>
    public class PartialExportEventArgs : EventArgs
    {
        readonly Guid[] devices; readonly Guid[] geofences; readonly Guid[] drivers; readonly Guid[] implements; readonly Guid[] tasks;

        public Guid[] Devices => devices;
        public Guid[] Geofences => geofences;
        public Guid[] Drivers => drivers;
        public Guid[] Implements => implements;
        public Guid[] Tasks => tasks;

        public PartialExportEventArgs(Guid[] devices, Guid[] geofences, Guid[] drivers, Guid[] implements, Guid[] tasks)
        {
            this.devices = devices;
            this.geofences = geofences;
            this.drivers = drivers;
            this.implements = implements;
            this.tasks = tasks;
        }
    }
}
