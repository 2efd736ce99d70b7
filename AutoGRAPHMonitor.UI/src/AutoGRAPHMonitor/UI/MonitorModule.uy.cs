/*
 * Connects shell settings changes to a monitoring controller and its panels. While that controller
 * runs, it reacts to device history files changing, journals each rule notification and dispatches
 * its actions. ApplyModuleSettings must run first: it creates the controller once and subscribes
 * the Starting, StateChanged, Notified and device-filter handlers. Starting then builds the notify
 * queue and its sender thread, the database writer and the file watcher. StateChanged tears all of
 * these down. The sender, queue, writer and history cutoff are fields shared between the UI
 * thread, the watcher's callbacks and the notify thread.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

using AGInterfaces;
using AGInterfaces.Extenders;
using AGInterfaces.UI;

using ValviVia;
using TKCommon;
using System.Diagnostics;
using System.Globalization;
using System.Text.RegularExpressions;

using IAutoGRAPHShell = AGInterfaces.IAutoGRAPHShell;

namespace AutoGRAPHMonitor.UI
{
  public sealed partial class MonitorModule : AutoGRAPHMonitor.MonitorModule, AGInterfaces.UI.IViewer, AGInterfaces.UI.IAutoGRAPHModule, AGInterfaces.IAutoGRAPHModule, AGInterfaces.IViewer
  {
    AudioPlayerCache audioPlayers;
    MonitorPanel[] panels;
    /// <summary>
    /// Rebuilt from module settings on every ApplyModuleSettings call; the notify thread reads it
    /// per item, so later messages go through the newest sender.
    /// </summary>
    SenderViaBase sender;
    public MonitorController controller;
    /// <summary>
    /// Copied from settings and passed into every JournalItem built in OnControllerNotified.
    /// </summary>
    private bool showFullGroup;
    private DBWriter dbWriter;
    private Thread notifyThread;
    /// <summary>
    /// Volatile because the field is replaced on each start while the notify thread reads it; a
    /// fresh queue is created each time the controller starts.
    /// </summary>
    public volatile BlockingQueue<NotifyItem> notifyQueue;
    public const string SUBDIR = "AutoGRAPHMonitor";
    /// <summary>
    /// Cutoff in "dd.MM.yy" form, set when the controller starts; history files dated before it
    /// trigger no device recheck.
    /// </summary>
    private string minHistoryName = "";
    private FileSystemWatcher watcher;
    /// <summary>
    /// Matches a path ending in a backslash, an optional "history" folder, a run of digits, an
    /// underscore, a name without backslashes and ".ajm", for example
    /// "\history\1234_&lt;date&gt;.ajm".
    /// </summary>
    private readonly Regex historyFileRegex = new Regex(@"\\(history\\)?(\d+)_([^\\]*)\.ajm", RegexOptions.Compiled);
    /// <summary>
    /// base.Initialize runs first, and the audio cache is built from the shellProvider field rather
    /// than the argument. Close relies on this cache existing, so Initialize must precede Close.
    /// </summary>
    public override void Initialize(IAutoGRAPHShell _shellProvider)
    {
      base.Initialize(_shellProvider);
      audioPlayers = new AudioPlayerCache(shellProvider);
    }


    void AGInterfaces.UI.IAutoGRAPHModule.ServerLog(AGInterfaces.UI.IAutoGRAPHShell shell, AGInterfaces.UI.ServerLog log, HostSetting host, Guid guid)
    {
    }

    /// <summary>
    /// Only one of the three branches runs, and a properties-registry change wins over the element
    /// checks. The startup check below is independent of them.
    /// </summary>
    public override void FireChanges(IAutoGRAPHShell _shellProvider, SettingsType types, ElementType element, PrevSettingsDelegates previousSettings, Guid senderGuid)
    {
      if (types.HasFlag(SettingsType.PropertiesRegistry))
      {
        UpdatePanelsConfiguration(_shellProvider);
      }
      else if (element == ElementType.OperatingModule)
      {
        if (types.HasFlag(SettingsType.ModuleIndividual) || types.HasFlag(SettingsType.Common))
          ApplyModuleSettings(_shellProvider);
      }
      else if (element == ElementType.Device || element == ElementType.DeviceGroup)
      {
        if (types.HasFlag(SettingsType.Properties) || types.HasFlag(SettingsType.Structure))
          UpdatePanelsConfiguration(_shellProvider);
      }
      if (!types.HasFlag(SettingsType.Startup))
        return;
      // Autostart only takes effect when ApplyModuleSettings has already created the controller;
      // otherwise the flag is read and nothing happens.
      if (_shellProvider.GetMySettings(SettingsType.ModuleIndividual, ElementType.OperatingModule, default(Guid), InheritType.merge).To<ModIndSettings>().AutoStart)
      {
        if (controller != null)
          controller.Start();
      }
    }

    /// <summary>
    /// Stops the controller, whose StateChanged handler releases the watcher, writer and queue.
    /// Then it disposes every cached audio player.
    /// </summary>
    public override void Close(IAutoGRAPHShell _shellProvider)
    {
      if (controller != null)
        controller.Stop();
      audioPlayers.DisposeAll();
    }

    void AGInterfaces.UI.IViewer.SetZeroEntry(AGInterfaces.UI.IAutoGRAPHShell shell, int serial, DateTime time, PositionType positionType, bool redraw, bool locate, ReportTimeSpanAndType reportType)
    {
    }

    void AGInterfaces.UI.IViewer.SetCurrentEntry(AGInterfaces.UI.IAutoGRAPHShell shell, int serial, DateTime time, PositionType positionType, bool redraw, bool locate, ReportTimeSpanAndType reportType)
    {
    }

    Guid AGInterfaces.UI.IViewer.GetCurrentGroupOrDevice(AGInterfaces.UI.IAutoGRAPHShell shell) => Guid.Empty;

    Guid AGInterfaces.UI.IViewer.GetCurrentGroupOrGeoFence(AGInterfaces.UI.IAutoGRAPHShell shell) => Guid.Empty;

    /// <summary>
    /// Missing module settings fall back to defaults. The controller is told of the new
    /// configuration before its custom property names are read. Without a controller, panels
    /// receive an empty custom property list.
    /// </summary>
    void UpdatePanelsConfiguration(IAutoGRAPHShell shell)
    {
      var settings = shell.GetMySettings(SettingsType.ModuleIndividual, ElementType.OperatingModule, default(Guid), InheritType.merge).OfType<ModIndSettings>().FirstOrDefault();
      if (settings == null)
        settings = new ModIndSettings();
      var tempSettings = settings;
      if (controller != null)
        controller.RaiseConfigChanged(tempSettings);
      string[] customProps = controller == null ? new string[0] : controller.GetCustomProps();
      // The null-conditional chain yields an empty array when the shell returns no panels, so the
      // loop then does nothing.
      foreach (MonitorPanel panel in ((AGInterfaces.UI.IAutoGRAPHShell) shell).GetMyPanels()?.OfType<MonitorPanel>()?.ToArray<MonitorPanel>() ?? Array.Empty<MonitorPanel>())
        panel.ApplyConfiguration(customProps, tempSettings);
    }

    /// <summary>
    /// Called on module or common settings changes. On the first call the controller is created and
    /// its handlers and filter are attached exactly once; later calls only push the new
    /// configuration. The sender is replaced each time.
    /// </summary>
    void ApplyModuleSettings(IAutoGRAPHShell shell)
    {
      var settings = shell.GetMySettings(SettingsType.ModuleIndividual, ElementType.OperatingModule, default(Guid), InheritType.merge).OfType<ModIndSettings>().FirstOrDefault();
      if (settings == null)
        settings = new ModIndSettings();
      ModIndSettings tempSettings = settings;
      sender = SenderViaBase.GetSenderBySettings(shell, tempSettings);
      if (controller == null)
      {
        controller = new MonitorController(shell);
        controller.Starting += new StartingHandler(OnControllerStarting);
        controller.StateChanged += new StateChangedHandler(OnControllerStateChanged);
        controller.deviceFilter = new DeviceFilter(controller_GetRules);
        controller.Notified += new NotifiedHandler(OnControllerNotified);
      }
      else
      {
        // The local copy refers to the same controller as the field.
        MonitorController controller = this.controller;
        ModIndSettings modIndSettings = tempSettings;
        controller.RaiseConfigChanged(modIndSettings);
      }
      // The controller's wait timeout comes from the FinalCheckPeriod setting.
      controller.waitTimeout = tempSettings.FinalCheckPeriod;
      showFullGroup = tempSettings.ShowFullGroup;
      foreach (MonitorPanel panel in ((AGInterfaces.UI.IAutoGRAPHShell) shell).GetMyPanels()?.OfType<MonitorPanel>()?.ToArray<MonitorPanel>() ?? Array.Empty<MonitorPanel>())
        panel.ApplyConfiguration(controller.GetCustomProps(), tempSettings);
    }

    /// <summary>
    /// Stops any previous watcher first, so restarts never leave two watchers raising events. Only
    /// the data folder of the first device-provider module is watched; with none, a warning is
    /// logged and shown, and no watcher exists.
    /// </summary>
    void StartWatcher()
    {
      StopWatcher();
      var moduleInfoArray = shellProvider.GetModulesGuidArray(p => p is AGInterfaces.IDeviceProvider).Select<Guid, ModuleInfo>(new Func<Guid, ModuleInfo>(FindModuleInfo)).ToArray<ModuleInfo>();
      if (!moduleInfoArray.Any<ModuleInfo>())
      {
        shellProvider.Logger.LogWarn(str_NoLoaders, Array.Empty<object>());
        ((AGInterfaces.UI.IAutoGRAPHShell) shellProvider).ShowPopup(str_Error, str_NoLoaders, true);
      }
      else
      {
        watcher = new FileSystemWatcher(((AGInterfaces.UI.IAutoGRAPHShell) moduleInfoArray.First<ModuleInfo>().shellProvider).DevicesProvider.GetDataFolder())
        {
          // Subdirectories are included so files under the "history" folder match. The enlarged
          // internal buffer lets more change notifications be held before they are lost.
          IncludeSubdirectories = true,
          InternalBufferSize = 65000
        };
        // Only Changed events are handled; created or renamed files raise nothing here.
        watcher.Changed += new FileSystemEventHandler(OnHistoryChanged);
        watcher.EnableRaisingEvents = true;
      }
    }

    /// <summary>
    /// Raised on the watcher's callback thread, not the UI thread. A matching path with a recent
    /// date makes the controller recheck the device whose serial is in the file name.
    /// </summary>
    private void OnHistoryChanged(object source, FileSystemEventArgs e)
    {
      Match match = this.historyFileRegex.Match(e.FullPath);
      if (!match.Success)
        return;
      int result;
      // Group 2 is the device serial before the file name's "_", group 3 its date after it (up to
      // ".ajm"). The serial has to parse as an integer, otherwise the change is ignored.
      if (!int.TryParse(match.Groups[2].Value, out result))
        return;
      // The controller may be null if settings were never applied; such changes are dropped.
      if (this.IsRecentHistory(match.Groups[3].Value) && this.controller != null)
        this.controller.checkDevice(result);
    }

    /// <summary>
    /// Does nothing when no watcher exists. Otherwise events are switched off and the reference
    /// cleared, so StartWatcher builds a new one.
    /// </summary>
    private void StopWatcher()
    {
      if (watcher == null)
        return;
      watcher.EnableRaisingEvents = false;
      watcher = (FileSystemWatcher) null;
    }

    /// <summary>
    /// Date comparison against the "dd.MM.yy" text stored in minHistoryName, falling back to a
    /// culture-invariant string comparison when either text is not such a date. Names dated before
    /// it are treated as old history and trigger no recheck.
    /// </summary>
    private bool IsRecentHistory(string name)
    {
      DateTime date, min;
      // Parsing matters because the text order of "dd.MM.yy" differs from date order. The first
      // day of a month sorts before the twenty-sixth of the previous month as text, yet parses as
      // later.
      if (DateTime.TryParseExact(name, "dd.MM.yy", CultureInfo.InvariantCulture, DateTimeStyles.None, out date)
        && DateTime.TryParseExact(minHistoryName, "dd.MM.yy", CultureInfo.InvariantCulture, DateTimeStyles.None, out min))
        return date >= min;
      return string.Compare(name, minHistoryName, StringComparison.InvariantCulture) >= 0;
    }

    /// <summary>
    /// Used as the controller's DeviceFilter. It rebuilds the element map and the serial-keyed rule
    /// containers, then returns the set of serials that have at least one desktop rule bound to a
    /// known parameter. Without a device-selector module, it warns and returns an empty set.
    /// </summary>
    public HashSet<int> controller_GetRules(
      Dictionary<int, ItemContainer> targetContainers,
      Dictionary<Guid, ElementItem> targetItems = null)
    {
      ModuleInfo moduleInfo = shellProvider.GetModuleInfo(shellProvider.GetModulesGuidArray(p => p is AGInterfaces.IDeviceSelector).FirstOrDefault<Guid>());
      if (moduleInfo == null)
      {
        string message = string.Format(str_NotFound, StringResourceCache.LookupString(15476));
        shellProvider.Logger.LogWarn(message, Array.Empty<object>());
        ((AGInterfaces.UI.IAutoGRAPHShell) shellProvider).ShowPopup(str_Error, message, false);
        return new HashSet<int>();
      }
      ModIndSettings settings = shellProvider.GetMySettings(SettingsType.ModuleIndividual, ElementType.OperatingModule, default(Guid), InheritType.merge).To<ModIndSettings>();
      // Each device element is paired with its individual settings and its serial number. A device
      // with no serial gets 0.
      Triple<KeyValuePair<GroupOrElementInfo, ElementImage>, ElmIndSettings, int>[] elements = ImageExtensions.GetElementImages(shellProvider, ElementType.Device, p => p.Type == GroupNodeType.Element)
        .Select(p => new Triple<KeyValuePair<GroupOrElementInfo, ElementImage>, ElmIndSettings, int>(
          p,
          shellProvider.GetMySettings(SettingsType.ElementIndividual, ElementType.Device, p.Key.GUID, InheritType.merge).To<ElmIndSettings>(),
          shellProvider.GetSerialNumber(p.Key.GUID).GetValueOrDefault()))
        .ToArray();
      if (targetItems != null)
      {
        lock (targetItems)
        {
          try
          {
            // ToDictionary runs before Clear, so a duplicate GUID throws into the catch while
            // targetItems still holds its old contents.
            Dictionary<Guid, ElementItem> items = elements.ToDictionary(p => p.First.Key.GUID, p => new ElementItem(p.First.Key, p.First.Value) { SerialNo = p.Third });
            targetItems.Clear();
            foreach (KeyValuePair<Guid, ElementItem> keyValuePair in items)
              targetItems.Add(keyValuePair.Key, keyValuePair.Value);
          }
          catch (Exception ex)
          {
            shellProvider.Logger.LogWarn(ex.Message, Array.Empty<object>());
          }
        }
      }
      // Devices without desktop rules are skipped, as are devices none of whose rules could be
      // resolved to a parameter.
      Dictionary<Guid, ItemContainer> containers = elements
        .Where(HasDesktopRules)
        .Select(p => BuildItemContainer(moduleInfo, settings, p))
        .Where(p => p.RulesFinal.Any() || p.RulesTabular.Any())
        .ToDictionary(p => p.ElementID, p => p);
      HashSet<int> result;
      lock (targetContainers)
      {
        targetContainers.Clear();
        foreach (KeyValuePair<Guid, ItemContainer> keyValuePair in containers)
        {
          // Containers are keyed by serial, and only the first container met for a serial is kept.
          // For example, two devices both lacking a serial share 0, so the second is dropped.
          if (!targetContainers.ContainsKey(keyValuePair.Value.Serial))
            targetContainers.Add(keyValuePair.Value.Serial, keyValuePair.Value);
        }
        result = new HashSet<int>(targetContainers.Select(p => p.Key).Distinct<int>());
      }
      return result;
    }

    /// <summary>
    /// Null settings or a null rule list count as having no desktop rules.
    /// </summary>
    private static bool HasDesktopRules(Triple<KeyValuePair<GroupOrElementInfo, ElementImage>, ElmIndSettings, int> element)
    {
      if (element.Second?.Rules == null)
        return false;
      return element.Second.Rules.Any(p => p.IsDesktop);
    }

    /// <summary>
    /// Builds the per-device container from the device's parameter tree and registry properties.
    /// Only property types listed in ItemContainer.AllowedPropTypes are read. Each desktop rule is
    /// bound to a tabular parameter if one matches, else to a final parameter; rules matching
    /// neither are left out.
    /// </summary>
    private ItemContainer BuildItemContainer(ModuleInfo moduleInfo, ModIndSettings settings, Triple<KeyValuePair<GroupOrElementInfo, ElementImage>, ElmIndSettings, int> element)
    {
      TreeParametersContainer parms = ImageExtensions.BuildTreeParameters(moduleInfo.shellProvider, element.First.Key.GUID);
      Dictionary<string, object> props = null;
      Dictionary<string, PropType> propTypes = shellProvider.PropertiesRegistry.GetPropTypes(ElementType.Device, element.First.Key.GUID, true);
      if (propTypes != null)
      {
        RegistryProperty[] registryProps = propTypes
          .Where(p => ItemContainer.AllowedPropTypes.Contains(p.Value))
          .Select(p => new RegistryProperty(p.Key))
          .ToArray();
        // The values are taken from the same RegistryProperty objects after GetProps, so the
        // dictionary reflects what this call filled in.
        shellProvider.PropertiesRegistry.GetProps(ElementType.Device, element.First.Key.GUID, true, registryProps, default(DateTime));
        props = registryProps.ToDictionary(p => p.name, p => p.value);
      }
      string[] additionalProps = element.Second.AdditionalProps == null || !element.Second.AdditionalProps.Any()
        ? new string[0]
        : element.Second.AdditionalProps.Select(p => p.Name).ToArray();
      ItemContainer container = new ItemContainer(
        Guid.Empty,
        "",
        element.First.Key.GUID,
        element.Third,
        settings.StepBack,
        default(RuleExecuteType),
        props ?? new Dictionary<string, object>(),
        additionalProps,
        parms.ParmsTabular.ToDictionary(p => p.Key, p => p.Value.parm));
      foreach (RuleSetting rule in element.Second.Rules.Where(p => p.IsDesktop))
      {
        bool isFinal = false;
        DevPrmInfo parm = parms.FindTabular(rule.Parameter);
        if (parm == null)
        {
          parm = parms.FindFinal(rule.Parameter);
          isFinal = true;
        }
        if (parm == null)
          continue;
        // The flag is stored with the rule, the recipient arrays are not: a stored rule is validated again.
        if (rule.Action != null && (!rule.Action.ActionValidated || rule.Action.Mails == null))
          rule.Action.ValidateActions();
        // Rules stay in the container even when disabled; State records whether they start active.
        // Rule IDs must be unique per device because Add throws on a repeat.
        RuleContainer ruleContainer = new RuleContainer(rule, shellProvider, parm, settings.Behaviors)
        {
          State = !rule.Disabled
        };
        if (isFinal)
          container.RulesFinal.Add(ruleContainer.Rule.ID, ruleContainer);
        else
          container.RulesTabular.Add(ruleContainer.Rule.ID, ruleContainer);
      }
      return container;
    }

    /// <summary>
    /// The state argument is not consulted. Every call stops the watcher, the writer and the queue,
    /// and shows every panel as not running.
    /// </summary>
    private void OnControllerStateChanged(bool state)
    {
      StopWatcher();
      if (dbWriter != null)
        dbWriter.Stop();
      if (notifyQueue != null)
        notifyQueue.Stop();
      foreach (MonitorPanel panel in ((AGInterfaces.UI.IAutoGRAPHShell) shellProvider).GetMyPanels()?.OfType<MonitorPanel>()?.ToArray<MonitorPanel>() ?? Array.Empty<MonitorPanel>())
        panel.SetRunningState(false);
    }

    private void OnControllerStarting()
    {
      // The cutoff is one week before the current week's start. History from the previous week
      // onward therefore still triggers rechecks.
      minHistoryName = ImageExtensions.GetWeekStart(DateTime.Now).AddDays(-7.0).ToString("dd.MM.yy");
      var fullFileName = Path.Combine(shellProvider.UserDataFolder, "AutoGRAPHMonitor");
      if (!Directory.Exists(fullFileName))
        Directory.CreateDirectory(fullFileName);
      // The queue is created before the thread starts, because the loop dequeues from the field
      // immediately.
      notifyQueue = new BlockingQueue<NotifyItem>(false);
      notifyThread = new Thread(new ThreadStart(NotifySenderLoop))
      {
        IsBackground = true
      };
      notifyThread.Start();
      // The writer and queue exist before the watcher starts. Watcher-driven checks can lead to
      // OnControllerNotified, which uses both without null checks.
      dbWriter = new DBWriter(shellProvider, fullFileName);
      dbWriter.Start(shellProvider.SchemeGuid.ToString());
      StartWatcher();
      foreach (MonitorPanel panel in ((AGInterfaces.UI.IAutoGRAPHShell) shellProvider).GetMyPanels()?.OfType<MonitorPanel>()?.ToArray<MonitorPanel>() ?? Array.Empty<MonitorPanel>())
        panel.SetRunningState(true);
    }

    /// <summary>
    /// Records every notification for a known element in the journal. If the rule has an action, it
    /// then queues one message per enabled and valid channel, fetches the sound player, adds the
    /// item to panels, may run a file and may toggle a linked rule.
    /// </summary>
    private void OnControllerNotified(ItemContainer container, RuleContainer rule, NotifyInfo info, PreparedMessage message)
    {
      // The field is read once, so the null check and the lookup use the same instance.
      MonitorController controller = this.controller;
      if (controller == null)
        return;
      ElementItem element;
      if (!controller.elements.TryGetValue(container.ElementID, out element))
        return;
      JournalItem journalItem = new JournalItem(DateTime.UtcNow, rule, element, info, container, message, showFullGroup)
      {
        allParms = new Dictionary<string, DevPrmInfo>()
      };
      dbWriter.Enqueue(journalItem);
      // Without an action, the journal entry is the only effect: sound, panel display, the file
      // run and linked-rule switching are all skipped.
      if (rule.Rule.Action == null)
        return;
      if (rule.Rule.Action.IsMail && rule.Rule.Action.IsValidMail)
        notifyQueue.Enqueue(new NotifyItem(ChannelType.SMTP, rule.Rule.Action.Mails, message));
      if (rule.Rule.Action.IsJabber && rule.Rule.Action.IsValidJabber)
        notifyQueue.Enqueue(new NotifyItem(ChannelType.Jabber, rule.Rule.Action.Jabbers, message));
      if (rule.Rule.Action.IsICQ && rule.Rule.Action.IsValidICQ)
        notifyQueue.Enqueue(new NotifyItem(ChannelType.ICQ, rule.Rule.Action.ICQs, message));
      if (rule.Rule.Action.IsSMS && rule.Rule.Action.IsValidSMS)
        notifyQueue.Enqueue(new NotifyItem(ChannelType.SMS, rule.Rule.Action.SMSs, message));
      if (rule.Rule.Action.IsTelegram && rule.Rule.Action.IsValidTelegram)
        notifyQueue.Enqueue(new NotifyItem(ChannelType.Telegram, rule.Rule.Action.Telegrams, message));
      if (rule.Rule.Action.IsViber && rule.Rule.Action.IsValidViber)
        notifyQueue.Enqueue(new NotifyItem(ChannelType.Viber, rule.Rule.Action.Vibers, message));
      if (rule.Rule.Action.IsViberBot && rule.Rule.Action.IsValidViberBot)
        notifyQueue.Enqueue(new NotifyItem(ChannelType.ViberBot, rule.Rule.Action.ViberBots, message));
      if (rule.Rule.Action.IsWhatsapp && rule.Rule.Action.IsValidWhatsapp)
        notifyQueue.Enqueue(new NotifyItem(ChannelType.Whatsapp, rule.Rule.Action.Whatsapps, message));
      // Asks the player cache for the rule's sound file only when a file name is set.
      if (!string.IsNullOrEmpty(rule.Behavior.SoundFile))
        audioPlayers.GetPlayer(rule.Behavior.SoundFile);
      foreach (MonitorPanel panel in ((AGInterfaces.UI.IAutoGRAPHShell) shellProvider).GetMyPanels()?.OfType<MonitorPanel>()?.ToArray<MonitorPanel>() ?? Array.Empty<MonitorPanel>())
        panel.AddItem(journalItem, rule, message);
      if (rule.Rule.Action.IsFile && !string.IsNullOrEmpty(rule.Rule.Action.FileName))
        RunRuleFile(rule, message);
      if (rule.Rule.Action.IsLinkedToRule && this.controller != null)
        this.controller.SetRuleState(rule.Rule.Action.LinkToRule, rule.Rule.Action.LinkRuleToState > 0);
    }

    /// <summary>
    /// Resolves the file against the shell folder and launches it hidden, with the message text as
    /// its arguments. It returns true only when a process was started; a missing file or an
    /// exception is logged and yields false.
    /// </summary>
    bool RunRuleFile(RuleContainer rule, PreparedMessage message)
    {
      var flag = false;
      try
      {
        var fileName = shellProvider.GetAbsoluteFileName(shellProvider.ShellFolder, rule.Rule.Action.FileName, true);
        if (!File.Exists(fileName))
        {
          shellProvider.Logger.LogError("File '{0}' not found", fileName);
          flag = false;
        }
        else
        {
          Process.Start(new ProcessStartInfo(fileName, message.Message)
          {
            CreateNoWindow = true,
            WindowStyle = ProcessWindowStyle.Hidden
          });
          flag = true;
        }
      }
      catch (Exception ex)
      {
        shellProvider.Logger.LogError("Exception at run '{0}': {1}", new object[2]
        {
          (object) ex.Message,
          (object) ex
        });
        flag = false;
      }
      return flag;
    }

    /// <summary>
    /// Runs on the background notify thread and sends items one at a time, waiting for each send to
    /// finish. The loop ends only when Dequeue yields null; the thread then clears notifyThread.
    /// </summary>
    private void NotifySenderLoop()
    {
      Thread currentThread = Thread.CurrentThread;
      currentThread.Name = "Notify sender";
      shellProvider.Logger.LogDebug("Going to DeQueue at Thread={0}", new object[1]
      {
        Thread.CurrentThread.Name
      });
      NotifyItem notifyItem;
      while ((notifyItem = notifyQueue.Dequeue(-1)) != null)
      {
        try
        {
          sender.Send(notifyItem).GetAwaiter().GetResult();
        }
        catch (Exception ex)
        {
          // Targets are joined for the log, so ["a", "b"] becomes "a; b"; an empty list logs an
          // empty destination.
          string str = notifyItem.Targets.Any<string>() ? notifyItem.Targets.Aggregate<string>((p, q) => p + "; " + q) : "";
          ILoggerProvider logger = shellProvider.Logger;
          string message = "Thread={0}, Destination='{1}' Exception at Notify occur: {2}";
          object[] objArray = new object[3];
          objArray[0] = Thread.CurrentThread.Name;
          objArray[1] = (object) str;
          int index = 2;
          // The inner exception's message is preferred, since a failed asynchronous send can wrap
          // the real error.
          Exception exception = ex.InnerException;
          if (exception == null)
            exception = ex;
          object obj = (object) exception.Message;
          objArray[index] = obj;
          logger.LogWarn(message, objArray);
        }
      }
      shellProvider.Logger.LogDebug("Thread={0} has finished", new object[1]
      {
        Thread.CurrentThread.Name
      });
      notifyThread = (Thread) null;
    }

    /// <summary>
    /// Adapter so module GUIDs can be projected to their ModuleInfo entries in StartWatcher.
    /// </summary>
    private ModuleInfo FindModuleInfo(Guid guid) => shellProvider.GetModuleInfo(guid);
  }
}
