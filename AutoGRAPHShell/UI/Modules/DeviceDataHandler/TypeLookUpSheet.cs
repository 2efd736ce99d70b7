using System;
using System.Windows.Forms;
using AGInterfaces;
using AutoGRAPHShell.Modules.DeviceDataHandler;
using DevExpress.XtraEditors;

namespace AutoGRAPHShell.UI.Modules.DeviceDataHandler
{
    /// <summary>
    /// A settings sheet with one choice: a type from a list of user-defined types (geofence types,
    /// implement types), shown with its caption; "any type" is 0.
    /// </summary>
    public abstract class TypeLookUpSheet : AGInterfaces.UI.ModuleControl
    {
        protected readonly LabelControl typeLabel;
        protected readonly LookUpEdit typeLookUpEdit;

        [Translatable]
        public string str_Type = "Type:";

        protected TypeLookUpSheet()
        {
            typeLabel = new LabelControl { Location = new System.Drawing.Point(8, 11), Name = "typeLabel", Text = str_Type };
            typeLookUpEdit = new LookUpEdit { Location = new System.Drawing.Point(120, 8), Width = 240, Name = "typeLookUpEdit" };
            Controls.Add(typeLabel);
            Controls.Add(typeLookUpEdit);
            Load += (s, e) => typeLabel.Text = str_Type;
        }

        /// <summary>Fills the choices from the type descriptions.</summary>
        protected void SetTypes(GFTypeDescription[] types)
        {
            LookUpEditItem[] items = global::AutoGRAPHShell.Modules.DeviceDataHandler.DeviceDataHandler.getGFTypeDescriptions(types);
            typeLookUpEdit.Properties.DataSource = items;
            typeLookUpEdit.Properties.DropDownRows = items.Length <= 20 ? items.Length : 20;
        }

        /// <summary>The chosen type's number (0 when nothing is chosen).</summary>
        protected int SelectedType
        {
            get => typeLookUpEdit.EditValue == null ? 0 : Convert.ToInt32(typeLookUpEdit.EditValue);
            set => typeLookUpEdit.EditValue = (decimal)value;
        }
    }
}
