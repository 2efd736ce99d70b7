using System;

namespace AutoGRAPHShell.UI.Modules.ElementSelector
{
    // The sheet's Load (wired by its designer): joins the lists the settings are read into and written from to the
    // grids, and the lookup items to the lookups that show them.
    public partial class ElementSelectorGrpComOptCursorColorsSheet
    {
        private void ElementSelectorGrpComOptCursorColorsSheet_Load(object sender, EventArgs e)
        {
            fewColorsBindingSource.DataSource = colorConditionProps;
            oneColorsBindingSource.DataSource = oneColors;
            coloringDefinedBy_LookUpEdit.Properties.DataSource = colorDefinedByComboBoxItems;
            coloringOperator_GridColumn_RepositoryItemLookUpEdit.DataSource = operatorLookUpEditItems;
            twoPropertiesLayoutControlItem_1.Properties.DataSource = operatorLookUpEditItems;
        }
    }
}
