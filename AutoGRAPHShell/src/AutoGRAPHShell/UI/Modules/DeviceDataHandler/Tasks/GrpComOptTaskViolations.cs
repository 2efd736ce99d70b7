/*
 * Lets the user build a list of violation definitions, each shown as a collapsible layout group
 * that holds a TaskViolationUC inside a scrollable panel. OnGetControlSettings fills the UI from a
 * TasksViolationSettingsGrpCom object by creating one group per stored TaskViolationSettings.
 * OnSetControlSettings walks those groups and writes each editor's GetSettings result back into
 * the same object. The layoutControlGroups list mirrors the groups so that expanding one collapses
 * the rest, and each group's header button removes it after a confirmation. Each editor's Tag
 * points back at its group, so caption edits can retitle the header.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using AGInterfaces;
using AutoGRAPHShell.Modules.DeviceDataHandler;
using AutoGRAPHShell.UI.Modules.DeviceDataHandler.TasksDevice;
using AGInterfaces.Extenders;
using DevExpress.Skins;
using AutoGRAPHShell.Modules.DeviceDataHandler.Tasks;
using AGInterfaces.UI;
using DevExpress.XtraEditors.Repository;

namespace AutoGRAPHShell.UI.Modules.DeviceDataHandler.Tasks
{
        public partial class GrpComOptTaskViolations : AGInterfaces.UI.ModuleControl
        {
            /// <summary>
            /// AddLayoutControlGroups passes this to the editor constructor, to the parameter-list
            /// lookup and to TranslateForm, so it must be assigned before any group is added.
            /// </summary>
            internal AGInterfaces.UI.IAutoGRAPHShell autoGRAPHShell;

            public GrpComOptTaskViolations()
            {
                InitializeComponent();
            }

            private void OnGetControlSettings(object sender, AGInterfaces.UI.ControlSettingsEventArgs e)
            {
                // A settings object of any other type is ignored and the UI is left as it is.
                if (!(e.SettingsObject is TasksViolationSettingsGrpCom settings)) return;

                // Groups are appended in list order, and existing groups are not removed first.
                foreach (var item in settings.ViolationSettings)
                {
                    AddLayoutControlGroups(item);
                }
            }

            private void OnSetControlSettings(object sender, AGInterfaces.UI.ControlSettingsEventArgs e)
            {
                if (!(e.SettingsObject is TasksViolationSettingsGrpCom settings)) return;

                var violationSettings = new List<TaskViolationSettings>();
                // Only groups placed directly in the root are visited, and their item order
                // becomes the saved order.
                foreach (var violationGroup in layoutControlGroupControlMain.Items.OfType<DevExpress.XtraLayout.LayoutControlGroup>())
                {
                    foreach (var groupItem in violationGroup.Items.OfType<DevExpress.XtraLayout.LayoutControlItem>())
                    {
                        {
                            // The expected nesting is LayoutControlItem, then PanelControl, then
                            // XtraScrollableControl at Controls[0], then TaskViolationUC at
                            // Controls[0]. This matches how AddLayoutControlGroups builds each
                            // group, and items of any other shape are skipped.
                            if (groupItem.Control is DevExpress.XtraEditors.PanelControl pt)
                            {
                                if (!(pt.Controls[0] is DevExpress.XtraEditors.XtraScrollableControl scrollableControl)) continue;
                                if (!(scrollableControl.Controls[0] is TaskViolationUC taskViolation)) continue;

                                violationSettings.Add(taskViolation.GetSettings());
                            }
                        }
                    }
                }
                // The whole list is replaced, so deleted groups vanish from the saved settings,
                // and an empty UI saves an empty list.
                settings.ViolationSettings = violationSettings;
            }

            private void OnClickSimpleButtonAdd(object sender, System.EventArgs e)
            {
                AddLayoutControlGroups();
            }

            /// <summary>
            /// With settings null, a fresh violation with the default caption is created, which is
            /// how the Add button uses it.
            /// </summary>
            private void AddLayoutControlGroups(TaskViolationSettings settings = null)
            {
                var GroupItem = new DevExpress.XtraLayout.LayoutControlGroup
                {
                    ExpandButtonVisible = true,
                    HeaderButtonsLocation = DevExpress.Utils.GroupElementLocation.AfterText,
                    ExpandOnDoubleClick = true
                };

                // The handler is attached once per added group, so it runs that many times per
                // expand. Each run collapses the same groups, so the result does not change.
                layoutControlMain.GroupExpandChanged += OnGrpCollapsedExpended;
                layoutControlGroups.Add(GroupItem);
                layoutControlGroupControlMain.AddGroup(GroupItem);
                // After this call, the newly added group is the only expanded one in the list.
                CloseOtherGroupD(GroupItem);
                GroupItem.Padding = new DevExpress.XtraLayout.Utils.Padding(0);

                var button = new DevExpress.XtraEditors.ButtonsPanelControl.ButtonControl();
                button.UseCaption = false;
                button.ImageOptions.SvgImage = Properties.Resources.SvgResource012;
                GroupItem.CustomHeaderButtons.Add(button);
                GroupItem.CustomButtonClick += new DevExpress.XtraBars.Docking2010.BaseButtonEventHandler(ControlButtonClick);

                // The header text takes the highlight color of the skin that the top-level layout
                // currently uses.
                var skin = CommonSkins.GetSkin(layoutControlTopLevel.LookAndFeel);
                GroupItem.AppearanceGroup.ForeColor = skin.Colors[CommonColors.Highlight].normalizedColor();
                GroupItem.Text = settings != null ? settings.ViolationCaption : this.str_NewViolation;

                var panelControl = new DevExpress.XtraEditors.PanelControl();

                var layoutControlItem = GroupItem.AddItem();
                layoutControlItem.Control = panelControl;
                layoutControlItem.Text = String.Empty;
                layoutControlItem.TextVisible = false;
                layoutControlItem.Padding = new DevExpress.XtraLayout.Utils.Padding(0);
                // The item is sized to the main layout control so the editor fills the visible
                // area, while the scrollable control handles overflow.
                layoutControlItem.Size = layoutControlMain.Size;

                var scrollableControl = new DevExpress.XtraEditors.XtraScrollableControl() { Dock = DockStyle.Fill };
                panelControl.Controls.Add(scrollableControl);
                panelControl.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;

                var taskViolationUC = new TaskViolationUC(this.autoGRAPHShell, TasksExtenders.GetParametersList(this.autoGRAPHShell));
                // The Tag links the editor back to its group, and OnChangeTaskViolationText relies
                // on it.
                taskViolationUC.Tag = GroupItem;

                // Without stored settings, the editor is restored from a new object whose only set
                // value is the default caption.
                var taskViolation = settings ?? new TaskViolationSettings
                {
                    ViolationCaption = this.str_NewViolation
                };

                taskViolationUC.RestoreSettings(taskViolation);
                taskViolationUC.Dock = DockStyle.Fill;
                taskViolationUC.OnChangeTaskViolationText += OnChangeTaskViolationText;
                // Translation runs before the editor is added to the visible control tree.
                autoGRAPHShell.TranslateForm(taskViolationUC);
                scrollableControl.Controls.Add(taskViolationUC);

            }

            /// <summary>
            /// Метод для записи измененного названия вариации нарушения
            /// Method for writing the changed name of the violation
            /// </summary>
            private void OnChangeTaskViolationText(TaskViolationUC sender, string text)
            {
                // Editors whose Tag is not a layout group are ignored.
                if (!(sender.Tag is DevExpress.XtraLayout.LayoutControlGroup item)) return;

                // An empty or null caption falls back to the default text, so the header never
                // goes blank.
                item.Text = string.IsNullOrEmpty(text) ? str_NewViolation : text;
            }

            private void ControlButtonClick(object sender, DevExpress.XtraBars.Docking2010.BaseButtonEventArgs e)
            {
                //Проверяем действительно ли клиент хочет удалить вариацию нарушения
                //We check if the client really wants to delete the violation
                if (DevExpress.XtraEditors.XtraMessageBox.Show(this.str_AreYouSure,
                                                               this.str_Confirmation,
                                                               MessageBoxButtons.YesNo,
                                                               MessageBoxIcon.Warning) == DialogResult.No) return;

                // The sender is the group raising CustomButtonClick, because the button lives in
                // that group's header.
                var item = sender as DevExpress.XtraLayout.LayoutControlGroup;
                ReleaseControlGroup(item);
            }

            /// <summary>
            /// Метод очищает GrpCom и удаляет все его дочерние элементы
            /// Method cleans up GrpCom and removes all its child elements
            /// </summary>
            /// <param name="item">GroupCom</param>
            private void ReleaseControlGroup(DevExpress.XtraLayout.LayoutControlGroup item)
            {
                //Из GrpCom удаляем laytoutControl пользовательских настроек
                //From GrpCom we remove the userUC layout control
                for (int i = item.Items.Count - 1; i > -1; i--)
                {
                    // The loop walks backwards and only detaches and disposes controls. The items
                    // themselves are cleared in one step afterwards.
                    if (!(item.Items[i] is DevExpress.XtraLayout.LayoutControlItem laytoutItem)) continue;

                    var control = laytoutItem.Control;
                    // Disposing the panel also disposes its child controls, including the
                    // scrollable control and the violation editor.
                    control.Dispose();
                    laytoutItem.Control = null;
                }

                //Удаляем из этого списка
                //Delete from this list
                layoutControlGroups.Remove(item);

                //Очищаем сам GrpCom
                //Clear itself GrpCom
                item.Items.Clear();

                //Убираем из основного
                //Remove from the main
                layoutControlGroupControlMain.Items.RemoveAt(layoutControlGroupControlMain.Items.IndexOf(item));
            }

            /// <summary>
            /// Метод структурирующий список вариаций нарушений для более удобной работы пользователя
            /// Method structuring the list of types of violations for a more convenient user experience
            /// </summary>
            private void OnGrpCollapsedExpended(object sender, DevExpress.XtraLayout.Utils.LayoutGroupEventArgs e)
            {
                // Only expanding triggers this, and collapsing a group leaves the others
                // unchanged.
                if (e.Group.Expanded) this.CloseOtherGroupD(e.Group as DevExpress.XtraLayout.LayoutControlGroup);
            }

            private void CloseOtherGroupD(DevExpress.XtraLayout.LayoutControlGroup sampleGrp)
            {
                // Every listed group except sampleGrp is collapsed. A group that is not in the
                // list leaves all of them collapsed.
                foreach (var item in this.layoutControlGroups)
                {

                    if (item == sampleGrp)
                        continue;

                    item.Expanded = false;//сворачиваем другие группы
                                          //rollup other groups

                }
            }
        }
}
