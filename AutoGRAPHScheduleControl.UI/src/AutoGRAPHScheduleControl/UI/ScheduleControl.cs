/*
 * Adds the UI side to the schedule control module: it gives the shell a MainPanel for variable
 * settings and a ModIndSheet for a module's individual settings, and keeps open MainPanels in step
 * with settings changes. FireChanges and Close first run the base logic, then ask the shell for
 * its panels and act only on the MainPanel ones. Each shell passed in must also be an
 * AGInterfaces.UI.IAutoGRAPHShell, since the casts through object throw otherwise.
 */
using System;
using System.Linq;

using AGInterfaces;
using AGInterfaces.UI;

using DevExpress.XtraGrid.Columns;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

using DevExpress.XtraLayout;

using DevExpress.XtraGrid.Views.Grid;

namespace AutoGRAPHScheduleControl.UI
{
    public class ScheduleControl : AutoGRAPHScheduleControl.ScheduleControl, AGInterfaces.UI.IAutoGRAPHModule, AGInterfaces.IAutoGRAPHModule
    {
       public ModuleControl[] GetModuleControls(AGInterfaces.UI.IAutoGRAPHShell baseShellProvider, SettingsType type, ElementType element, ModuleControlsFlags flags, object modComSettingsObject, object modIndSettingsObject, object grpComSettingsObject, object elmComSettingsObject)
       {
          // Only Variables, and Individual for the Module element, get controls; every other
          // combination yields null rather than an empty array.
          switch (type)
          {
              case SettingsType.Variables:
                  return new[] { new MainPanel() { shellProvider = baseShellProvider } };
              case SettingsType.Individual:
                  switch (element)
                  {
                      case ElementType.Module:
                          return new[] { new ModIndSheet() { shellProvider = baseShellProvider } };
                      default:
                          return null;
                  }
              default:
                  return null;
          }
       }
       void AGInterfaces.UI.IAutoGRAPHModule.ServerLog (AGInterfaces.UI.IAutoGRAPHShell parent, AGInterfaces.UI.ServerLog log, HostSetting hset, Guid instanceGuid)
       {
       }
       public override void FireChanges (AGInterfaces.IAutoGRAPHShell shellProvider, SettingsType types, ElementType element, PrevSettingsDelegates previousSettings, Guid senderGuid)
       {
          base.FireChanges(shellProvider, types, element, previousSettings, senderGuid);



          // Structure, Common or Settings changes take precedence: once any of them is set the
          // method returns in this branch, so an Individual flag in the same call is not handled
          // below.
          if(    types.HasFlag(SettingsType.Structure) || 
                 types.HasFlag(SettingsType.Common)    || 
                 types.HasFlag(SettingsType.Settings))
             {
             
             var m = ((AGInterfaces.UI.IAutoGRAPHShell)(object)shellProvider).GetMyPanels();

             if(m == null)
                return;


             // Group changes rebuild the group list and Element changes rebuild the module
             // schedule control, each after refreshing the text; Module and other elements cause
             // no refresh here.
             switch(element)
                   {
                   case ElementType.Group:
                      foreach(var mp in m.OfType<MainPanel>())
                        {
                        mp.RefreshText();
                        mp.RefreshGroups();
                        }
                      break;
                   case ElementType.Element:
                      foreach(var mp in m.OfType<MainPanel>())
                        {
                        mp.RefreshText();
                        mp.RefreshModuleScheduleControl();
                        }
                      break;
                   default:
                      break;
                   }

             return;
             }

          // Reached only when Structure, Common and Settings are all unset; for individual module
          // changes just the panel text is refreshed.
          if (! types.HasFlag(SettingsType.Individual) || element != ElementType.Module)
             return;

          var sparams = ((AGInterfaces.UI.IAutoGRAPHShell)(object)shellProvider).GetMyPanels();

          if (sparams == null)
             return;

          foreach(var mp in sparams.OfType<MainPanel>())
             mp.RefreshText();

       }
       public override void Close (AGInterfaces.IAutoGRAPHShell shellProvider)
       {
           // The base close runs before DisposeScheduler is called on each open MainPanel.
           base.Close(shellProvider);

           var mods = ((AGInterfaces.UI.IAutoGRAPHShell)(object)shellProvider).GetMyPanels();

           if (mods == null)
               return;

           foreach (var mp in mods.OfType<MainPanel>())
               mp.DisposeScheduler();
       }
    }
}
