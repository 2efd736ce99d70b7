/*
 * Shows progress of reading data from offline devices and lets the user start, stop and erase
 * through the attached provider. The provider hands itself in via Attach, so Attach must run
 * before any button click, since the click handlers call _provider directly. Device events arrive
 * through the IOfflineInfoProgress callbacks, which run their UI updates on the control's thread
 * through Invoke. Init and Disconnected append lines to the list, DataArrived moves the progress
 * bar and caption, and SetState recolours and retitles the status items.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraGrid.Columns;
using AGInterfaces;
using AGInterfaces.UI;
using AutoGRAPHShell.Modules.OfflineDeviceProvider;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList.Columns;
using USB;

namespace AutoGRAPHShell.UI.Modules.OfflineDeviceProvider
{
  /// <summary>
  /// Панель отображения состояния чтения информации от одного или нескольких устройств.
  /// </summary>
  public partial class OfflineDeviceProviderPanel : ModuleControl, IOfflineInfoProgress
  {
    /// <summary>
    /// оффлайн протокол.
    /// </summary>
    private AutoGRAPHShell.Modules.OfflineDeviceProvider.OfflineDeviceProvider _provider;

    /// <summary>
    /// Конструктор класса OfflineDeviceProviderPanel
    /// </summary>
    public OfflineDeviceProviderPanel()
    {
      InitializeComponent();
    }

    private void OfflineDeviceProviderPanel_Load(object sender, EventArgs e)
    {
      // Unsubscribes itself, so this handler runs at most once and does nothing else.
      this.Load -= new EventHandler(OfflineDeviceProviderPanel_Load);
    }

    void IOfflineInfoProgress.Connected(int count)
    {
    }
    void IOfflineInfoProgress.Init(DeviceInfo device)
    {
      // Invoke needs a window handle, so events arriving before one exists are dropped.
      if (!IsHandleCreated)
        return;
      Invoke(new Action(() =>
      {
        // One line per device, e.g. serial 123 gives "123 : " followed by str_Init.
        this.listBoxControl.Items.Add(device.Item.Serial + " : " + this.str_Init);
      }
      ));
    }
     void IOfflineInfoProgress.Disconnected(DeviceInfo device)
    {if ( ! IsHandleCreated)  return;         Invoke(new Action(() =>
      {
        // The formatted text goes both into the list and into the status caption; switching to
        // Disabled then recolours that caption.
        this.listBoxControl.Items.Add(barS22.Caption = String.Format(this.str_Disconnected, device.Item.Serial));

        ((IOfflineInfoProgress)this).SetState(OfflineProviderState.Disabled);
      }));
    }

     void IOfflineInfoProgress.DataArrived(int done, int total)
    {if ( ! IsHandleCreated || Disposing)  return;                try {
      Invoke(new Action(() =>
      {
        // Example: done 30 of total 120 gives 25. With total 0, the double division yields NaN or
        // infinity instead of throwing.
        barBEdit11.EditValue = (double)done / total * 100;
        barS22.Caption = String.Format(this.str_Reading, done, total);
      }));   } catch { }
    }

     void IOfflineInfoProgress.Attach(AutoGRAPHShell.Modules.OfflineDeviceProvider.OfflineDeviceProvider provider)
    {
      _provider = (AutoGRAPHShell.Modules.OfflineDeviceProvider.OfflineDeviceProvider)provider;
    }

    private void onDownloadStop(object sender, ItemClickEventArgs e)
    {
      // The provider is stopped first, and the panel then shows the Stopped state.
      _provider.DownloadingStop();
      ((IOfflineInfoProgress)this).SetState(OfflineProviderState.Stopped);
    }

    private void onDownloadStart(object sender, ItemClickEventArgs e)
    {
      _provider.DownloadingStart();
      ((IOfflineInfoProgress)this).SetState(OfflineProviderState.Reading);
    }

    void IOfflineInfoProgress.SetState(OfflineProviderState state)
    {
      Invoke(new Action(() =>
      {
        // Only Disabled, Stopped and Reading are handled; any other state leaves the toolbar
        // unchanged.
        switch (state)
        {
          case OfflineProviderState.Disabled:
            barS22.ItemAppearance.Normal.ForeColor = System.Drawing.Color.FromArgb(7, 7, 255);
            break;
          case OfflineProviderState.Stopped:
            // Black marks stopped and green marks reading.
            barFirstAction.ItemAppearance.Normal.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            barS22.Caption = str_StateStopped;
            break;
          case OfflineProviderState.Reading:
            barFirstAction.ItemAppearance.Normal.ForeColor = System.Drawing.Color.FromArgb(0, 192, 0);
            barS22.Caption = str_StateReading;
            break;       
        }
      }));    }
    private void onErasingClick(object sender, ItemClickEventArgs e)
    {
      // Any answer other than Yes cancels without calling the provider.
      if (XtraMessageBox.Show(str_EraseConfirm,  Application.ProductName,    MessageBoxButtons.YesNo,      MessageBoxIcon.Question) != System.Windows.Forms.DialogResult.Yes)
        return;

      _provider.EraseStart();

    }
  }
}
