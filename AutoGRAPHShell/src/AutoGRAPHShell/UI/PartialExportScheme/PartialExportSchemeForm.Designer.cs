using System.Drawing;
using System.Windows.Forms;
using AGInterfaces;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout;

namespace AutoGRAPHShell.UI.PartialExportScheme
{
    // Neither copy of the form holds its designer part: laid out here from the fields and handlers the form uses.
    // The five element lists stand in foldable groups of one content layout, one group unfolded at a time
    // (_lcGroupExpand); the export button under them raises Export with the checked elements.
    partial class PartialExportSchemeForm
    {
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            _lcForm = new LayoutControl();
            _lcContent = new LayoutControl();
            _lcgFormRoot = new LayoutControlGroup();
            _lcgContentRoot = new LayoutControlGroup();
            _lciContent = new LayoutControlItem();
            _lciExport = new LayoutControlItem();
            _esiButtons = new EmptySpaceItem();
            _btnExport = new SimpleButton();
            _lciDeviceSelector = new LayoutControlGroup();
            _lciGeoSelector = new LayoutControlGroup();
            _lciDriverSelector = new LayoutControlGroup();
            _lciImplementSelector = new LayoutControlGroup();
            _lciTaskSelector = new LayoutControlGroup();
            tlElements = new ElementsTreeList();
            _tlGeoFences = new ElementsTreeList();
            tlDrivers = new ElementsTreeList();
            _tlImplements = new ElementsTreeList();
            _tlTasks = new ElementsTreeList();
            _lciElements = new LayoutControlItem();
            _lciGeoFences = new LayoutControlItem();
            _lciDrivers = new LayoutControlItem();
            _lciImplements = new LayoutControlItem();
            _lciTasks = new LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)_lcForm).BeginInit();
            _lcForm.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)_lcContent).BeginInit();
            _lcContent.SuspendLayout();
            SuspendLayout();

            // element lists
            InitializeElementsList(tlElements, "tlElements", ElementType.Device, tl_CheckedItemsCountChanged);
            InitializeElementsList(_tlGeoFences, "_tlGeoFences", ElementType.GeoFence, tlGeo_CheckedItemsCountChanged);
            InitializeElementsList(tlDrivers, "tlDrivers", ElementType.Driver, tlDriver_CheckedItemsCountChanged);
            InitializeElementsList(_tlImplements, "_tlImplements", ElementType.Implement, tlImplements_CheckedItemsCountChanged);
            InitializeElementsList(_tlTasks, "_tlTasks", ElementType.Task, tlTasks_CheckedItemsCountChanged);

            // _lcContent: the group headers one under another, the unfolded group's list below them
            _lcContent.AllowCustomization = false;
            _lcContent.Name = "_lcContent";
            _lcContent.Root = _lcgContentRoot;
            _lcContent.Size = new Size(530, 470);
            _lcContent.Controls.Add(tlElements);
            _lcContent.Controls.Add(_tlGeoFences);
            _lcContent.Controls.Add(tlDrivers);
            _lcContent.Controls.Add(_tlImplements);
            _lcContent.Controls.Add(_tlTasks);
            _lcContent.GroupExpandChanging += _lcGroupExpand;
            _lcContent.Resize += _OnContent_Resize;
            _lcgContentRoot.GroupBordersVisible = false;
            _lcgContentRoot.TextVisible = false;
            _lcgContentRoot.Name = "_lcgContentRoot";
            _lcgContentRoot.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            _lcgContentRoot.Size = new Size(530, 470);
            _lcgContentRoot.Items.AddRange(new BaseLayoutItem[] {
                _lciDeviceSelector, _lciGeoSelector, _lciDriverSelector, _lciImplementSelector, _lciTaskSelector });
            InitializeSelectorGroup(_lciDeviceSelector, "_lciDeviceSelector", "Devices", 0, _lciElements, "_lciElements", tlElements, true);
            InitializeSelectorGroup(_lciGeoSelector, "_lciGeoSelector", "Geofences", 1, _lciGeoFences, "_lciGeoFences", _tlGeoFences, false);
            InitializeSelectorGroup(_lciDriverSelector, "_lciDriverSelector", "Drivers", 2, _lciDrivers, "_lciDrivers", tlDrivers, false);
            InitializeSelectorGroup(_lciImplementSelector, "_lciImplementSelector", "Implements", 3, _lciImplements, "_lciImplements", _tlImplements, false);
            InitializeSelectorGroup(_lciTaskSelector, "_lciTaskSelector", "Tasks", 4, _lciTasks, "_lciTasks", _tlTasks, false);

            // _btnExport
            _btnExport.Name = "_btnExport";
            _btnExport.Size = new Size(96, 22);
            _btnExport.Text = "Export";
            _btnExport.Click += _image_Choosed;

            // _lcForm: the content over the button row
            _lcForm.AllowCustomization = false;
            _lcForm.Dock = DockStyle.Fill;
            _lcForm.Name = "_lcForm";
            _lcForm.Root = _lcgFormRoot;
            _lcForm.Controls.Add(_lcContent);
            _lcForm.Controls.Add(_btnExport);
            _lcForm.Resize += _OnControl_Resize;
            _lcgFormRoot.GroupBordersVisible = false;
            _lcgFormRoot.TextVisible = false;
            _lcgFormRoot.Name = "_lcgFormRoot";
            _lcgFormRoot.Items.AddRange(new BaseLayoutItem[] { _lciContent, _esiButtons, _lciExport });
            _lciContent.Control = _lcContent;
            _lciContent.Name = "_lciContent";
            _lciContent.TextVisible = false;
            _lciContent.Location = new Point(0, 0);
            _lciContent.Size = new Size(534, 474);
            _esiButtons.Name = "_esiButtons";
            _esiButtons.Location = new Point(0, 474);
            _esiButtons.Size = new Size(434, 30);
            _lciExport.Control = _btnExport;
            _lciExport.Name = "_lciExport";
            _lciExport.TextVisible = false;
            _lciExport.Location = new Point(434, 474);
            _lciExport.Size = new Size(100, 30);

            // PartialExportSchemeForm
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(534, 504);
            Controls.Add(_lcForm);
            MinimizeBox = false;
            Name = "PartialExportSchemeForm";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Partial export";
            FormClosing += PartialExportSchemeForm_FormClosing;
            Load += PartialExportSchemeForm_Load;
            ((System.ComponentModel.ISupportInitialize)_lcContent).EndInit();
            _lcContent.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)_lcForm).EndInit();
            _lcForm.ResumeLayout(false);
            ResumeLayout(false);
        }

        private const int selectorHeaderHeight = 22;

        private static void InitializeElementsList(ElementsTreeList list, string name, ElementType elementType, System.EventHandler checkedItemsChanged)
        {
            list.Name = name;
            list.ElementType = elementType;
            list.CheckedItemsChanged += checkedItemsChanged;
        }

        /// <summary>A foldable group whose header is the index-th in the column; its list fills the room below all headers.</summary>
        private void InitializeSelectorGroup(LayoutControlGroup group, string name, string text, int index, LayoutControlItem item, string itemName,
            ElementsTreeList list, bool expanded)
        {
            group.Name = name;
            group.Text = text;
            group.ExpandButtonVisible = true;
            group.Expanded = expanded;
            group.Location = new Point(0, index * selectorHeaderHeight);
            group.Size = new Size(530, selectorHeaderHeight);
            group.Items.Add(item);
            item.Control = list;
            item.Name = itemName;
            item.TextVisible = false;
            item.Location = new Point(0, 5 * selectorHeaderHeight);
            item.Size = new Size(530, 470 - 5 * selectorHeaderHeight);
        }
    }
}
