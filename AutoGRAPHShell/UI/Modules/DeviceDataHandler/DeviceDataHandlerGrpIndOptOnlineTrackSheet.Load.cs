using System;

namespace AutoGRAPHShell.UI.Modules.DeviceDataHandler
{
    /// <summary>The load handler the designer part wires and the code part lacks (as the main track sheet's OnLoad).</summary>
    public partial class DeviceDataHandlerGrpIndOptOnlineTrackSheet
    {
        private void DeviceDataHandlerGrpIndOptOnlineTrackSheet_Load(object sender, EventArgs e)
        {
            lookUpEditColorDefinedBy.Properties.DataSource = colorDefinedByComboBoxItems;
            lookUpEditColorDefinedBy.Properties.DropDownRows = colorDefinedByComboBoxItems.Length;
            lookUpEditOperator.Properties.DataSource = operatorLookUpEditItems;
            lookUpEditOperator.Properties.DropDownRows = operatorLookUpEditItems.Length;
            repositoryItemLookUpEditOperatorList.DataSource = operatorLookUpEditItems;
            repositoryItemLookUpEditOperatorList.DropDownRows = operatorLookUpEditItems.Length;
            bindingSourceFewColors.DataSource = fewColors;
            bindingSourceOneColors.DataSource = oneColors;
            PictureBoxPreview_SizeChanged(pictureBoxPreview, EventArgs.Empty);
        }
    }
}
