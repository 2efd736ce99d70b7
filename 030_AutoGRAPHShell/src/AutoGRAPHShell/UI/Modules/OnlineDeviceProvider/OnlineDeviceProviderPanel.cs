/*
 * Shows one view per online device server key, either side by side in a scrollable flow panel or
 * as tab pages, with the layout chosen once in Attach. The provider calls the IDeviceProviderView
 * members from any thread; most entry points skip work while disposing or before the handle
 * exists, marshal to the UI thread with Invoke, and swallow exceptions. Server views are created
 * lazily by GetServerView the first time a key is requested. The panels property reads them back
 * from the container that matches the mode, and the start and stop buttons and the status caption
 * are derived from their states and the InAuthenticate flag.
 */
using AGInterfaces;
using AGInterfaces.UI;
using AutoGRAPHShell.Modules.OnlineDeviceProvider;
using AutoGRAPHShell.UI.Classes;
using AutoGRAPHShell.UI.Extensions;
using AutoGRAPHShell.UI.Extenders;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Repository;
using NLog;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace AutoGRAPHShell.UI.Modules.OnlineDeviceProvider
{
  /// <summary>
  /// Панель провайдера устройств онлайн
  /// </summary>
  public partial class OnlineDeviceProviderPanel : ModuleControl, IDeviceProviderView
  {
    /// <summary>
    /// Данные
    /// </summary>
    [Translatable]
    public String str_Data = "Данные";

    /// <summary>
    /// Поездки
    /// </summary>
    [Translatable]
    public String str_Trips = "Поездки";

    /// <summary>
    /// Остановлен
    /// </summary>
    [Translatable]
    public String str_Stopped = "Остановлен";

    /// <summary>
    /// Получение
    /// </summary>
    [Translatable]
    public String str_Receiving = "Получение";

    /// <summary>
    /// Авторизация
    /// </summary>
    [Translatable]
    public String str_InAuthenticating = "Авторизация";

    /// <summary>
    /// В авторизации на серверах
    /// </summary>
    Boolean _InAuthenticate = false;

    /// <summary>
    /// В авторизации на серверах
    /// </summary>
    public Boolean InAuthenticate { get => _InAuthenticate; set => _InAuthenticate = value; }

    /// <summary>
    /// Провайдер устройств
    /// </summary>
    private OnlineDeviceProvider _OnlineDeviceProvider;

    /// <summary>
    /// Вид отображения
    /// </summary>
    private ViewMode _ViewMode;

    /// <summary>
    /// Минимальная ширина панели просмотра
    /// </summary>
    const int MIN_LOADER_AMIMATION_CONTROL_WIDTH = 320;

    /// <summary>
    /// Ширина отступа
    /// </summary>
    const int BORDER_WIDTH = 7;

    /// <summary>
    /// Пустой компонент отображения
    /// </summary>
    private readonly DeviceContext nullView = new EmptyServerView();

    /// <summary>
    /// Панель провайдера устройств онлайн
    /// </summary>
    public OnlineDeviceProviderPanel()
    {
      // Builds both the flow panel and the tab control, so both exist from here on, and Attach
      // later decides which one is shown.
      InitializeComponent();
    }

    /// <summary>
    /// Привязать провайдера устройств к компоненту графического интерфейса
    /// </summary>
    /// <param name="OnlineDeviceProvider">Провайдер устройств</param>
    void IDeviceProviderView.Attach(OnlineDeviceProvider OnlineDeviceProvider, ViewMode ViewMode)
    {
      // The provider and the mode are stored only here, and every later branch on _ViewMode uses
      // the mode given in this call.
      _OnlineDeviceProvider = OnlineDeviceProvider;
      _ViewMode = ViewMode;

      // Only one container is visible at a time, and a mode other than these two leaves visibility
      // unchanged.
      switch (ViewMode)
      {
        case ViewMode.MultiPanel:
          tab.Hide();
          barpanel.Show();
          break;
        case ViewMode.Tabs:
          barpanel.Hide();
          tab.Show();
          break;
      }

      // With a null provider nothing is started, and ProviderStartClick and Stop then return
      // early.
      if (OnlineDeviceProvider != null)
        OnlineDeviceProvider.ProviderStart();
    }

    /// <summary>
    /// Установить отсчёт подключения к серверам
    /// </summary>
    TimeSpan IDeviceProviderView.Time
    {
      set
      {
        try
        {
          // Updates that arrive before the handle exists or during disposal are dropped, and
          // exceptions from Invoke are swallowed, so the caller's timer is not interrupted.
          if (!Disposing && IsHandleCreated)
          {
            if (InvokeRequired)
              Invoke(new Action<TimeSpan>(SetTime), value);
            else
              SetTime(value);
          }
        }
        catch { }
      }
    }

    /// <summary>
    /// Установить отсчёт подключения к серверам
    /// </summary>
    void SetTime(TimeSpan value)
    {
      // Minutes are not folded into hours: 125 seconds gives TotalMinutes 2.08, cast to 2, with 5
      // seconds padded to "2:05", while 65 minutes shows as "65:00".
      barstatictime.Caption = ((int)value.TotalMinutes).ToString() + ":" + value.Seconds.ToString("00");
    }

    /// <summary>
    /// Установить элементы списка
    /// </summary>
    /// <param name="key">Идентификатор сервера</param>
    /// <param name="items">Элементы</param>
    void IDeviceProviderView.SetItems(string key, PDeviceItem[] items)
    {
      ((IDeviceProviderView)this)[key].SetItems(items.GroupBy(x => x.Serial).ToDictionary(x => x.Key, x => x.First()));
    }

    /// <summary>
    /// Обновить состояние
    /// </summary>
    void IDeviceProviderView.UpdateState()
    {
      try
      {
        if (!Disposing && IsHandleCreated)
        {
          if (InvokeRequired)
            Invoke(new Action(UpdateStateImmediately));
          else
            UpdateStateImmediately();
        }
      }
      catch { }
    }

    /// <summary>
    /// Обновить состояние
    /// </summary>
    void UpdateStateImmediately()
    {
      try
      {
        // The panel counts as receiving if any server view reports LoaderState.Receiving; with no
        // views the result is false and the panel shows as stopped.
        bool receiving = panels.Any(x => ((DeviceContext)x).State == LoaderState.Receiving);

        // While authenticating both buttons are disabled; otherwise exactly one of start and stop
        // is enabled.
        startItem.Enabled = !receiving && !InAuthenticate;
        stopItem.Enabled = receiving && !InAuthenticate;

        // Authentication takes precedence over receiving in the caption, which falls back to the
        // stopped text.
        barStaticItem2.Caption = InAuthenticate ? str_InAuthenticating : receiving ? str_Receiving : str_Stopped;
      }
      catch { }
    }

    /// <summary>
    /// Получить компонент отображения устройства
    /// </summary>
    DeviceContext IDeviceProviderView.this[string key]
    {
      get
      {
        // A null or empty key gets the single shared nullView without going through the UI thread.
        if (string.IsNullOrEmpty(key))
          return nullView;

        // Before the handle exists, or when the lookup throws, a new EmptyServerView is returned
        // each time instead of null.
        if (!Disposing && IsHandleCreated)
        {
          try
          {
            // Creation runs on the UI thread because it adds controls, and create is true, so an
            // unknown key gets a new view here.
            return InvokeRequired
              ? Invoke(new Func<string, bool, object>(GetServerView), key, true) as DeviceContext
              : GetServerView(key, true);
          }
          catch
          {
            return new EmptyServerView();
          }
        }

        return new EmptyServerView();
      }
    }

    /// <summary>
    /// Получить компонент отображения устройства
    /// </summary>
    DeviceContext GetServerView(string key, bool create)
    {
      // Views are matched by Host within the current mode's container, and the first match wins.
      OnlineDeviceProviderServer control = panels.FirstOrDefault(x => x.Host == key);

      try
      {
        switch (_ViewMode)
        {
          case ViewMode.MultiPanel:
            // With create false, as in ServerDeleteImmediately, an unknown key leaves control null
            // and nothing is built.
            if (control == null && create)
              lock (multi_panels_view)
              {
                OnlineDeviceProviderServer server = new OnlineDeviceProviderServer { Host = key, ShowCaption = true };
                // Without a provider the view gets a new ShellProvider instead of the provider's
                // UiShell.
                server.Shell = _OnlineDeviceProvider == null ? new ShellProvider() : _OnlineDeviceProvider.UiShell;
                control = server;
                // The view is translated before it is added, then linked back to this panel, and
                // the widths are recomputed for the new view count.
                TranslateExtendersUi.TranslateForm(control);
                multi_panels_view.Controls.Add(control);
                ((DeviceContext)control).OnlineDeviceProvider = this;
                InitLoaderView();
              }
            break;
          case ViewMode.Tabs:
            if (control == null && create)
              lock (tab)
              {
                // The page is titled with the key, and its docked view becomes the page's first
                // control, which panels and ServerDeleteImmediately rely on.
                DevExpress.XtraTab.XtraTabPage tab_page = tab.TabPages.Add(key);
                OnlineDeviceProviderServer server = new OnlineDeviceProviderServer { Host = key, Dock = DockStyle.Fill, ShowCaption = false, Padding = new Padding(4) };
                server.Shell = _OnlineDeviceProvider == null ? new ShellProvider() : _OnlineDeviceProvider.UiShell;
                control = server;
                TranslateExtendersUi.TranslateForm(control);
                tab_page.Controls.Add(control);
                ((DeviceContext)control).OnlineDeviceProvider = this;
                tab_page.Visible = true;
              }
            break;
        }
      }
      catch { }

      // Exceptions during creation are swallowed, so the result can be null or a view that was
      // only partly set up.
      return control;
    }

    /// <summary>
    /// Удалить сервер
    /// </summary>
    void IDeviceProviderView.ServerDelete(string key)
    {
      try
      {
        if (!Disposing)
        {
          if (InvokeRequired)
            Invoke(new Action<string>(ServerDeleteImmediately), key);
          else
            ServerDeleteImmediately(key);
        }
      }
      catch { }
    }

    /// <summary>
    /// Удалить сервер
    /// </summary>
    void ServerDeleteImmediately(string key)
    {
      // Looks up the view without creating one; Invoke runs the lookup directly when this is
      // already on the UI thread.
      OnlineDeviceProviderServer s = Invoke(new Func<string, bool, object>(GetServerView), key, false) as OnlineDeviceProviderServer;

      if (s == null)
        return;

      switch (_ViewMode)
      {
        case ViewMode.MultiPanel:
          lock (multi_panels_view)
          {
            // Removing a view re-runs the width layout so the remaining views share the space.
            multi_panels_view.Controls.Remove(s);
            InitLoaderView();
          }
          break;
        case ViewMode.Tabs:
          lock (tab)
          {
            // The page is found through its first control's Host, the control GetServerView placed
            // there.
            DevExpress.XtraTab.XtraTabPage t = tab.TabPages.OfType<DevExpress.XtraTab.XtraTabPage>().FirstOrDefault(x => (x.Controls[0] as OnlineDeviceProviderServer).Host == key);
            if (t != null)
              tab.TabPages.Remove(t);
          }
          break;
      }
    }

    /// <summary>
    /// Очистить панели
    /// </summary>
    void IDeviceProviderView.ClearPanels()
    {
      try
      {
        if (!Disposing)
        {
          if (InvokeRequired)
            Invoke(new Action(ClearPanelsImmediately));
          else
            ClearPanelsImmediately();
        }
      }
      catch { }
    }

    /// <summary>
    /// Очистить панели
    /// </summary>
    void ClearPanelsImmediately()
    {
      try
      {
        switch (_ViewMode)
        {
          case ViewMode.MultiPanel:
            lock (multi_panels_view)
            {
              if (!Disposing)
                if (InvokeRequired)
                  Invoke(new Action(multi_panels_view.Controls.Clear));
                else
                  multi_panels_view.Controls.Clear();
            }
            break;
          case ViewMode.Tabs:
            // ClearTabs clears every page's controls before removing the pages, inside BeginUpdate
            // and EndUpdate.
            Action clear = new Action(ClearTabs);
            if (!Disposing)
              if (InvokeRequired)
                Invoke(clear);
              else
                clear();
            break;
        }
      }
      catch { }
    }

    /// <summary>
    /// Провайдер панелей просмотра
    /// </summary>
    OnlineDeviceProviderServer[] panels
    {
      get
      {
        switch (_ViewMode)
        {
          case ViewMode.MultiPanel:
            // Returns a snapshot array, so callers can enumerate it while views are added or
            // removed.
            lock (multi_panels_view)
              return multi_panels_view.Controls.OfType<OnlineDeviceProviderServer>().ToArray();
          case ViewMode.Tabs:
            // Each page contributes its first control, which is kept only if it is a server view.
            lock (tab)
              return tab.TabPages.Cast<DevExpress.XtraTab.XtraTabPage>().Select(x => x.Controls[0]).OfType<OnlineDeviceProviderServer>().ToArray();
        }

        // A mode outside the two cases yields an empty array, which makes UpdateStateImmediately
        // report stopped.
        return new OnlineDeviceProviderServer[0];
      }
    }

    /// <summary>
    /// Получить элемент устройства
    /// </summary>
    /// <param name="key">Идентификатор сервера</param>
    /// <param name="address">Адрес устройства</param>
    PDeviceItem IDeviceProviderView.this[string key, int address]
    {
      get
      {
        // Goes through the key indexer, so asking for an address on an unknown key creates that
        // server's view first.
        return ((IDeviceProviderView)this)[key][address];
      }
    }

    /// <summary>
    /// Обновить элемент списка
    /// </summary>
    /// <param name="key">Идентификатор сервера</param>
    /// <param name="set">Обновляемое</param>
    void IDeviceProviderView.UpdateItem(string key, PDeviceItem set) => ((IDeviceProviderView)this)[key].UpdateItem(set);

    /// <summary>
    /// Получить данные по элементам
    /// </summary>
    /// <param name="elements">Список элементов</param>
    void IDeviceProviderView.RequestDataForElements(GroupOrElementInfo[] elements)
    {
      // An empty array returns early, but a null array is still passed to every loader's
      // SetElements.
      if (elements != null && !elements.Any())
        return;

      foreach (IServerLoader loader in _OnlineDeviceProvider.loaders)
      {
        loader.SetElements(elements);

        // A loader already in progress gets RequestDataForElementsImmediately as the callback to
        // Stop; an idle loader is queried at once.
        if (loader.InProgress)
          loader.Stop(RequestDataForElementsImmediately);
        else
          RequestDataForElementsImmediately(loader);
      }
    }

    /// <summary>
    /// Получить данные по элементам
    /// </summary>
    /// <param name="loader">Загрузчик</param>
    void RequestDataForElementsImmediately(IServerLoader loader)
    {
      loader.GetDataImmediately();
      ((IDeviceProviderView)this).UpdateState();
    }

    /// <summary>
    /// Событие при команде запуска провайдера устройств
    /// </summary>
    /// <param name="sender">Объект вызова события</param>
    /// <param name="e">Аргументы события</param>
    private void ProviderStartClick(object sender, ItemClickEventArgs e)
    {
      if (_OnlineDeviceProvider == null)
        return;

      _OnlineDeviceProvider.ClearCanceledHostsList();

      // When there are no loaders, or the first loader's Notifier is still an EmptyServerView, the
      // provider is started on a worker task and NotifyDataReception then asks each loader for
      // data after the start completes.
      if (_OnlineDeviceProvider.loaders == null || !_OnlineDeviceProvider.loaders.Any() || ((_OnlineDeviceProvider.loaders.First() as ServerLoaderBase).Notifier is EmptyServerView))
      {
        Task.Factory.StartNew(ProviderStart).ContinueWith(NotifyDataReception);
        return;
      }

      foreach (IServerLoader loader in _OnlineDeviceProvider.loaders)
      {
        // Otherwise each loader is queried at once; Sleep(0) yields between loaders, and the state
        // is refreshed after each one.
        loader.GetDataImmediately();
        Thread.Sleep(0);
        ((IDeviceProviderView)this).UpdateState();
      }

      // If no view exists yet, reading the indexer once per loader key creates one view per
      // loader, and the returned value is discarded.
      if (!panels.Any())
      {
        foreach (IServerLoader loader in _OnlineDeviceProvider.loaders)
          _ = ((IDeviceProviderView)this)[loader.Key];
      }

      ((IDeviceProviderView)this).UpdateState();
    }

    /// <summary>
    /// Событие при команде остановки провайдера устройств
    /// </summary>
    /// <param name="sender">Объект вызова события</param>
    /// <param name="e">Аргументы события</param>
    private void ProviderStopClick(object sender, ItemClickEventArgs e) => ((IDeviceProviderView)this).Stop();

    /// <summary>
    /// Остановить провайдер устройств
    /// </summary>
    void IDeviceProviderView.Stop()
    {
      if (_OnlineDeviceProvider == null)
        return;

      try
      {
        // When StopReceiving throws, the exception is swallowed and UpdateState is skipped.
        _OnlineDeviceProvider.StopReceiving(false);
        ((IDeviceProviderView)this).UpdateState();
      }
      catch { }
    }

    /// <summary>
    /// Событие при изменении размеров панели
    /// </summary>
    /// <param name="sender">Объект вызова события</param>
    /// <param name="e">Аргументы события</param>
    private void ControlResize(object sender, EventArgs e) => InitLoaderView();

    /// <summary>
    /// Пересчитать размеры панели отображения
    /// </summary>
    void InitLoaderView()
    {
      try
      {
        switch (_ViewMode)
        {
          case ViewMode.MultiPanel:
            // Cast expects every child of the flow panel to be a server view, which holds while
            // only GetServerView adds to it.
            OnlineDeviceProviderServer[] list = multi_panels_view.Controls.Cast<OnlineDeviceProviderServer>().ToArray();

            if (list.Length == 0)
              return;

            // Each view is BORDER_WIDTH shorter than the scroll area, so 429 pixels give views 422
            // pixels high.
            int height = multi_panels_view.Height = barpanel.ClientSize.Height;

            for (int i = 0; i < list.Length; ++i)
              list[i].Height = height - BORDER_WIDTH;

            // The panel width is split evenly after deducting BORDER_WIDTH - 1 per view, with a
            // floor of MIN_LOADER_AMIMATION_CONTROL_WIDTH: at 821 with two views (821 - 12) / 2 =
            // 404, for a total of 808 and a flow width of 813; with three views 267 is raised to
            // 320, for 960 and 965, so barpanel scrolls.
            int panel_originalwidth = Math.Max((Width - list.Length * (BORDER_WIDTH - 1)) / list.Length, MIN_LOADER_AMIMATION_CONTROL_WIDTH);
            int summ = 0;
            for (int i = 0; i < list.Length; ++i)
            {
              list[i].Width = panel_originalwidth;
              summ += panel_originalwidth;
            }

            multi_panels_view.Width = summ + BORDER_WIDTH - 2;
            break;
          case ViewMode.Tabs:
            // Tab views dock to fill their pages, so no sizing is done.
            break;
        }
      }
      catch { }
    }

    /// <summary>
    /// Загрузка формы
    /// </summary>
    /// <param name="sender">Объект вызова события</param>
    /// <param name="e">Аргументы события</param>
    private void ControlLoad(object sender, EventArgs e)
    {
      // Loading the control starts the provider given to Attach, which Attach has already done as
      // well.
      if (_OnlineDeviceProvider != null)
        _OnlineDeviceProvider.ProviderStart();
    }

    /// <summary>
    /// Освобождение неиспользуемых ресурсов
    /// </summary>
    /// <param name="disposing"></param>
    protected override void Dispose(bool disposing) { if (disposing && (components != null)) components.Dispose(); base.Dispose(disposing); }
  }
}
