/*
 * Builds and maintains the main form's menus. It creates scheme items (check items for switching,
 * buttons that ask before removing a stored scheme) and one toggle per module panel, giving each a
 * keyboard shortcut only if that key is still free. It also opens and closes the single
 * constructor form, runs the update dialog, and sets whether commands are enabled from the current
 * scheme's WasModified flag. Choosing a language sets the thread cultures and the language menu's
 * caption and glyph from the selected item.
 */
using AGInterfaces;
using AutoGRAPHShell.Classes;
using AutoGRAPHShell.UI.Classes;
using GlobalSettings = AutoGRAPHShell.UI.Classes.GlobalSettings;
using AutoGRAPHShell.UI.Extenders;
using DevExpress.LookAndFeel;
using DevExpress.Utils.Drawing;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using AutoGRAPHShell.UI.Modules;
using AutoGRAPHShell.UI.StartForm;
using AutoGRAPHShell.UI.SchemesSynchronization;
using AutoGRAPHShell.UI.Modules.DeviceDataHandler;

namespace AutoGRAPHShell.UI
{
  /// <summary>
  /// Main program form. Many events are generated here.
  /// </summary>
  public partial class MainForm : CustomMainForm, IProgressStatus
  {
    /// <summary>
    /// Creates an item for a given scheme.
    /// </summary>
    private BarItem CreateSchemeCheckItem(AGScheme scheme)
    {
      // The hint shows file details only when the scheme's file exists in SchemeStorage, filling
      // {0} with the file label and {2} with the created/modified text. Otherwise it shows the
      // "not created" text.
      var item = new BarCheckItem(barManager)
      {
        Hint = AppState.SchemeStorage.Exists(scheme.GUID)
          ? string.Format("File: {0}." + Environment.NewLine + "Created at {2}"
            , GlobalSettings.CommonFields.str_File
            , scheme.GUID, GetSchemeTimestamps(scheme, GlobalSettings.CommonFields.str_FileCreated, GlobalSettings.CommonFields.str_FileModified))
          : GlobalSettings.CommonFields.str_FileIsntCreated
      };
      item.Caption = scheme._Caption;
      item.Tag = scheme;
      // All scheme check items share GroupIndex 1, so checking one unchecks the others in the
      // group.
      item.GroupIndex = 1;
      item.ItemClick += OnAsyncCommandClick;
      // Only the item for the current scheme starts checked, and it stays enabled only while that
      // scheme's file exists. Items for other schemes keep the default enabled state.
      if (object.Equals(scheme, AppState.AppSettings.CurrentScheme))
      {
        item.Checked = true;
        item.Enabled = AppState.SchemeStorage.Exists(AppState.AppSettings.CurrentScheme.GUID);
      }
      return item;
    }

    /// <summary>
    /// Creates an item for a given scheme.
    /// </summary>
    private BarItem CreateSchemeButton(AGScheme scheme)
    {
      // Schemes with no stored file get no button, so callers must expect null.
      if (!AppState.SchemeStorage.Exists(scheme.GUID)) { return null; }
      else
      {
        var item = new DevExpress.XtraBars.BarButtonItem(barManager, scheme.Caption)
        {
          Hint = string.Format("File: {0}." + Environment.NewLine + "{1}." + Environment.NewLine + "Created: {2}." + Environment.NewLine
            , GlobalSettings.CommonFields.str_File, scheme.GUID,
            GetSchemeTimestamps(scheme, GlobalSettings.CommonFields.str_FileCreated, GlobalSettings.CommonFields.str_FileModified))
          ,
          Tag = scheme
        };
        item.GroupIndex = 1;
        item.ItemClick += OnSchemeItemClick;
        return item;
      }
    }

    /// <summary>
    /// Asks for confirmation with "No" as the default button. Only on "Yes" is the scheme removed
    /// and the menu rebuilt, so the removed entry disappears.
    /// </summary>
    private void OnSchemeItemClick(object sender, ItemClickEventArgs args)
    {
      var item = args.Item as BarButtonItem;
      if (item == null)
      {
        return;
      }
      var scheme = ((AGScheme)item.Tag);
      if (DevExpress.XtraEditors.XtraMessageBox.Show(string.Format(this.str_RemoveSchemeQuestion, scheme._Caption),
        AppState.AppSettings.GetLocalizedApplicationName(), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2)
        == System.Windows.Forms.DialogResult.Yes)
      {
        AppState.RemoveScheme(scheme);
        RebuildSchemeMenu();
      }
    }

