/*
 * Adds the user-interface side to the core fields-processing module: it hands the shell a settings
 * panel and an options sheet, adds a toolbar button that reveals the panel, and pushes reloaded
 * module settings into that panel. The last settings object and the last panel are kept in fields
 * that GetModuleControls, FireChanges, the button handler and Close overwrite or read. The panel
 * must therefore be created through the Common case before the button shows anything. Area
 * calculation is handed to FieldsProcessing.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using AGInterfaces;
using AGInterfaces.UI;
using AutoGRAPHFieldsProcessing.UI.Properties;


namespace AutoGRAPHFieldsProcessing.UI
{
   public class FieldsProcessingModule : AutoGRAPHFieldsProcessing.FieldsProcessingModule, AGInterfaces.UI.IAutoGRAPHModule, AGInterfaces.UI.IBarItems, AGInterfaces.UI.IViewer
   {
      private ModIndSettings modIndSettings;
      private FieldsProcessingPanel fieldsProcessingPanel;
      private AGBarButton barItem;

      /// <summary>
      /// Server log messages are ignored.
      /// </summary>
      void AGInterfaces.UI.IAutoGRAPHModule.ServerLog(AGInterfaces.UI.IAutoGRAPHShell shellProvider, AGInterfaces.UI.ServerLog ServerLog, HostSetting host, Guid senderGuid)
      {
      }

      public ModuleControl[] GetModuleControls(AGInterfaces.UI.IAutoGRAPHShell baseShellProvider, SettingsType type, ElementType element, ModuleControlsFlags flags, Object modComSettingsObject, Object modIndSettingsObject, Object grpComSettingsObject, Object elmComSettingsObject)
      {
         switch (type)
         {
            case SettingsType.Common:
            {
               // The settings arrive as an IAutoGRAPHSettings array, and only its first element is
               // used; with a null argument the earlier settings, which may be null, go to the new
               // panel.
               if (modIndSettingsObject != null)
                  modIndSettings = (ModIndSettings)((IAutoGRAPHSettings[])modIndSettingsObject)[0];

               // Each Common request builds a new panel and replaces the stored reference.
               fieldsProcessingPanel = new FieldsProcessingPanel((AGInterfaces.IAutoGRAPHShell)baseShellProvider, modIndSettings);
               return new ModuleControl[] { fieldsProcessingPanel };
            }

            case SettingsType.ModIndOptSheet:
            {
               // The options sheet is offered only for the module itself (as its core makes its settings); every other case returns null.
               if (element == ElementType.Module)
                  return new ModuleControl[] { new FieldsProcessingModIndOptSheet() };

               break;
            }

         }
         return null;
      }

      public override void FireChanges(AGInterfaces.IAutoGRAPHShell shellProvider, SettingsType types, ElementType element, PrevSettingsDelegates previousSettings, Guid senderGuid)
      {
         switch (element)
         {
            case ElementType.Module:
            {
               // Only changes that include module-individual settings are handled; when the shell
               // returns no usable ModIndSettings, the method returns without calling
               // base.FireChanges.
               if (types.HasFlag(SettingsType.ModIndOnly) == true)
               {
                  IAutoGRAPHSettings[] sets = shellProvider.GetMySettings(SettingsType.ModIndOnly, ElementType.Module);
                  modIndSettings = (sets != null && sets.Length >= 1) ? sets[0] as ModIndSettings : null;
                  if(modIndSettings == null)
                     return;

                  // The shell's first panel is taken to be the FieldsProcessingPanel created in
                  // GetModuleControls, and the cast throws if it is another type.
                  ModuleControl[] panels = ((AGInterfaces.UI.IAutoGRAPHShell)shellProvider).GetMyPanels();
                  if (panels != null)
                  {
                     fieldsProcessingPanel = (FieldsProcessingPanel)panels[0];
                     fieldsProcessingPanel.SetSettingOptions(modIndSettings);
                  }
               }

               break;
            }
         }

         base.FireChanges(shellProvider, types, element, previousSettings, senderGuid);
      }

      public AGInterfaces.UI.AGBarItem[] GetModuleBarItems(AGInterfaces.UI.IAutoGRAPHShell baseShellProvider, ModuleControlsFlags flags, int maxGroupIndex)
      {
         // Each call creates a new button and subscribes to it, replacing the stored one.
         barItem               = new AGBarButton("Fields", Resources.FieldsProcessing_32x32, new Size(32, 32), true, true, false);
         barItem.ItemClick    += barItem_ItemClick;

         return new AGInterfaces.UI.AGBarItem[] { barItem };
      }

      void barItem_ItemClick(object sender, AGBarEventArgs e)
      {
         // Panel 0 is shown only once the panel reference has been stored; before that, clicking
         // the button does nothing.
         if (fieldsProcessingPanel != null)
            e.ShellProvider.SetPanelVisibility(0, true);
      }

      public override void Close(AGInterfaces.IAutoGRAPHShell shellProvider)
      {
         // The panel is fetched again from the shell so that its package is closed before the core
         // module closes.
         ModuleControl[] panels = ((AGInterfaces.UI.IAutoGRAPHShell)shellProvider).GetMyPanels();
         if (panels != null)
         {
            fieldsProcessingPanel = (FieldsProcessingPanel)panels[0];
            fieldsProcessingPanel.CloseSchollyPackage();
         }

         base.Close(shellProvider);
      }

      /// <summary>
      /// Sweeps the devices' tracks over each field as the panel does, all devices of a field
      /// together, and hands back each field's picture with its binding points.
      /// </summary>
      public override IEnumerable<AreaInfo> CalculateSquare(Guid[] geoFenceGuids, Guid[] deviceGuids, ReportTimeSpan period, SourceType source, System.Threading.CancellationToken cancellationToken)
      {
         // Select is deferred, so the conversion to AreaInfo runs only as the caller enumerates
         // the result.
         return new FieldsProcessing(shellProvider).FieldsComputing(geoFenceGuids, deviceGuids, period, source, ElementType.Square, 1, true, cancellationToken)
            .Select(field => new AreaInfo { BmpImage = field.FieldImage, BindingPoints = field.BindingPoints });
      }

      /// <summary>
      /// No current group, device or geofence is reported; both getters return Guid.Empty.
      /// </summary>
      public Guid GetCurrentGroupOrDevice(AGInterfaces.UI.IAutoGRAPHShell shellProvider)
      {
         return Guid.Empty;
      }

      public Guid GetCurrentGroupOrGeoFence(AGInterfaces.UI.IAutoGRAPHShell shellProvider)
      {
         return Guid.Empty;
      }

      /// <summary>
      /// Player position updates are ignored.
      /// </summary>
      public void SetZeroEntry(AGInterfaces.UI.IAutoGRAPHShell shellProvider, Int32 fileID, DateTime udt, PositionType type, bool playerSync, bool canPassUpdates, ReportTimeSpanAndType skipTSandType)
      {
      }

      public void SetCurrentEntry(AGInterfaces.UI.IAutoGRAPHShell shellProvider, Int32 fileID, DateTime udt, PositionType type, bool playerSync, bool canPassUpdates, ReportTimeSpanAndType skipTSandType)
      {
      }

      public event EventHandler BarItemsChanged;
   }
}
