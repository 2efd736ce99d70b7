using System;
using AGInterfaces.UI;

namespace AutoGRAPHShell.UI.Modules.TripsSelector
{
  // Written for the missing parts of the module class (neither copy holds its constructor; 030's copy holds its bar
  // items under other names): the computation worker and its parameters, and the module's bar items (the quick report
  // button, which exports the trips in the format checked in its menu, and the html report button).
  public partial class TripsSelector
  {
    public TripsSelector()
    {
      this.syncRoot = new object();
      this._workPrms = new HandlerThreadPrms();
      this._currPrms = new HandlerThreadPrms();
      this.workSourceInfoArray = new AGInterfaces.SourceInfo[0];
      this.workRouteInfoArray = new AGInterfaces.SourceInfo[0];
      this.backgroundWorker = new BackgroundWorkerWithToken { WorkerReportsProgress = true, WorkerSupportsCancellation = true };
      this.backgroundWorker.DoWork += this.backgroundWorker_DoWork;
      this.backgroundWorker.ProgressChanged += this.backgroundWorker_ProgressChanged;
      this.backgroundWorker.RunWorkerCompleted += this.backgroundWorker_RunWorkerCompleted;
      // The bar items are made with the module: the panel's view settings set the quick report's format on them.
      this.playbackCheck = new AGBarCheck("Export", null, true, 1);
      this.secondaryCheck = new AGBarCheck("Xlsx", null, false, 1);
      this.tertiaryCheck = new AGBarCheck("Pdf", null, false, 1);
      this.optionsMenu = new AGBarMenu("Quick report format", null, new AGBarItem[] { this.playbackCheck, this.secondaryCheck, this.tertiaryCheck }, true, false, false);
      this.refreshButton = new AGBarButton("Quick report", null, true, false, true);
      this.cancelButton = new AGBarButton("Html", null, true, false, false);
      this.optionsMenu.Popup += this.OptionsMenu_Popup;
      this.refreshButton.ItemClick += this.OptionsMenu_Popup;
      this.cancelButton.ItemClick += this.OptionsMenu_Popup;
    }

    AGBarItem[] IBarItems.GetModuleBarItems(AGInterfaces.UI.IAutoGRAPHShell shellProvider, ModuleControlsFlags flags, int groupIndex)
    {
      return new AGBarItem[] { this.refreshButton, this.optionsMenu, this.cancelButton };
    }
  }
}