    #region Further docking panels for a given device
    /// <summary>
    /// <para>Creates a menu item for a module.</para>
    /// <para>Parameter <paramref name="group"/> describes the group of the created item.</para>
    /// </summary>
    internal Component CreateModuleMenuItem(ModuleCaption module, int group = 0)
    {
      var item = new DevExpress.XtraBars.BarCheckItem(barManager);
      var keys = module.ContentControl.ShowHideShortcutKeys;
      // There are two layouts. Without a classic host the module caption is a DockPanel and the
      // item toggles it. With a host the items act as radio choices within the given group.
      ClassicControl host = ClassicControlHost;
      if (host == null)
      {
        DockPanel panel = module.CaptionControl as DockPanel;
        item.CloseSubMenuOnClick = false;
        item.PaintStyle = BarItemPaintStyle.Caption;
        item.Caption = panel.Text;
        // Links the panel back to its owner module and to this menu item.
        panel.Tag = new Tuple<InstalledModule, object>(module.OwnerModule, item);
        item.Tag = module;

        // The shortcut is given only if no existing bar item already uses the key. If two modules
        // ask for the same key, the first one created gets it and the second gets none.
        if (keys != Keys.None)
        {
          bool taken = false;
          foreach (BarItem existing in barManager.Items)
          {
            if (existing.ItemShortcut.Key == keys) { taken = true; break; }
          }
          if (!taken)
          {
            item.ItemShortcut = new BarShortcut(keys);
          }
        }

        item.ItemClick += OnShowPanelClick;

        // The check state and visible-changed notification are synced from the panel before the
        // item is added to the menu.
        setPanelMenuItemCheckState(panel);
        firePanelVisibleChanged(panel);
        // Each item is inserted just before the account item's first link, so module items appear
        // above it in creation order.
        classicPanelsMenu.InsertItem(accountMenuItem.Links[0], item);
      }
      else
      {
        item.CloseSubMenuOnClick = false;
        item.PaintStyle = BarItemPaintStyle.Caption;
        // While a constructor form is open, the owner module's name is appended. For example,
        // caption "A" of a module named "B" becomes "A B".
        item.Caption = (module.Caption + (null == AppState.ActiveConstructorForm ? "" : " " + module.OwnerModule.Name));
        item.GroupIndex = group;
        item.Tag = module;

        if (keys != Keys.None)
        {
          bool taken = false;
          foreach (BarItem existing in barManager.Items)
          {
            if (existing.ItemShortcut.Key == keys) { taken = true; break; }
          }
          if (!taken)
          {
            item.ItemShortcut = new BarShortcut(keys);
          }
        }

        item.ItemClick += OnShowPanelClick;

        item.CheckStyle = BarCheckStyles.Radio;
        // The item is checked when the module's content control is at child index 0 of its caption
        // control, which is the front of the z-order.
        item.Checked = module.CaptionControl.Controls.GetChildIndex(module.ContentControl) == 0;
        classicPanelsMenu.InsertItem(accountMenuItem.Links[0], item);
      }
      return item;
    }

    /// <summary>
    /// Walks up the parent panels while they are Visible and returns the first state that is not
    /// Visible. For example, a Visible panel inside an AutoHide parent yields AutoHide. It returns
    /// Visible only if the whole chain is visible.
    /// </summary>
    private DockVisibility GetEffectiveVisibility(DockPanel panel)
    {
      var visibility = panel.Visibility;
      DockPanel current = panel;
      while (visibility == DockVisibility.Visible)
      {
        if (current.ParentPanel == null)
        {
          break;
        }
        current = current.ParentPanel;
        visibility = current.Visibility;
      }
      return visibility;
    }

    internal void ClearModuleMenuLinks()
    {
      // Works on the first link each pass and stops at the first link that begins a group, so
      // items below the separator are kept.
      while (classicPanelsMenu.LinksPersistInfo.Count > 0)
      {
        if (classicPanelsMenu.LinksPersistInfo[0].BeginGroup)
        {
          break;
        }

        // The Tag is cleared and the click handler detached before the item is removed from the
        // bar manager.
        classicPanelsMenu.LinksPersistInfo[0].Item.Tag = null;
        classicPanelsMenu.LinksPersistInfo[0].Item.ItemClick -= new DevExpress.XtraBars.ItemClickEventHandler(OnShowPanelClick);
        barManager.Items.Remove(classicPanelsMenu.LinksPersistInfo[0].Item);
      }
    }
    #endregion

    #region Massive menu click handlers
    /// <summary>
    /// Each forwarder does nothing when no constructor form is open, because of the
    /// null-conditional call.
    /// </summary>
    internal void ForwardToConnectedToolFirst() => AppState.ActiveConstructorForm?.ShowCurrentScheme();

