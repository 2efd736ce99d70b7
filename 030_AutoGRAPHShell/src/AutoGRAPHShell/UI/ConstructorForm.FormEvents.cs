/*
 * Drives the constructor window's form-level events. On load it fills the item lists, restores the
 * saved bounds and tab, shows each installed module's items, binds the grids and builds the module
 * tree and links; on close it stores parameters, hides those items and detaches tree nodes from
 * the shared module class list. Focus changes in the class tree fill the detail boxes and,
 * together with isLocked, decide whether the button click or Enter key may start
 * RefreshModulesAsync. Tree cell events mark certain nodes and show each class's installed-module
 * count in parentheses.
 */
using DevExpress.Skins;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using AGInterfaces;
using AGInterfaces.Extenders;
using AGInterfaces.UI.Extenders;
using AutoGRAPHShell.Classes;
using AutoGRAPHShell.Extenders;
using AutoGRAPHShell.UI.Classes;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;

namespace AutoGRAPHShell.UI
{
    public partial class ConstructorForm : XtraForm
    {
        /// <summary>
        /// Builds a lookup editor for one linked property, named from the property, e.g. a property
        /// "Target" gives "lookupTargetRepository". Both DisplayMember and ValueMember are "Name",
        /// so the chosen row's Name, not its Id, becomes the edit value. BeginInit/EndInit batch
        /// the settings so the item is configured in one pass.
        /// </summary>
        private static RepositoryItemLookUpEdit CreateLookUpEditor(PropertyLinkInfo linkInfo)
        {
            RepositoryItemLookUpEdit repositoryItemLookUpEdit1 = new RepositoryItemLookUpEdit();
            ((RepositoryItem)repositoryItemLookUpEdit1).BeginInit();
            repositoryItemLookUpEdit1.AutoHeight = false;
            repositoryItemLookUpEdit1.Buttons.AddRange(new EditorButton[1]
            {
                new EditorButton(ButtonPredefines.DropDown)
            });
            repositoryItemLookUpEdit1.Columns.AddRange(new LookUpColumnInfo[2]
            {
                new LookUpColumnInfo("Name", "Name") { FieldName = "Name" },
                new LookUpColumnInfo("Name", "Id") { FieldName = "Id" }
            });
            ((RepositoryItem)repositoryItemLookUpEdit1).Name = "lookup" + linkInfo.Property.Name + "Repository";
            ((RepositoryItem)repositoryItemLookUpEdit1).NullText = string.Empty;
            repositoryItemLookUpEdit1.DisplayMember = "Name";
            repositoryItemLookUpEdit1.ValueMember = "Name";
            ((RepositoryItemPopupBase)repositoryItemLookUpEdit1).SuppressMouseEventOnOuterMouseClick = false;
            ((RepositoryItemPopupBase)repositoryItemLookUpEdit1).PopupFormMinSize = new Size(200, 10);
            ((RepositoryItemPopupBaseAutoSearchEdit)repositoryItemLookUpEdit1).PopupSizeable = false;
            repositoryItemLookUpEdit1.ShowFooter = false;
            ((RepositoryItem)repositoryItemLookUpEdit1).EndInit();
            return repositoryItemLookUpEdit1;
        }

        /// <summary>
        /// PopulateItems runs first so the lists exist before any grid is bound. Border images are
        /// then loaded from the current skin's window color.
        /// </summary>
        private void OnFormLoad(object sender, EventArgs e)
        {
            this.PopulateItems();
            AppStartup.LoadThemeIconSets(CommonSkins.GetSkin((ISkinProvider)this.installedGrid.LookAndFeel).Colors[CommonColors.Window], out this.borderTopLeft, out this.borderTop, out this.borderTopRight, out this.borderLeft, out this.borderRight, out this.borderBottomLeft, out this.borderBottom, out this.borderBottomRight);
            // An empty saved rectangle means no bounds were stored, so the default placement is
            // kept and WindowState is restored only alongside real bounds.
            if (this.ConstructorSettings.Bounds != Rectangle.Empty)
            {
                this.Bounds = this.ConstructorSettings.Bounds;
                this.WindowState = this.ConstructorSettings.WindowState;
            }
            this.modulePropertiesTabs.SelectedTabPageIndex = this.ConstructorSettings.ModulePropertiesTabIndex;
            foreach (InstalledModule installedModule in this.globalSettings.installedModules)
                AppStartup.SetModuleItemsVisible(installedModule, true);
            this.ApplySkinColor(this.classTree.LookAndFeel);
            this.installedGrid.DataSource = (object)this.globalSettings.installedModules;
            // The tree's StyleChanged handler is attached only after the initial ApplySkinColor
            // call.
            this.classTree.LookAndFeel.StyleChanged += new EventHandler(this.OnTreeLookAndFeelChanged);
            this.RebuildModuleTree();
            this.panelsGrid.DataSource = (object)this.modulePanels;
            // The links are built before linksGrid is bound, so the grid starts with the filled
            // list.
            this.BuildModuleLinks();
            this.linksGrid.DataSource = (object)this.moduleLinks;
        }

