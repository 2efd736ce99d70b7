using System;
using System.Drawing;
using System.Linq;
using AGInterfaces;
using DevExpress.XtraBars;
using DevExpress.XtraTreeList.Columns;

namespace AutoGRAPHShell.UI.Modules.ElementSelector
{
    // The tool bar's first button (wired by the designer as resetBarButtonItem; 030's copy: addButton, "add a new
    // attribute with a given name"): asks for a column by name or alias and adds it to the element tree.
    public partial class ESColumnsEditForm
    {
        private void resetBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            ESAddNewColumn dlg = new ESAddNewColumn(imageCollection, false, string.Empty);
            autoGraphShell.TranslateForm(dlg);
            dlg.ShowDialog();
            if (!dlg.IsOK)
                return;
            TreeListColumn newTreeColumn = new TreeListColumn();
            newTreeColumn.Caption = dlg.columnText;
            string checkName = dlg.columnText;
            if (dlg.byAlias)
            {
                if (checkName.StartsWith("{"))
                    checkName = checkName.Remove(0, 1);
                if (checkName.IndexOf("}") != -1)
                    checkName = checkName.Remove(checkName.IndexOf("}"));
            }
            DevPrmsGroupInfo grp;
            DevPrmInfo prmInfo = dlg.byAlias ? DevPrmsGroupInfo.getPrmInfoByAlias(string.Empty, checkName, AddValueType.Auto, finalPrmsInfo, out grp) : DevPrmsGroupInfo.getPrmInfoByName(string.Empty, checkName, AddValueType.Auto, finalPrmsInfo, out grp);
            if (prmInfo == null)
                prmInfo = dlg.byAlias ? DevPrmsGroupInfo.getPrmInfoByAlias(string.Empty, checkName, AddValueType.Attribute, finalPrmsInfo, out grp) : DevPrmsGroupInfo.getPrmInfoByName(string.Empty, checkName, AddValueType.Attribute, finalPrmsInfo, out grp);
            AGStatusColumnInfo statusColumnInfo = new AGStatusColumnInfo { alias = dlg.byAlias ? checkName : null, name = dlg.byAlias ? null : checkName };
            statusColumnInfo.prmInfo = prmInfo;
            statusColumnInfo.ByImage = dlg.ByImage;
            statusColumnInfo.Image = dlg.Image;
            statusColumnInfo.description = dlg.MultiCaption.IsEmpty() ? null : dlg.MultiCaption;
            if (prmInfo != null)
            {
                statusColumnInfo.addValueType = prmInfo.addValueType;
                statusColumnInfo.width = prmInfo.columnWidth;
            }
            else
            {
                statusColumnInfo.addValueType = AddValueType.Attribute;
            }
            statusColumnInfo.HorzAlignment = dlg.AlignmentType;
            newTreeColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            newTreeColumn.AppearanceHeader.Options.UseTextOptions = true;
            newTreeColumn.Tag = statusColumnInfo;
            bool ownCaption = statusColumnInfo.description != null && statusColumnInfo.description.UseDefaultSubCaption;
            newTreeColumn.Caption = statusColumnInfo.description != null && statusColumnInfo.description.UseIndividualCaption
                ? statusColumnInfo.caption
                : GetColumnCaption(newTreeColumn, prmInfo, ownCaption);
            if (statusColumnInfo.ByImage)
            {
                if (imageCollection != null)
                    newTreeColumn.ImageIndex = imageCollection.Images.Keys.IndexOf(statusColumnInfo.Image);
                newTreeColumn.ImageAlignment = StringAlignment.Center;
            }
            else
                newTreeColumn.ImageIndex = -1;
            switch (dlg.AlignmentType)
            {
                case HAlignment.Default:
                    newTreeColumn.AppearanceCell.TextOptions.HAlignment = (prmInfo == null || prmInfo.returnType == ReturnType.eBool)
                        ? DevExpress.Utils.HorzAlignment.Center
                        : (prmInfo.returnType == ReturnType.eString || prmInfo.returnType == ReturnType.eEnum || (!string.IsNullOrEmpty(prmInfo.format) && prmInfo.format.First() == '[' && prmInfo.format.Last() == ']'))
                            ? DevExpress.Utils.HorzAlignment.Near
                            : DevExpress.Utils.HorzAlignment.Far;
                    break;
                case HAlignment.Left:
                    newTreeColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near; break;
                case HAlignment.Center:
                    newTreeColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center; break;
                case HAlignment.Right:
                    newTreeColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far; break;
            }
            newTreeColumn.AppearanceCell.Options.UseTextOptions = true;
            newTreeColumn.FieldName = Guid.NewGuid().ToString().Replace("-", "");
            sourceTreeList.Columns.Add(newTreeColumn);
            newTreeColumn.UnboundType = DevExpress.XtraTreeList.Data.UnboundColumnType.Bound;
            newTreeColumn.Visible = true;
            sourceTreeList.OptionsView.AutoWidth = false;
            UpdateChecked();
            OnChangeColumn?.Invoke();
        }
    }
}