    internal void ForwardToConnectedToolSecond() => AppState.ActiveConstructorForm?.ShowOpenedScheme();

    internal void ForwardToConnectedToolThird() => AppState.ActiveConstructorForm?.RefreshModuleImages();

    internal void ForwardToConnectedToolFourth() => AppState.ActiveConstructorForm?.MarkSchemeLookUpReady();
    #endregion

    internal void CheckForUpdates(bool automatic = false)
    {
      // A second request while the dialog is already showing is ignored. Automatic checks also
      // need CheckAtStartup, but manual calls skip that setting.
      if (updaterForm.Visible)
      {
        return;
      }
      if (automatic)
      {
        if (!UpdaterForm.CheckAtStartup)
        {
          return;
        }
      }
      this.updaterForm.ShowDialog(this);
    }

    internal void UpdateSchemeCommandStates()
    {
      // While the current scheme has unsaved changes, the device menu is disabled. Removal stays
      // enabled if the scheme is unmodified or already stored.
      deviceMenuItem.Enabled = !AppState.AppSettings.CurrentScheme.WasModified;
      removeDeviceItem.Enabled = !AppState.AppSettings.CurrentScheme.WasModified || AppState.AppSettings.IsCurrentSchemeStored();
    }

    private void UpdateSaveState()
    {
      saveDesktopItem.Enabled = AppState.AppSettings.CurrentScheme.WasModified;
    }

    private void UpdateCloseState()
    {
      this.closeSchemeItem.Enabled = !AppState.AppSettings.CurrentScheme.WasModified;
    }

    internal void SetUpdateDeferred()
    {
      isMenuLocked = true;
    }

    internal void OpenConstructorForm()
    {
      // Requires admin rights, and only one constructor form may exist, tracked through
      // AppState.ActiveConstructorForm.
      if (!HasAdminRights() || null != AppState.ActiveConstructorForm)
      {
        return;
      }
      var form = new ConstructorForm
      {
        RightToLeft = this.RightToLeft
      };
      // The close handler and translation are applied before the form is shown.
      form.FormClosed += DelegateCache.Instance.ClearSchemeOnClose;
      form.TranslateForm();
      AppState.ActiveConstructorForm = form;
      AppState.ActiveConstructorForm.Show(this);
    }

    internal static void CloseConstructorForm()
    {
      // Precondition: a constructor form must be open, because ActiveConstructorForm is used
      // without a null check.
      AppState.ActiveConstructorForm.Close();
    }

    internal void ApplyLanguage(string language)
    {
      language = language.Trim();
      // Only language links above the first group separator are compared. Each item's Tag is a
      // tuple whose first element is the language code, and matching ignores case.
      foreach (LinkPersistInfo link in languageMenu.LinksPersistInfo)
      {
        if (link.BeginGroup)
        {
          break;
        }
        var code = ((System.Tuple<string, string>)link.Item.Tag).Item1;
        if (string.Compare(language, code, StringComparison.InvariantCultureIgnoreCase) == 0)
        {
          selectedLanguageItem = (BarCheckItem)link.Item;
          AppState.AppSettings.SelectedLang = language;
          // One specific code is replaced by another culture name before the culture is created.
          // Both the UI and formatting cultures of the current thread are switched.
          var culture = System.Globalization.CultureInfo.CreateSpecificCulture(language == "0.rhhzi1" ? "178586.rhhzi1" : language);
          Thread.CurrentThread.CurrentUICulture = culture;
          Thread.CurrentThread.CurrentCulture = culture;
          break;
        }
      }
      // With no match and no earlier selection, the trimmed code is still stored. The thread
      // culture and selectedLanguageItem are left unchanged in that case.
      if (string.IsNullOrEmpty(AppState.AppSettings.SelectedLang))
      {
        AppState.AppSettings.SelectedLang = language;
      }
      UpdateLanguageMenuCaption(language);
    }

    private void UpdateLanguageMenuCaption(string language)
    {
      var menu = languageMenu;
      string caption = language;
      // The menu caption is the language code itself, not a display name.
      menu.Caption = caption;
      if (selectedLanguageItem != null)
      {
        // The glyph is copied into a new Bitmap, so the menu does not share the item's image
        // object. If no item has been selected, a built-in resource bitmap is used instead.
        languageMenu.Glyph = selectedLanguageItem.Glyph == null ? null : new Bitmap(selectedLanguageItem.Glyph);
        selectedLanguageItem.Checked = true;
      }
      else
      {
        languageMenu.Glyph = AutoGRAPHShell.UI.Properties.Resources.BitmapResource015;
      }
    }
  }
}