        /// <summary>
        /// Scrolls the installed grid so the newly focused row stays in view.
        /// </summary>
        private void OnFocusedRowChanged(object sender, EventArgs e) =>
            this.installedGridView.MakeRowVisible(this.installedGridView.FocusedRowHandle);

        /// <summary>
        /// On a skin change the border images are reloaded for the new window color, then the links
        /// are recalculated.
        /// </summary>
        private void OnLookAndFeelChanged(object sender, EventArgs e)
        {
            AppStartup.LoadThemeIconSets(CommonSkins.GetSkin((ISkinProvider)this.installedGrid.LookAndFeel).Colors[CommonColors.Window], out this.borderTopLeft, out this.borderTop, out this.borderTopRight, out this.borderLeft, out this.borderRight, out this.borderBottomLeft, out this.borderBottom, out this.borderBottomRight);
            this.RecalculateLinks();
        }

        private void OnFormKeyDown(object sender, KeyEventArgs e)
        {
            // The handler detaches itself while a shortcut runs and reattaches at the end, so a
            // KeyDown raised during a save or an open selector is not processed re-entrantly.
            this.KeyDown -= new KeyEventHandler(this.OnFormKeyDown);
            switch (e.KeyData)
            {
                // Ctrl+O, Ctrl+D and Ctrl+G open the element selector for modules, interfaces and
                // binders respectively.
                case Keys.O | Keys.Control:
                    this.ShowElementSelector(ElementType.Module);
                    e.Handled = true;
                    break;
                case Keys.D | Keys.Control:
                    this.ShowElementSelector(ElementType.Interface);
                    e.Handled = true;
                    break;
                case Keys.G | Keys.Control:
                    this.ShowElementSelector(ElementType.Binder);
                    e.Handled = true;
                    break;
                case Keys.S | Keys.Control:
                    // Saving happens only when the scheme was modified; the progress bar shows the
                    // saving text, then its Max is reset to 0 and the ready text restored. The key
                    // is marked handled either way.
                    if (this.globalSettings.CurrentScheme.WasModified)
                    {
                        this.globalSettings.progressBar.Text = AutoGRAPHShell.Classes.GlobalSettings.CommonFields.str_Saving;
                        AppStartup.SaveCurrentScheme(this.globalSettings, SchemeSaveMode.New);
                        this.globalSettings.progressBar.Max = 0;
                        this.globalSettings.progressBar.Text = AutoGRAPHShell.Classes.GlobalSettings.CommonFields.str_Ready;
                    }
                    e.Handled = true;
                    break;
                case Keys.W | Keys.Control:
                    this.Close();
                    e.Handled = true;
                    break;
            }
            this.KeyDown += new KeyEventHandler(this.OnFormKeyDown);
        }

        private void OnFormClosed(object sender, FormClosedEventArgs e)
        {
            // Reverses the load steps: parameters are stored first, then each installed module's
            // items are hidden again.
            this.setParametersBeforeClosing();
            foreach (InstalledModule installedModule in this.globalSettings.installedModules)
                AppStartup.SetModuleItemsVisible(installedModule, false);
            // availableModules is static, so for every class passing IsVisibleClass the node's Tag
            // and the class's node reference are cleared, leaving no link between the shared list
            // and this form's tree.
            foreach (ModuleClassInfo moduleClassInfo in Enumerable.Where<ModuleClassInfo>((IEnumerable<ModuleClassInfo>)GlobalSettingsConstructor.availableModules,
                new Func<ModuleClassInfo, bool>(ModuleFilters.Instance.IsVisibleClass)))
            {
                ((TreeListNode)moduleClassInfo.node).Tag = (object)null;
                moduleClassInfo.node = (TreeListNode)null;
            }
        }

        private void OnFocusedNodeChanged(object sender, FocusedNodeChangedEventArgs e)
        {
            object tag = e.Node.Tag;
            // A node without a Tag has no module class, so the detail boxes are cleared and no
            // module counts as selected.
            if (tag == null)
            {
                this.descriptionMemo.Text = string.Empty;
                this.fullTypeNameBox.Text = string.Empty;
                this.assemblyPathBox.Text = string.Empty;
                this.authorEdit.Text = string.Empty;
                this.hasSelectedModule = false;
            }
            else
            {
                ModuleClassInfo moduleClassInfo = (ModuleClassInfo)e.Node.Tag;
                this.descriptionMemo.Text = moduleClassInfo.Description;
                this.fullTypeNameBox.Text = moduleClassInfo.TypeFullName;
                // Moving the caret to the end and scrolling keeps the tail of a long type name or
                // assembly path visible.
                this.fullTypeNameBox.SelectionStart = this.fullTypeNameBox.Text.Length;
                this.fullTypeNameBox.ScrollToCaret();
                this.assemblyPathBox.Text = moduleClassInfo.Assembly.Location;
                this.assemblyPathBox.SelectionStart = this.assemblyPathBox.Text.Length;
                this.assemblyPathBox.ScrollToCaret();
                // The author box receives the list of interfaces the module type implements.
                this.authorEdit.Text = OtherExtenders.getInterfacesList(moduleClassInfo.Type);
                this.hasSelectedModule = true;
            }
            // The action button is enabled only when a module is selected and the form is not
            // locked.
            this.actionButton.Enabled = this.hasSelectedModule && !this.isLocked;
        }

