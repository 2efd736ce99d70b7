/*
 * Runs a sheet with two editable grids of image layers, one for background images and one for
 * foreground images, each row an ElementImageProps. ApplyImages must supply the image collections
 * before Load runs, because Load builds the image pick lists from them and then binds both grids
 * to the two private lists. When the settings are read, controlProperties fills the operator combo
 * lists from the shell's device parameters and appends the stored rows. When the settings are
 * written, controlSettings copies the rows back. Key, new-row and button events go to shared
 * helpers that delete rows.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using AGInterfaces;
using AGInterfaces.UI;
using AGInterfaces.UI.Extenders;
using AutoGRAPHShell.Modules.ElementSelector;
using AutoGRAPHShell.UI.Extenders;

namespace AutoGRAPHShell.UI.Modules.ElementSelector
{
    public partial class ElementSelectorGrpComOptImagesSheet : ModuleControl
    {
        /// <summary>
        /// These lists are bound to the grids in Load, so grid edits land here, and controlSettings
        /// reads them when it writes the settings.
        /// </summary>
        private List<ElementImageProps> backgroundImageSheetsSource = new List<ElementImageProps>();
        private List<ElementImageProps> foregroundImageSheetsSource = new List<ElementImageProps>();

        public ElementSelectorGrpComOptImagesSheet()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Needs at least two background images and one foreground image, because of the fixed
        /// Keys[1] and Keys[0] lookups and the array sizes computed from Count.
        /// </summary>
        private void ElementSelectorGrpComOptRng_Load(object sender, EventArgs e)
        {
            // ApplyImages must have set SmallImages first, or the Images access here throws.
            DevExpress.Utils.ImageCollection imageCollection = (DevExpress.Utils.ImageCollection)this.ricbBackImage.SmallImages;
            // Background index 0 is never offered, so the array holds Count - 1 items: the
            // "(Fundo)" entry from index 1, then indices 2 onward, one item each. For example, 5
            // images give 1 + 3 = 4 items.
            DevExpress.XtraEditors.Controls.ImageComboBoxItem[] imageComboBoxItemArray 
                = new DevExpress.XtraEditors.Controls.ImageComboBoxItem[imageCollection.Images.Count - 1];

            int num = 0;
            imageComboBoxItemArray[num++] 
                = new DevExpress.XtraEditors.Controls.ImageComboBoxItem("(" + this.str_background + ")", imageCollection.Images.Keys[1], 1);

            // Each item stores the image key as its value and shows the key without its extension,
            // so "arrow.png" is listed as "arrow".
            for (int i = 2; i < imageCollection.Images.Count; ++i)
                imageComboBoxItemArray[num++] 
                    = new DevExpress.XtraEditors.Controls.ImageComboBoxItem(Path.ChangeExtension(imageCollection.Images.Keys[i], null), imageCollection.Images.Keys[i], i);

            this.ricbBackImage.Items.AddRange(imageComboBoxItemArray);
            ((DevExpress.XtraEditors.Repository.RepositoryItemLookUpEditBase)this.repositoryItemLookUpEdit2).DataSource = this.operatorLookUpEditItems;
            this.repositoryItemLookUpEdit2.DropDownRows = this.operatorLookUpEditItems.Length;

            imageCollection = (DevExpress.Utils.ImageCollection)this.ricbForeImage.SmallImages;
            // Foreground keeps index 0 as the "(Nenhuma)" entry, so this array has exactly Count
            // items.
            imageComboBoxItemArray 
                = new DevExpress.XtraEditors.Controls.ImageComboBoxItem[imageCollection.Images.Count];

            num = 0;
            imageComboBoxItemArray[num++]
                = new DevExpress.XtraEditors.Controls.ImageComboBoxItem("(" + this.str_none + ")", imageCollection.Images.Keys[0], 0);

            for (int i = 1; i < imageCollection.Images.Count; ++i)
                imageComboBoxItemArray[num++]
                    = new DevExpress.XtraEditors.Controls.ImageComboBoxItem(Path.ChangeExtension(imageCollection.Images.Keys[i], null), imageCollection.Images.Keys[i], i);

            this.ricbForeImage.Items.AddRange(imageComboBoxItemArray);
            ((DevExpress.XtraEditors.Repository.RepositoryItemLookUpEditBase)this.repositoryItemLookUpEdit1).DataSource = this.operatorLookUpEditItems;
            this.repositoryItemLookUpEdit1.DropDownRows = this.operatorLookUpEditItems.Length;

            this.backImagesBindingSource.DataSource = this.backgroundImageSheetsSource;
            this.foreImagesBindingSource.DataSource = this.foregroundImageSheetsSource;
        }

        /// <summary>
        /// Load reads only the SmallImages keys; the large collections are assigned to the editors
        /// but are not read in this class.
        /// </summary>
        internal void ApplyImages(ImagesContainer values)
        {
            this.ricbBackImage.SmallImages = values.smallBackImages.ToDEImageCollection();
            this.ricbForeImage.SmallImages = values.smallForeImages.ToDEImageCollection();
            this.ricbForeImage.LargeImages = values.largeForeImages.ToDEImageCollection();
            this.ricbBackImage.LargeImages = values.largeBackImages.ToDEImageCollection();
        }

        /// <summary>
        /// An empty row list is written out as null, not as an empty array.
        /// </summary>
        private void controlSettings(object sender, ControlSettingsEventArgs e)
        {
            if (!(e.SettingsObject is BackForeImagesSettings backForeImagesSettings))
                return;

            backForeImagesSettings.backgroundImages = this.backgroundImageSheetsSource.Count > 0 ? this.backgroundImageSheetsSource.ToArray() : null;
            backForeImagesSettings.foregroundImages = this.foregroundImageSheetsSource.Count > 0 ? this.foregroundImageSheetsSource.ToArray() : null;
        }

        /// <summary>
        /// The settings object must be BackForeImagesSettings; any other object is ignored.
        /// </summary>
        private void controlProperties(object sender, ControlSettingsEventArgs e)
        {
            if (!(e.SettingsObject is BackForeImagesSettings settingsObject))
                return;

            Dictionary<ModuleInfo, DevPrmsGroupInfo[]> deviceDataHandlers 
                = ((IAutoGRAPHShell)e.ShellProvider).GetDeviceDataHandlersDevPrmInfo(e.Guid, DevPrmsType.OutputImageVisibility, ImagesSize.Small);
            
            if (deviceDataHandlers != null)
            {
                // A SortedSet drops duplicate parameter names reported by several modules and
                // keeps the combo lists sorted.
                SortedSet<string> source = new SortedSet<string>();

                foreach (KeyValuePair<ModuleInfo, DevPrmsGroupInfo[]> keyValuePair in deviceDataHandlers)
                {
                    for (int i = 0; i < keyValuePair.Value.Length; ++i)
                    {
                        DevPrmsGroupInfo devPrmsGroupInfo = keyValuePair.Value[i];

                        // A plain parameter is tested directly, while a group contributes its
                        // members. Both paths accept the same eight scalar return types.
                        if (devPrmsGroupInfo is DevPrmInfo)
                        {
                            DevPrmInfo devPrmInfo = (DevPrmInfo)devPrmsGroupInfo;
                            
                            if (devPrmInfo.returnType == ReturnType.String || devPrmInfo.returnType == ReturnType.Boolean || (devPrmInfo.returnType == ReturnType.Integer || devPrmInfo.returnType == ReturnType.UInteger) || (devPrmInfo.returnType == ReturnType.Double || devPrmInfo.returnType == ReturnType.Enum || devPrmInfo.returnType == ReturnType.Integer64 || devPrmInfo.returnType == ReturnType.UInteger64))
                                source.Add(devPrmInfo.name);
                        }
                        else
                        {
                            foreach (DevPrmInfo devPrmInfo in devPrmsGroupInfo.devPrmInfoArray.Where(new Func<DevPrmInfo, bool>(_ => _.returnType == ReturnType.String || _.returnType == ReturnType.Boolean || _.returnType == ReturnType.Integer || _.returnType == ReturnType.UInteger || _.returnType == ReturnType.Double || _.returnType == ReturnType.Enum || _.returnType == ReturnType.Integer64 || _.returnType == ReturnType.UInteger64)))
                                source.Add(devPrmInfo.name);
                        }
                    }
                }

                // Both operator combos get the same names. Items are appended without clearing, so
                // a second call adds the names again.
                this.repositoryItemComboBox1.Items.AddRange(source);
                this.repositoryItemComboBox2.Items.AddRange(source);
            }

            // Stored rows are appended to the bound lists. Null or empty arrays leave a list
            // unchanged.
            if (settingsObject.backgroundImages != null && settingsObject.backgroundImages.Length != 0)
                this.backgroundImageSheetsSource.AddRange(settingsObject.backgroundImages);
            if (settingsObject.foregroundImages == null || settingsObject.foregroundImages.Length == 0)
                return;

            this.foregroundImageSheetsSource.AddRange(settingsObject.foregroundImages);
        }

        /// <summary>
        /// Both grid views use this handler. It takes the row list from the grid's BindingSource
        /// and does nothing if the data source is not a BindingSource.
        /// </summary>
        private void gridViewBackImages_KeyDown(object sender, KeyEventArgs e)
        {
            if (!(((DevExpress.XtraGrid.Views.Grid.GridView)sender).GridControl.DataSource is BindingSource dataSource))
                return;

            GridViewExtenders.DeleteSelectedRowsOnKey((DevExpress.XtraGrid.Views.Grid.GridView)sender, dataSource.DataSource as List<ElementImageProps>, e, null);
        }

        /// <summary>
        /// A new background row starts with the "(sem imagem)" text and opacity 100.
        /// </summary>
        private void gridViewBackImages_InitNewRow(object sender, DevExpress.XtraGrid.Views.Grid.InitNewRowEventArgs e)
        {
            ElementImageProps row = (ElementImageProps)((DevExpress.XtraGrid.Views.Grid.GridView)sender).GetRow(e.RowHandle);
            row.image = "(sem imagem)";
            row.opaque = 100;
        }

        /// <summary>
        /// A new foreground row starts with an empty image key, the value of the "(Nenhuma)" entry
        /// only if key 0 is empty, and opacity 100.
        /// </summary>
        private void gridViewForeImages_InitNewRow(object sender, DevExpress.XtraGrid.Views.Grid.InitNewRowEventArgs e)
        {
            ElementImageProps row = (ElementImageProps)((DevExpress.XtraGrid.Views.Grid.GridView)sender).GetRow(e.RowHandle);
            row.image = string.Empty;
            row.opaque = 100;
        }

        private void repositoryItemButtonEdit_ButtonPressed(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            // Both image combos raise this event. The in-place editor's Parent is the GridControl,
            // so its FocusedView is the grid that owns the pressed button.
            DevExpress.XtraGrid.Views.Grid.GridView focusedView = (DevExpress.XtraGrid.Views.Grid.GridView)((DevExpress.XtraGrid.GridControl)((DevExpress.XtraEditors.ButtonEdit)sender).Parent).FocusedView;
            GridViewExtenders.processDeleteButton(focusedView, e.Button.Kind, null);
        }
    }
}
