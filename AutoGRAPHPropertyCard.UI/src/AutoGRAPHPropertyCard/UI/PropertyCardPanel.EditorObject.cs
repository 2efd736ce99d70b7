using AGInterfaces;
using AutoGRAPHPropertyCard.UI.PropEditor;
using DevExpress.XtraEditors;
using System;

namespace AutoGRAPHPropertyCard.UI
{
    public partial class PropertyCardPanel
    {
        /// <summary>
        /// Shows a registry property in its editor; the inverse of getValueFromCtrl. A value table
        /// shows its current entry. Pictures show the file's content, an executable its path and an
        /// attached file its comment or file name. Radio groups and look-ups store their shown text,
        /// so the entry with that text is selected.
        /// </summary>
        private void setEditorObject(BaseEdit edit, RegistryProperty prop)
        {
            var value = getValueFromEditor(prop);

            switch (edit)
            {
                case PictureEdit pictureEdit:
                    pictureEdit.EditValue = (value as RegistryPropertyBinaryData)?.content;
                    break;

                case ExecutableLinkEdit _:
                    edit.EditValue = (value as RegistryPropertyBinaryData)?.name;
                    break;

                case HyperLinkEdit _:
                    var binaryData = value as RegistryPropertyBinaryData;
                    edit.EditValue = binaryData != null ? getHintFromTable(prop, binaryData) : null;
                    break;

                case CheckEdit checkEdit:
                    // An undefined value stays undefined instead of turning into "unchecked".
                    checkEdit.EditValueChanging -= CheckEdit_EditValueChanging;
                    checkEdit.EditValue = value;
                    checkEdit.EditValueChanging += CheckEdit_EditValueChanging;
                    break;

                case RadioGroup radioGroup:
                    radioGroup.SelectedIndex = -1;
                    for (int i = 0; i < radioGroup.Properties.Items.Count; i++)
                    {
                        if (String.Equals(radioGroup.Properties.Items[i].Description, value as string ?? Convert.ToString(value)))
                        {
                            radioGroup.SelectedIndex = i;
                            break;
                        }
                    }
                    break;

                case LookUpEdit lookUpEdit:
                    lookUpEdit.EditValue = value == null ? null : lookUpEdit.Properties.GetKeyValueByDisplayText(Convert.ToString(value));
                    break;

                default:
                    edit.EditValue = value;
                    break;
            }
        }
    }
}
