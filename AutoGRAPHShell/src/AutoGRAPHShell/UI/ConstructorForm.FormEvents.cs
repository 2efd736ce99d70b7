/*
 * Event handlers of the constructor form. On load the form fills its entries, builds
 * skin-dependent icon sets, restores the saved bounds, window state and tab index, applies each
 * installed module's control state, watches the tree's style changes and binds three grids to
 * their data. Skin or style changes reload the icons and recompute links. Keyboard shortcuts
 * switch element layouts, close the form or save a modified scheme. Focusing a module node fills
 * the detail boxes, and Apply runs RefreshModules only while a module is shown and the form is not
 * busy. Closing reverts module control state and clears the tree-node references held by the
 * module list.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.LookAndFeel;
using DevExpress.Skins;

using AGInterfaces;
using AGInterfaces.Links;
using AGInterfaces.UI;

using AutoGRAPHShell.Classes;
using AutoGRAPHShell.UI.Classes;
using AutoGRAPHShell.Extenders;

namespace AutoGRAPHShell.UI
{
    using InstalledModule = AutoGRAPHShell.UI.Classes.InstalledModule;
    using GlobalSettings = AutoGRAPHShell.UI.Classes.GlobalSettings;
    using GlobalSettingsConstructor = AutoGRAPHShell.UI.Classes.GlobalSettingsConstructor;

    /// <summary>
    /// Форма конструктора
    /// </summary>
    public partial class ConstructorForm : XtraForm
    {
        /// <summary>
        /// Создание лукап-списка
        /// </summary>
        /// <param name="e">Привязка свойства</param>
        /// <returns>Лукап-список</returns>
        private static RepositoryItemLookUpEdit CreateLookUpEditor(PropertyLinkInfo e)
        {
            // Builds a combo-style lookup that shows "moduleName" and stores "iModule" as the
            // value. e.Property must be non-null, because its Name is read when naming the editor.
            RepositoryItemLookUpEdit result = new RepositoryItemLookUpEdit();

            // BeginInit and EndInit wrap all property changes, so the editor applies them as one
            // batch.
            result.BeginInit();
            result.AutoHeight = false;
            result.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});

            // Each column gets its FieldName assigned explicitly after construction.
            result.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
                new DevExpress.XtraEditors.Controls.LookUpColumnInfo(string.Empty, "moduleName"){
                    FieldName = "moduleName"
                    },
                new DevExpress.XtraEditors.Controls.LookUpColumnInfo(string.Empty, string.Empty){
                    FieldName = "_Module"
                    }});

            // The name is derived from the bound property: a property named "Source" gives
            // "ll_Source".
            result.Name = "ll_" + e.Property.Name + "";
            // An empty NullText makes a row with no selected value show a blank cell.
            result.NullText = string.Empty;
            result.DisplayMember = "moduleName";
            result.ValueMember = "iModule";
            result.SuppressMouseEventOnOuterMouseClick = false;
            // Because the popup is not sizeable, this minimum of 200 by 10 pixels fixes its
            // smallest width.
            result.PopupFormMinSize = new System.Drawing.Size(200, 10);
            result.PopupSizeable = false;
            result.ShowFooter = false;
            result.EndInit();

            return result;
        }

        private void RestoreLayoutOnLoad(object e, EventArgs f)
        {
            // Entries are populated before anything else, and the icon sets are built from the
            // grid skin's window color before any grid is bound or drawn.
            this.PopulateEntries();
            AppState.LoadIconSets(CommonSkins.GetSkin(this.groupsGridControl.LookAndFeel).Colors[CommonColors.Window], out this.arrowIcons, out this.hoverArrowIcons, out this.checkIcons, out this.linkIcons, out this.errorIcons, out this.infoIcons, out this.disabledIcons, out this.enabledIcons);

            // Empty bounds mean no layout was saved, so the designer's position is kept. The
            // window state is restored only together with saved bounds.
            if (!this.ConstructorSettings.Bounds.IsEmpty)
            {
                base.Bounds = this.ConstructorSettings.Bounds;
                base.WindowState = this.ConstructorSettings.WindowState;
            }

            this.propertiesTabControl.SelectedTabPageIndex = this.ConstructorSettings.ModulePropertiesTabIndex;

            foreach (AutoGRAPHShell.UI.Classes.InstalledModule panel in this.globalSettings.installedModules)
            {
                // Passing true here is mirrored by passing false in OnFormClosedCleanup, so every
                // state applied on load is reverted on close.
                AppState.ApplyModuleControlState(panel, true);
            }

            this.ApplySkinColor(this.moduleTreeList.LookAndFeel);
            // The handler is attached only after the first ApplySkinColor call, so later
            // look-and-feel changes of the tree repaint it through OnStyleChanged.
            this.moduleTreeList.LookAndFeel.StyleChanged += this.OnStyleChanged;
            this.RebuildModuleTree();

            // The grids are bound only after the module tree is rebuilt, and FinishLoading runs
            // last, once all data sources are in place.
            this.groupsGridControl.DataSource = this.globalSettings.installedModules;
            this.linkedModulesGrid.DataSource = this.moduleLinks;
            this.autoLinkGrid.DataSource = this.modulePanelProps;
            this.FinishLoading();
        }

        private void ScrollFocusedRowIntoView(object e, EventArgs f)
        {
            // Scrolls the view so the focused row stays on screen.
            this.installedModulesView.MakeRowVisible(this.installedModulesView.FocusedRowHandle);
        }

        private void HandleSkinRefresh(object e, EventArgs f)
        {
            // The icons are tinted for the skin's window color, so they are rebuilt after a skin
            // change. ComputeLinks runs after the reload, so it works with the new icon sets.
            AppState.LoadIconSets(CommonSkins.GetSkin(this.groupsGridControl.LookAndFeel).Colors[CommonColors.Window], out this.arrowIcons, out this.hoverArrowIcons, out this.checkIcons, out this.linkIcons, out this.errorIcons, out this.infoIcons, out this.disabledIcons, out this.enabledIcons);
            this.ComputeLinks();
        }

        private void OnShortcutKeyDown(object e, KeyEventArgs f)
        {
            // The handler detaches itself while it runs and reattaches at the end, so a key event
            // raised during a save or a layout change does not re-enter it.
            this.KeyDown -= this.OnShortcutKeyDown;
            switch (f.KeyData)
            {
                case Keys.Control | Keys.O:
                    this.ApplyElementSettings(ElementType.LeftToRight);
                    f.Handled = true;
                    break;
                case Keys.Control | Keys.D:
                    this.ApplyElementSettings(ElementType.Bottom);
                    f.Handled = true;
                    break;
                case Keys.Control | Keys.G:
                    this.ApplyElementSettings(ElementType.RightToLeft);
                    f.Handled = true;
                    break;
                case Keys.Control | Keys.W:
                    base.Close();
                    f.Handled = true;
                    break;
                default:
                    // Ctrl+S is marked handled even when the scheme is unchanged, so the key never
                    // passes on. A save only happens when WasModified is set.
                    if (f.KeyData == (Keys.Control | Keys.S))
                    {
                        if (this.globalSettings.CurrentScheme.WasModified)
                        {
                            // The progress bar shows the saving text during the save, then its Max
                            // is reset to 0 and the ready text is restored.
                            this.globalSettings.progressBar.Text = AutoGRAPHShell.Classes.GlobalSettings.CommonFields.str_Saving;
                            AppState.SaveCurrentScheme(this.globalSettings, SchemeSaveMode.Save);
                            this.globalSettings.progressBar.Max = 0;
                            this.globalSettings.progressBar.Text = AutoGRAPHShell.Classes.GlobalSettings.CommonFields.str_Ready;
                        }
                        f.Handled = true;
                    }
                    break;
            }
            this.KeyDown += this.OnShortcutKeyDown;
        }

        private void OnFormClosedCleanup(object e, FormClosedEventArgs f)
        {
            // Parameters are stored first, while the module controls still hold their form state.
            setParametersBeforeClosing();
            foreach (AutoGRAPHShell.UI.Classes.InstalledModule panel in this.globalSettings.installedModules)
            {
                AppState.ApplyModuleControlState(panel, false);
            }

            // Освобождение ресурсов 
            foreach (ModuleClassInfo module in
                GlobalSettingsConstructor.availableModules.Where(item => item.node != null))
            {
                // availableModules is static and outlives the form, so both directions of the
                // module-node link are cleared to stop it from keeping this form's tree nodes.
                module.node.Tag = null;
                module.node = null;
            }
        }

        private void OnStyleChanged(object e, EventArgs f)
        {
            // The same work as HandleSkinRefresh, plus repainting the tree. The sender is cast to
            // UserLookAndFeel, which holds because the handler is attached to
            // moduleTreeList.LookAndFeel.
            AppState.LoadIconSets(CommonSkins.GetSkin(this.groupsGridControl.LookAndFeel).Colors[CommonColors.Window], out this.arrowIcons, out this.hoverArrowIcons, out this.checkIcons, out this.linkIcons, out this.errorIcons, out this.infoIcons, out this.disabledIcons, out this.enabledIcons);
            this.ComputeLinks();
            this.ApplySkinColor((UserLookAndFeel)e);
        }

        private void OnFocusedNodeChanged(object e, FocusedNodeChangedEventArgs f)
        {
            // A missing node, or a node without a Tag, clears all detail boxes and disables the
            // action button. Any other Tag is cast to ModuleClassInfo.
            if (f.Node == null || f.Node.Tag == null)
            {
                this.descriptionMemo.Text = string.Empty;
                this.nameTextEdit.Text = string.Empty;
                this.interfacesBox.Text = string.Empty;
                this.assemblyPathBox.Text = string.Empty;
                this.buttonWasEnabled = false;
            }
            else
            {
                ModuleClassInfo module = (ModuleClassInfo)f.Node.Tag;
                this.descriptionMemo.Text = module.Description;
                this.nameTextEdit.Text = module.TypeFullName;
                // The caret is moved to the end and scrolled, so the tail of a long type name or
                // assembly path stays visible.
                this.nameTextEdit.SelectionStart = this.nameTextEdit.Text.Length;
                this.nameTextEdit.ScrollToCaret();
                this.interfacesBox.Text = OtherExtenders.getInterfacesList(module.Type);
                this.assemblyPathBox.Text = module.Assembly.Location;
                this.assemblyPathBox.SelectionStart = this.assemblyPathBox.Text.Length;
                this.assemblyPathBox.ScrollToCaret();
                this.buttonWasEnabled = true;
            }

            // The button needs both a shown module and an idle form. Either condition alone keeps
            // it disabled.
            this.actionButton.Enabled = this.buttonWasEnabled && !this.isBusy;
        }

        private void OnApplyClick(object e, EventArgs f)
        {
            // The flags are checked again here, so a click reaching the handler while the form is
            // busy does nothing.
            if (this.buttonWasEnabled && !this.isBusy)
            {
                this.RefreshModules();
            }
        }

        private void OnApplyKeyPress(object e, KeyPressEventArgs f)
        {
            if (this.buttonWasEnabled && !this.isBusy)
            {
                // Only Enter ('\r') triggers the refresh, and marking it handled stops further
                // processing of that key.
                if (f.KeyChar == '\r')
                {
                    this.RefreshModules();
                    f.Handled = true;
                }
            }
        }

        private void OnCustomDrawNodeCell(object e, CustomDrawNodeCellEventArgs f)
        {
            TreeListNode node = f.Node;
            if (node != null)
            {
                // Only nodes carrying a Tag are restyled. Other nodes keep their default look.
                object obj = node.Tag;
                if (obj != null)
                {
                    if (f.Node.ImageIndex == NewModuleImageIndex)
                    {
                        // Rows showing the new-module image get the control color, except when
                        // selected, so the selection highlight stays visible.
                        if (!f.Node.Selected)
                            f.Appearance.BackColor = controlColor;
                    }
                    if (f.Column == this.nameColumn)
                    {
                        if (!string.IsNullOrEmpty(f.CellText))
                        {
                            // Non-empty names are wrapped in parentheses: "Foo" becomes "(Foo)".
                            // Empty cells are left unchanged.
                            f.CellText = "(" + f.CellText + ")";
                        }
                    }
                }
            }
        }

        private void PaintRoundedNodeBackground(CustomDrawNodeCellEventArgs e)
        {
            // Empty cells keep the default painting. For others, Handled is set so only this
            // custom drawing appears.
            if (!string.IsNullOrEmpty(e.CellText))
            {
                e.Handled = true;

                // The text is drawn in the editor's content area, one pixel narrower than
                // reported.
                Rectangle rectangle = e.EditViewInfo.ContentRect;
                rectangle.Width -= 1;
                Rectangle rectangle2 = e.Bounds;
                // The pill is inset from the cell bounds: a 100 by 20 cell at (0,0) gives a 94 by
                // 16 shape at (2,2), leaving 4 pixels free on the right and 2 at the bottom.
                rectangle2.X += 2;
                rectangle2.Y += 2;
                rectangle2.Width -= 6;
                rectangle2.Height -= 4;
                // The fill is a blend of the skin's window color and the cell's text color with
                // weight 0.7, so it follows the active skin.
                Color color2 = AGInterfaces.Extenders.ColorExtenders.GetAverageColor(CommonSkins.GetSkin(this.moduleTreeList.LookAndFeel).Colors[CommonColors.Window], e.Appearance.GetForeColor(), 0.7f);
                GraphicsPath pathTruncatedRectangle = AGInterfaces.UI.Extenders.GraphicsExtenders.GetRoundedRectangle(rectangle2, 100.0f);
                using (pathTruncatedRectangle)
                {
                    e.Cache.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                    // The whole cell is first filled with its normal background, then the rounded
                    // shape, and then the text on top, so older pixels never show through.
                    e.Cache.FillRectangle(e.Appearance.GetBackBrush(e.Cache, e.Bounds), e.Bounds);
                    e.Cache.FillPath(new SolidBrush(color2), pathTruncatedRectangle);
                    e.Cache.DrawString(e.CellText, e.Appearance.Font, e.Appearance.GetForeBrush(e.Cache), rectangle, e.Appearance.GetStringFormat());
                }
            }
        }
    }
}
