/*
 * Builds the settings pages of the element-editing form on demand and keeps the tree nodes and
 * security checks in step with the module registry. `LoadSelectedModule` fills the selected tab
 * page the first time it is shown, using the focused nodes of both trees and the page's
 * `ModuleSettingsContext`. `activatePage` either hands parameters straight to a page that is
 * already loaded or parks them in `clipboardItem`, which `LoadSelectedModule` passes to the new
 * control and then clears. The remaining methods read serial numbers and names from the registry,
 * pick security info from device-database modules and apply settings when properties change.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using AGInterfaces;
using AGInterfaces.UI;
using AutoGRAPHShell.UI.Classes;
using AutoGRAPHShell.UI.Extenders;
using DevExpress.XtraTab;
using IDeviceDataBase = AGInterfaces.UI.IDeviceDataBase;

namespace AutoGRAPHShell.UI
{
    /// <summary>
    /// Представляет класс формы редактирования объектов системы
    /// </summary>
    public partial class ElementsForm : CustomSetupForm
    {
        /// <summary>
        /// Does work only when the selected page has no child controls yet, so each page is built
        /// once; both trees must have a focused node of the expected record type, or nothing is
        /// loaded.
        /// </summary>
        private void LoadSelectedModule()
        {
            XtraTabPage page = this.optionsTabs.SelectedTabPage;
            if (page != null && page.Controls.Count == 0)
            {
                ElementTreeViewNode elementNode =
                    elementTree.GetDataRecordByNode(elementTree.FocusedNode) as ElementTreeViewNode;
                if (elementNode == null)
                {
                    return;
                }
                OptionsTreeViewNode optionsNode =
                    optionsTree.GetDataRecordByNode(optionsTree.FocusedNode) as OptionsTreeViewNode;
                if (optionsNode == null)
                {
                    return;
                }
                // The page's `Tag` must be a `ModuleSettingsContext`, because the cast throws for
                // anything else.
                ModuleSettingsContext context = (ModuleSettingsContext) page.Tag;
                ModuleControl mod = context.Module;
                SettingsType settingsType = context.Settings;
                elementNode.copySettings();

                XmlElement moduleXml = optionsNode.iModule.ModuleInfo.xmlElement;
                if (moduleXml != null)
                {
                    // The translation node is found by the control's runtime type name, taken as a
                    // child of the module's XML.
                    XmlElement controlXml = moduleXml.SelectSingleNode(mod.GetType().Name) as XmlElement;
                    TranslateExtendersUi.ApplyFormTranslation(mod, controlXml, false);
                }

                // For settings kinds other than `Common` and `Global`, the control is disabled
                // when the focused element is not the node that owns the settings. For example,
                // `Element` settings shown for another element are read-only.
                if (settingsType != SettingsType.Common && settingsType != SettingsType.Global &&
                    (object) elementNode != (object) optionsNode.SettingsOwnerNode)
                {
                    mod.Enabled = false;
                }

                try
                {
                    IAutoGRAPHSettings settings;
                    // Array kinds index `Settings`, or `ElementSettings` when `Settings` is null,
                    // at `SettingsArrayIndex`; all other kinds use the first element.
                    if (settingsType == SettingsType.ElementArray || settingsType == SettingsType.GroupArray)
                    {
                        settings = (optionsNode.Settings ?? optionsNode.ElementSettings)[optionsNode.SettingsArrayIndex];
                    }
                    else
                    {
                        settings = optionsNode.ElementSettings[0];
                    }
                    object settingsObject = settings;
                    Type settingsClass = settingsObject != null ? settingsObject.GetType() : null;
                    // `CurrentSettings` is passed on only when its runtime type matches the new
                    // settings object; otherwise it is reset to null first.
                    if ((this.CurrentSettings != null ? this.CurrentSettings.GetType() : null) != settingsClass)
                    {
                        this.CurrentSettings = null;
                    }
                    mod.GetSettings(((InstalledModule) optionsNode.iModule).GetShellProvider(SelectedElementType),
                        settingsObject, SelectedElementType, elementNode.ID, this.CurrentSettings);

                    mod.bs.DataSource = settingsObject;
                    mod.Bounds = new Rectangle(page.Padding.Left, page.Padding.Top,
                        page.Width - page.Padding.Horizontal, page.Height - page.Padding.Vertical);
                    mod.Dock = DockStyle.Fill;
                    mod.RightToLeft = this.RightToLeft;
                    // Parameters stored by `activatePage` for a page that was not yet loaded are
                    // delivered here, before the control is added.
                    if (this.clipboardItem != null)
                    {
                        mod.OnActivate(this.clipboardItem);
                    }
                    page.Controls.Add(mod);
                }
                catch (Exception ex)
                {
                    // On any failure, the module is disposed and detached from the context, and an
                    // error control showing the message and stack trace takes its place. Because
                    // the page then has a child control, it is not rebuilt on the next selection.
                    mod.Dispose();
                    context.Module = null;
                    page.Controls.Remove(mod);

                    ExceptionControl errorControl = new ExceptionControl();
                    TranslateExtendersUi.TranslateForm(errorControl);
                    errorControl.summaryMemo.Text = ex.Message;
                    errorControl.detailsMemo.Text = ex.StackTrace;
                    errorControl.Bounds = new Rectangle(page.Padding.Left, page.Padding.Top,
                        page.Width - page.Padding.Horizontal, page.Height - page.Padding.Vertical);
                    errorControl.Dock = DockStyle.Fill;
                    errorControl.RightToLeft = this.RightToLeft;
                    page.Controls.Add(errorControl);
                }
            }
            // Cleared on every call, including when nothing was loaded, so parked parameters never
            // reach a later page.
            this.clipboardItem = null;
        }

        public override void activatePage(int index, object parameters)
        {
            //if page not loaded load it
            XtraTabPage page;
            // An index outside the tab collection is ignored silently.
            if (index < 0 || index > this.optionsTabs.TabPages.Count - 1)
            {
                return;
            }
            page = this.optionsTabs.TabPages[index];
            ModuleControl mod = ((ModuleSettingsContext) page.Tag).Module;
            // A loaded page receives the parameters at once. An unloaded page keeps them in
            // `clipboardItem`, but only when a page switch follows.
            if (page.Controls.Count > 0)
            {
                mod.OnActivate(parameters);
            }
            if (this.optionsTabs.SelectedTabPage != page)
            {
                if (page.Controls.Count == 0)
                {
                    this.clipboardItem = parameters;
                }
                this.optionsTabs.SelectedTabPage = page;
            }
        }

        public override bool canSetSerialNumber(int? serialNumber)
        {
            // A null serial number, or no module returning info, means the number is allowed.
            if (serialNumber != null)
            {
                ServerSecurityInfo securityInfo = null;
                foreach (InstalledModule mod in AppState.ModuleRegistry.installedModules.Where(x => x.Module is IDeviceDataBase))
                {
                    ServerSecurityInfo info2 = ((IDeviceDataBase) mod.Module).
                        GetSecurityInfo((int) serialNumber);

                    // Keeps the first info returned and replaces it only when the kept one
                    // compares greater than the new one. The result is the lowest-ordered info,
                    // whose `showSecurity` decides the answer.
                    if (securityInfo != null)
                    {
                        if (securityInfo.CompareTo(info2) <= 0)
                        {
                            continue;
                        }
                    }
                    securityInfo = info2;
                }
                if (securityInfo != null)
                {
                    return securityInfo.showSecurity;
                }
            }
            return true;
        }

        private void ReadNodeNumber(ElementTreeViewNode elementNode)
        {
            string sn;

            // Only device nodes carry a serial number; other node types are left unchanged.
            if (elementNode.Type != GroupNodeType.Device)
            {
                return;
            }
            RegistryProperty property =
                new RegistryProperty("serialNumber");

            AppState.ModuleRegistry.GetProps(SelectedElementType, elementNode.ID, false,
                new RegistryProperty[] { property }, default(DateTime));
            // The registry value is taken as a string, so a value of any other type sets `Number`
            // to null.
            if (elementNode.Number != (sn = property.value as string))
            {
                elementNode.Number = sn;
            }
        }

        private void ReadNodeIdentifier(ElementTreeViewNode elementNode)
        {
            string descr;

            // Same registry read as `ReadNodeNumber`, but for the `name` property, stored into
            // `Identifier`.
            if (elementNode.Type != GroupNodeType.Device)
            {
                return;
            }
            RegistryProperty property =
                new RegistryProperty("name");

            AppState.ModuleRegistry.GetProps(SelectedElementType, elementNode.ID, false,
                new RegistryProperty[] { property }, default(DateTime));
            if (elementNode.Identifier != (descr =
                                           property.value as string))
            {
                elementNode.Identifier = descr;
            }
        }

        public override void propsModified(bool registerPropertyIsShown = false)
        {
            // Refresh is suppressed even while updating; settings are applied without the first
            // flag only outside an update.
            this.SuppressRefresh = true;
            if (!this.IsUpdating)
            {
                this.ApplySettings(false, registerPropertyIsShown);
            }
        }
    }
}