        private void OnActionButtonClick(object sender, EventArgs e)
        {
            // Repeats the button's enable rule, so the refresh is never started for no selection
            // or while locked.
            if (!this.hasSelectedModule || this.isLocked)
                return;
            this.RefreshModulesAsync();
        }

        private void OnActionKeyPress(object sender, KeyPressEventArgs e)
        {
            if (!this.hasSelectedModule || this.isLocked)
                return;
            // Only Enter ('\r') starts the refresh; other keys pass through unhandled.
            if (e.KeyChar != '\r')
                return;
            this.RefreshModulesAsync();
            e.Handled = true;
        }

        private void OnCustomDrawNodeCell(object sender, CustomDrawNodeCellEventArgs e)
        {
            TreeListNode node = e.Node;
            // Untagged nodes carry no module class and keep default drawing.
            if (node == null || node.Tag == null)
                return;
            // Unselected nodes with image index 2 get the highlight background; selected ones keep
            // the selection color.
            if (e.Node.ImageIndex == 2 && !e.Node.Selected)
                e.Appearance.BackColor = this.highlightColor;
            if (e.Column != this.nameColumn)
                return;
            // Wraps the name column's text, which OnCustomColumnDisplayText sets to the count,
            // e.g. "3" becomes "(3)"; empty text is left as is.
            if (!string.IsNullOrEmpty(e.CellText))
                e.CellText = "(" + e.CellText + ")";
        }

        private void PaintNodeCell(CustomDrawNodeCellEventArgs e)
        {
            // Marking the event handled replaces default drawing for non-empty cells.
            if (string.IsNullOrEmpty(e.CellText))
                return;
            e.Handled = true;
            Rectangle bounds = e.Bounds;
            // Insets the shape: e.g. bounds (0,0,100,20) become (2,2,94,16), 2 pixels off each
            // side horizontally plus 2 more on the right.
            bounds.X += 2;
            bounds.Y += 2;
            bounds.Width -= 6;
            bounds.Height -= 4;
            // The fill color blends the skin's "SkinColorName" color with the cell's text color
            // using a 0.7 weight.
            Color averageColor = ColorExtenders.GetAverageColor(CommonSkins.GetSkin((ISkinProvider)this.classTree.LookAndFeel).Colors["SkinColorName"], e.Appearance.GetForeColor(), 0.7f);
            Rectangle contentRect = e.EditViewInfo.ContentRect;
            --contentRect.Width;
            GraphicsPath roundedRectangle = GraphicsExtenders.GetRoundedRectangle(bounds, 100f);
            try
            {
                GraphicsCache cache = e.Cache;
                cache.SmoothingMode = SmoothingMode.HighQuality;
                // Background is painted first, then the rounded shape, then the text on top; the
                // path is disposed in finally even if drawing throws.
                cache.FillRectangle(e.Appearance.GetBackBrush(cache, e.Bounds), e.Bounds);
                cache.FillPath((Brush)new SolidBrush(averageColor), roundedRectangle);
                cache.DrawString(e.CellText, e.Appearance.Font, e.Appearance.GetForeBrush(cache), contentRect, e.Appearance.GetStringFormat());
            }
            finally
            {
                if (roundedRectangle != null)
                    roundedRectangle.Dispose();
            }
        }

        private void OnCustomColumnDisplayText(object sender, CustomColumnDisplayTextEventArgs e)
        {
            // The matcher carries the node's module class so Count can test each installed module
            // against it.
            ModuleClassMatcher matcher = new ModuleClassMatcher();
            object tag = e.Node.Tag;
            matcher.moduleClass = tag as ModuleClassInfo;
            if (e.Column != this.nameColumn || matcher.moduleClass == null)
                return;
            int count = Enumerable.Count<InstalledModule>((IEnumerable<InstalledModule>)this.globalSettings.installedModules, new Func<InstalledModule, bool>(matcher.IsInModuleClass));
            // Fewer than two installed instances show nothing, 2 to 99 show the number, more show
            // "ManyItemsText": e.g. 1 gives null, 5 gives "5", 150 gives "ManyItemsText".
            e.DisplayText = count < 2 ? null : count <= 99 ? count.ToString() : "ManyItemsText";
        }
    }
}
