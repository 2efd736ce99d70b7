using AGInterfaces;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace AutoGRAPHShell.UI.Modules.OnlineDeviceProvider
{
  partial class OnlineDeviceProviderPanel
  {
    /// <summary>
    /// Очистить вкладки
    /// </summary>
    void ClearTabs()
    {
      lock (tab)
      {
        tab.BeginUpdate();
        try
        {
          try
          {
            foreach (DevExpress.XtraTab.XtraTabPage tp in tab.TabPages.Cast<DevExpress.XtraTab.XtraTabPage>())
              tp.Controls.Clear();
          }
          finally
          {
            tab.TabPages.Clear();
          }
        }
        finally
        {
          tab.EndUpdate();
        }
      }
    }

    /// <summary>
    /// Запуск провайдера устройств в фоновом режиме
    /// </summary>
    private void ProviderStart()
    {
      _OnlineDeviceProvider.ProviderStart();
    }

    /// <summary>
    /// Запрос данных после запуска провайдера устройств
    /// </summary>
    private void NotifyDataReception(Task antecedent)
    {
      if (_OnlineDeviceProvider.loaders == null || !_OnlineDeviceProvider.loaders.Any())
        return;

      foreach (IServerLoader loader in _OnlineDeviceProvider.loaders)
      {
        loader.GetDataImmediately();
        Thread.Sleep(0);
        ((IDeviceProviderView)this).UpdateState();
      }

      ((IDeviceProviderView)this).UpdateState();
    }

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    void InitializeComponent()
    {
      components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OnlineDeviceProviderPanel));
      manager_imagelist = new DevExpress.Utils.ImageCollection(components);
      manager = new DevExpress.XtraBars.BarManager(components);
      bar_manager = new DevExpress.XtraBars.Bar();
      startItem = new DevExpress.XtraBars.BarButtonItem();
      stopItem = new DevExpress.XtraBars.BarButtonItem();
      barStaticItem1 = new DevExpress.XtraBars.BarStaticItem();
      barStaticItem2 = new DevExpress.XtraBars.BarStaticItem();
      barDockControlTop = new DevExpress.XtraBars.BarDockControl();
      barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
      barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
      barDockControlRight = new DevExpress.XtraBars.BarDockControl();
      barEditItem1 = new DevExpress.XtraBars.BarEditItem();
      repositoryItemProgressBar1 = new DevExpress.XtraEditors.Repository.RepositoryItemProgressBar();
      barStaticItem4 = new DevExpress.XtraBars.BarStaticItem();
      barstatictime = new DevExpress.XtraBars.BarStaticItem();
      barpanel = new DevExpress.XtraEditors.XtraScrollableControl();
      multi_panels_view = new System.Windows.Forms.FlowLayoutPanel();
      tab = new DevExpress.XtraTab.XtraTabControl();
      tab_imagelist = new DevExpress.Utils.ImageCollection(components);
      ((System.ComponentModel.ISupportInitialize)(manager_imagelist)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(manager)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(repositoryItemProgressBar1)).BeginInit();
      barpanel.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(tab)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(tab_imagelist)).BeginInit();
      this.SuspendLayout();
      // 
      // manager_imagelist
      // 
      manager_imagelist.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("manager_imagelist.ImageStream")));
      manager_imagelist.InsertImage(AutoGRAPHShell.UI.Properties.Resources.ManagerImage0, "item_0.png", typeof(AutoGRAPHShell.UI.Properties.Resources), 0);
      manager_imagelist.Images.SetKeyName(0, "item_0.png");
      manager_imagelist.InsertImage(AutoGRAPHShell.UI.Properties.Resources.ManagerImage1, "item_1.png", typeof(AutoGRAPHShell.UI.Properties.Resources), 1);
      manager_imagelist.Images.SetKeyName(1, "item_1.png");
      manager_imagelist.InsertImage(AutoGRAPHShell.UI.Properties.Resources.ManagerImage2, "item_2.png", typeof(AutoGRAPHShell.UI.Properties.Resources), 2);
      manager_imagelist.Images.SetKeyName(2, "item_2.png");
      // 
      // manager
      // 
      manager.AllowShowToolbarsPopup = false;
      manager.Bars.AddRange(new DevExpress.XtraBars.Bar[] { bar_manager });
      manager.DockControls.Add(barDockControlTop);
      manager.DockControls.Add(barDockControlBottom);
      manager.DockControls.Add(barDockControlLeft);
      manager.DockControls.Add(barDockControlRight);
      manager.Form = this;
      manager.Items.AddRange(new DevExpress.XtraBars.BarItem[] { barStaticItem1, barStaticItem2, barEditItem1, barStaticItem4, barstatictime, startItem, stopItem });
      manager.MaxItemId = 12;
      manager.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] { repositoryItemProgressBar1 });
      // 
      // bar_manager
      // 
      bar_manager.BarName = "Tools";
      bar_manager.DockCol = 0;
      bar_manager.DockRow = 0;
      bar_manager.DockStyle = DevExpress.XtraBars.BarDockStyle.Bottom;
      bar_manager.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
        new DevExpress.XtraBars.LinkPersistInfo(startItem),
        new DevExpress.XtraBars.LinkPersistInfo(stopItem, true),
        new DevExpress.XtraBars.LinkPersistInfo(barStaticItem1, true),
        new DevExpress.XtraBars.LinkPersistInfo(barStaticItem2) });
      bar_manager.OptionsBar.AllowQuickCustomization = false;
      bar_manager.OptionsBar.DisableCustomization = true;
      bar_manager.OptionsBar.DrawDragBorder = false;
      bar_manager.OptionsBar.UseWholeRow = true;
      bar_manager.Text = "Tools";
      // 
      // startItem
      // 
      startItem.Caption = "Запустить";
      startItem.Id = 8;
      startItem.ImageOptions.SvgImage = AutoGRAPHShell.UI.Properties.Resources.StartSvg;
      startItem.Name = "startItem";
      startItem.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
      startItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(ProviderStartClick);
      // 
      // stopItem
      // 
      stopItem.Caption = "Остановить";
      stopItem.Enabled = false;
      stopItem.Id = 9;
      stopItem.ImageOptions.SvgImage = AutoGRAPHShell.UI.Properties.Resources.StopSvg;
      stopItem.Name = "stopItem";
      stopItem.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
      stopItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(ProviderStopClick);
      // 
      // barStaticItem1
      // 
      barStaticItem1.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
      barStaticItem1.Caption = "Состояние:";
      barStaticItem1.Id = 0;
      barStaticItem1.Name = "barStaticItem1";
      // 
      // barStaticItem2
      // 
      barStaticItem2.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
      barStaticItem2.Id = 1;
      barStaticItem2.Name = "barStaticItem2";
      // 
      // barDockControlTop
      // 
      barDockControlTop.CausesValidation = false;
      barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
      barDockControlTop.Location = new System.Drawing.Point(0, 0);
      barDockControlTop.Manager = manager;
      barDockControlTop.Size = new System.Drawing.Size(821, 0);
      // 
      // barDockControlBottom
      // 
      barDockControlBottom.CausesValidation = false;
      barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
      barDockControlBottom.Location = new System.Drawing.Point(0, 429);
      barDockControlBottom.Manager = manager;
      barDockControlBottom.Size = new System.Drawing.Size(821, 31);
      // 
      // barDockControlLeft
      // 
      barDockControlLeft.CausesValidation = false;
      barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
      barDockControlLeft.Location = new System.Drawing.Point(0, 0);
      barDockControlLeft.Manager = manager;
      barDockControlLeft.Size = new System.Drawing.Size(0, 429);
      // 
      // barDockControlRight
      // 
      barDockControlRight.CausesValidation = false;
      barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
      barDockControlRight.Location = new System.Drawing.Point(821, 0);
      barDockControlRight.Manager = manager;
      barDockControlRight.Size = new System.Drawing.Size(0, 429);
      // 
      // barEditItem1
      // 
      barEditItem1.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
      barEditItem1.Edit = repositoryItemProgressBar1;
      barEditItem1.EditValue = "0";
      barEditItem1.EditWidth = 80;
      barEditItem1.Id = 3;
      barEditItem1.Name = "barEditItem1";
      // 
      // repositoryItemProgressBar1
      // 
      repositoryItemProgressBar1.Name = "repositoryItemProgressBar1";
      repositoryItemProgressBar1.ShowTitle = true;
      // 
      // barStaticItem4
      // 
      barStaticItem4.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
      barStaticItem4.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
      barStaticItem4.Caption = "Обновление:";
      barStaticItem4.Id = 4;
      barStaticItem4.Name = "barStaticItem4";
      // 
      // barstatictime
      // 
      barstatictime.AutoSize = DevExpress.XtraBars.BarStaticItemSize.None;
      barstatictime.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
      barstatictime.Id = 5;
      barstatictime.Name = "barstatictime";
      barstatictime.Size = new System.Drawing.Size(51, 0);
      barstatictime.Width = 51;
      // 
      // barpanel
      // 
      barpanel.Controls.Add(multi_panels_view);
      barpanel.Dock = System.Windows.Forms.DockStyle.Fill;
      barpanel.Location = new System.Drawing.Point(0, 0);
      barpanel.Name = "barpanel";
      barpanel.Size = new System.Drawing.Size(821, 429);
      barpanel.TabIndex = 22;
      barpanel.Resize += new System.EventHandler(ControlResize);
      // 
      // multi_panels_view
      // 
      multi_panels_view.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left));
      multi_panels_view.AutoSize = true;
      multi_panels_view.Location = new System.Drawing.Point(0, 0);
      multi_panels_view.Name = "multi_panels_view";
      multi_panels_view.Size = new System.Drawing.Size(306, 429);
      multi_panels_view.TabIndex = 0;
      multi_panels_view.WrapContents = false;
      // 
      // tab
      // 
      tab.Dock = System.Windows.Forms.DockStyle.Fill;
      tab.Images = tab_imagelist;
      tab.Location = new System.Drawing.Point(0, 0);
      tab.Name = "tab";
      tab.Size = new System.Drawing.Size(821, 429);
      tab.TabIndex = 27;
      // 
      // tab_imagelist
      // 
      tab_imagelist.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("tab_imagelist.ImageStream")));
      tab_imagelist.Images.SetKeyName(0, "monitor_24x24.png");
      // 
      // OnlineDeviceProviderPanel
      // 
      AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      Controls.Add(tab);
      Controls.Add(barpanel);
      Controls.Add(barDockControlLeft);
      Controls.Add(barDockControlRight);
      Controls.Add(barDockControlBottom);
      Controls.Add(barDockControlTop);
      Name = "OnlineDeviceProviderPanel";
      Size = new System.Drawing.Size(821, 460);
      Text = "Устройства онлайн";
      Load += new System.EventHandler(ControlLoad);
      ((System.ComponentModel.ISupportInitialize)(manager_imagelist)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(manager)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(repositoryItemProgressBar1)).EndInit();
      barpanel.ResumeLayout(false);
      barpanel.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(tab)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(tab_imagelist)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    #endregion

    private System.ComponentModel.IContainer components = null;

    DevExpress.Utils.ImageCollection manager_imagelist;
    DevExpress.XtraBars.BarManager manager;
    DevExpress.XtraBars.Bar bar_manager;
    DevExpress.XtraBars.BarStaticItem barStaticItem1;
    DevExpress.XtraBars.BarStaticItem barStaticItem2;
    DevExpress.XtraBars.BarEditItem barEditItem1;
    DevExpress.XtraEditors.Repository.RepositoryItemProgressBar repositoryItemProgressBar1;
    DevExpress.XtraBars.BarStaticItem barStaticItem4;
    DevExpress.XtraBars.BarStaticItem barstatictime;
    DevExpress.XtraBars.BarDockControl barDockControlTop;
    DevExpress.XtraBars.BarDockControl barDockControlBottom;
    DevExpress.XtraBars.BarDockControl barDockControlLeft;
    DevExpress.XtraBars.BarDockControl barDockControlRight;

    DevExpress.XtraEditors.XtraScrollableControl barpanel;
    System.Windows.Forms.FlowLayoutPanel multi_panels_view;

    DevExpress.XtraTab.XtraTabControl tab;
    DevExpress.Utils.ImageCollection tab_imagelist;
    internal DevExpress.XtraBars.BarButtonItem startItem;
    private DevExpress.XtraBars.BarButtonItem stopItem;
  }
}
