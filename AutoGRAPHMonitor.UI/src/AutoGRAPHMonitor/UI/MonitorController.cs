/*
 * Runs rule checks for tracked devices on background threads and forwards the resulting
 * notifications. Start finds a viewer module and builds the visible-device set and the receiver
 * list. It then creates a fresh queue and starts one queue worker and one subscriber thread. The
 * subscriber periodically enqueues devices that have not been checked recently, and checkDevice
 * enqueues one device on demand. Each worker loads an operational report for the device's time
 * window and passes it to the inherited rule check, whose notices go to the Notified event and to
 * each receiver module. The item cache is shared by all threads through ThreadSafeObject
 * Read/Write calls.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Runtime.Remoting.Messaging;
using System.Threading;
using AGInterfaces;
using TKCommon;
using static AutoGRAPHMonitor.ExtendersPrepareMessage;

// ReSharper disable AccessToModifiedClosure

namespace AutoGRAPHMonitor.UI
{
    public sealed class
        MonitorController : RuleCheckerBase
    {
        private readonly IAutoGRAPHShell _shell;
        /// <summary>
        /// Added to the current time to get the end of each report window, so every window reaches
        /// five minutes past now.
        /// </summary>
        private readonly TimeSpan _intervalReSubscribe = TimeSpan.FromMinutes(5);
        /// <summary>
        /// _rWaitItems ends the subscriber loop when set; a worker sets _rWaitCycle once its queue
        /// loop has ended.
        /// </summary>
        private readonly ManualResetEvent _rWaitItems, _rWaitCycle;
        private const int _tCount = 1;
        /// <summary>
        /// Holds the queue worker threads; with _tCount at 1 only one check runs at a time.
        /// </summary>
        private readonly Thread[] _ts = new Thread[_tCount];
        private Thread _tSubscriber;

        /// <summary>
        /// Device id to container cache, read by the subscriber, workers and UI calls, so every
        /// access goes through Read or Write.
        /// </summary>
        private readonly ThreadSafeObject<Dictionary<int, ItemContainer>> _items
            = new ThreadSafeObject<Dictionary<int, ItemContainer>>(new Dictionary<int, ItemContainer>(), false);

        /// <summary>
        /// Replaced as a whole by UpdateItems with the result of deviceFilter; checkDevice ignores
        /// ids outside it.
        /// </summary>
        private HashSet<int> _visibleDevices = new HashSet<int>();

        internal readonly Dictionary<Guid, ElementItem>
            elements = new Dictionary<Guid, ElementItem>();

        /// <summary>
        /// Serves both as the subscriber's cycle period and as the age after which a device is due
        /// for another check.
        /// </summary>
        internal TimeSpan waitTimeout = TimeSpan.FromSeconds(120);
        /// <summary>
        /// Replaced on every Start, so a queue stopped by an earlier Stop is never reused.
        /// </summary>
        private BlockingQueue<EventSource> _events = new BlockingQueue<EventSource>(true);

        private ModuleInfo _module;
        private IMonitorMessageReceiver[] _moduleMessageSenders;
        /// <summary>
        /// Created in Start and cast in GetAddress for address lookups; Stop disposes it only after
        /// the workers have ended.
        /// </summary>
        private IDisposable _disAga2Obj;

        internal event StartingHandler Starting;
        internal event StateChangedHandler StateChanged;
        internal event NotifiedHandler Notified;

        /// <summary>
        /// UpdateItems calls this without a null check, so it must be assigned before Start or
        /// RaiseConfigChanged.
        /// </summary>
        internal DeviceFilter deviceFilter;

        internal MonitorController(IAutoGRAPHShell shell)
        {
            _rWaitItems = new ManualResetEvent(false);
            _rWaitCycle = new ManualResetEvent(false);
            _shell = shell;
        }

        protected override void Log(bool isDEBUG,
            string formatString, params object[] values)
        {
            if (isDEBUG)
                _shell.Logger.LogDebug(formatString, values);
            else _shell.Logger.LogInfo(formatString, values);
        }

        /// <summary>
        /// выдает уникальные Custom-свойства объектов из КЭШа
        /// </summary>
        /// <returns></returns>
        public string[] GetCustomProps()
        {
            // Flattens VisibleProps of every cached container and removes duplicates under the
            // read lock.
            return _items.Read(c => c.SelectMany(c1 => c1.Value.VisibleProps).Distinct().ToArray());
        }

        /// <summary>
        /// выдает снимок объектов в КЭШе
        /// </summary>
        /// <returns></returns>
        public Dictionary<int, ItemContainer> GetItemsSnapshot()
        {
            // Copies the dictionary under the read lock so callers can enumerate it while the
            // cache is being changed.
            return _items.Read(c => new Dictionary<int, ItemContainer>(c));
        }

        public bool State { get; private set; } = false;

        public int QueueLength => _events.Count;

        public void Start()
        {
            if (State) return;
            // Takes the first module whose instance is an IViewer; without its module info the
            // controller stays stopped and State remains false.
            var module = _shell.GetModuleInfo(_shell.GetModulesGuidArray(c => c is IViewer).FirstOrDefault());
            _module = module;
            if (_module == null)
            {
                _shell.Logger.LogWarn("No IVIEWER");
                return;
            }

            // формирование списка модулей, способных принимать уведомления
            UpdateItems(null);

            // переинициализирую очередь
            _events = new BlockingQueue<EventSource>(true);

            // запускаю набор обработчиков очереди
            for (int i = 0; i < _tCount; i++)
                _ts[i] = new Thread(ProcessQueue)
                {Name = $"Monitor проверка элементов {i}", IsBackground = true};

            // Both events are reset so that threads started after an earlier Stop wait again
            // instead of ending at once.
            _rWaitCycle.Reset();
            _rWaitItems.Reset();

            _tSubscriber = new Thread(t_Subscriber)
                {Name = "Monitor Подписчик", IsBackground = true};

            Starting?.Invoke();
            
            // Must exist before the workers start, because rule checks may ask GetAddress for an
            // address.
            _disAga2Obj = _shell.CreateAga2Obj(true);

            for (int i = 0; i < _tCount; i++)
                _ts[i].Start();

            _tSubscriber.Start();
            // State turns true only after every thread has been started, so an early return above
            // leaves the controller stopped.
            State = true;
        }


        public void Stop()
        {
            // StateChanged is raised even when the controller is not running.
            StateChanged?.Invoke(true);
            if (!State) return;
            // Wakes the subscriber so its wait returns true and the loop ends.
            _rWaitItems.Set();

            Thread.Sleep(0);
            State = false;

            // для всех обработчиков отправляю остановку цикла
            _events.Stop();

            // The workers are not joined here, as one may be waiting on this (UI) thread to show a
            // rule's notice: the address lookup they may still use is released once they have ended.
            var workers = _ts.ToArray();
            var disAga2Obj = _disAga2Obj;
            _disAga2Obj = null;
            // The detached thread keeps the lookup object alive until every worker has joined,
            // then disposes it.
            new Thread(() => { foreach (var t in workers) t?.Join(); disAga2Obj?.Dispose(); }) { IsBackground = true }.Start();

            for (var i = 0; i < _ts.Length; i++)
            {
                _ts[i] = null;
            }

            // The subscriber ends at its next wait, so a later Start cannot run a second one.
            _tSubscriber?.Join();
            _tSubscriber = null;
            Thread.Sleep(0);
        }

        public void RaiseConfigChanged(ModIndSettings settings)
        {
            UpdateItems(settings);
        }

        /// <summary>
        /// Formatters are fetched once per worker; Dequeue(-1) blocks until an item arrives, and
        /// the loop ends when it returns null.
        /// </summary>
        private void ProcessQueue(object obj)
        {
            var formatters = _shell.GetFormatters();
            EventSource rescsource = null;
            while ((rescsource = _events.Dequeue(-1)) != null)
            {
                CheckSource(rescsource, formatters);
            }

            if (_rWaitCycle != null) _rWaitCycle.Set();
        }

        public override string GetAddress(Coordinates c)
        {
            // With the lookup object gone (controller stopped) or empty coordinates the result is
            // an empty string; the local copy keeps a concurrent Stop from clearing it mid-call.
            var timeOut = 500d;
            IDisposable disAgaObj = _disAga2Obj;
            if (disAgaObj == null || c == Coordinates.Empty)
                return "";

            AddressBaseAga2.ResultFindAddress resFind = ((AddressBaseAga2.SettingsFindAddressCollection)disAgaObj).SearchAddressByLocation(c.latitude,
                c.longitude, timeOut, out _, out _);

            return resFind == null ? "" : ImageExtensions.FormatAddress(resFind, true);
        }

        private void t_Subscriber(object state)
        {
            Log(false, "Subscriber процесс запущен");

            // WaitOne returns false on timeout, so the body runs every waitTimeout until
            // _rWaitItems is set.
            while (!_rWaitItems.WaitOne(waitTimeout))
            {
                Dictionary<int, ItemContainer> itemsSnapshot = GetItemsSnapshot();

                // срез отслеживаемых устройств в объекте запроса
                var timeOut = DateTime.Now.Subtract(waitTimeout);

                var filtered = itemsSnapshot
                    .Where(c => !c.Value.RulesFinal.Any(r => r.Value.State) && c.Value.LastCheckInvoked < timeOut).ToArray();

                int counter = 0;
                foreach (var ic in filtered)
                {
                    // LastCheckInvoked is stamped only when the queue accepts the item, so a
                    // rejected device is offered again next cycle.
                    if (_events.Enqueue(new EventSource(ic.Value, null, true)))
                    {
                        ic.Value.LastCheckInvoked = DateTime.Now;
                        counter++;
                    }
                }

                Log(false, "Добавлено {0}", counter);
            }

            Log(false, "Subscriber процесс завершен");
            Thread.Sleep(0);
        }


        private void CheckSource(EventSource source, IDataViewerFormatters formatters)
        {
            if (source == null) return;

            DataArrays handles = new DataArrays();
            ItemContainer itemContainer = source.ItemContainer;
            DateTime dtNow = DateTime.Now;
            DateTime backTime = dtNow.Add(_intervalReSubscribe);
            // The window runs from LastDataTime to backTime, but is widened to at least
            // backPeriod: with backPeriod 1 h, now 12:00 (backTime 12:05) and LastDataTime 11:50,
            // the start becomes 11:05; with LastDataTime 09:00 it stays.
            DateTime startTime = itemContainer.LastDataTime;

            //задний интервал для проверки
            if (backTime.Subtract(startTime) < itemContainer.backPeriod)
                startTime = backTime.Subtract(itemContainer.backPeriod);

            // The empty handles object is keyed by the element id; after the report call it is
            // passed on to the rule check.
            var reportHandles = new Dictionary<Guid, DataArrays>
            {
                {
                    itemContainer.ElementID,
                    handles
                }
            };

            var defOnlineInfo = new Dictionary<Guid, OnlineInfo>
            {
                {itemContainer.ElementID, itemContainer.oi}
            };

            var reportHandlesTimeSpan = new ReportTimeSpan(startTime, backTime);
            var stopWatch = Stopwatch.StartNew();
            OnlineInfo reportResult = null;
            // загружаем отчет с данными
            try
            {
                // The report is requested through the viewer module's shell provider; a missing
                // entry for the element leaves reportResult null.
                defOnlineInfo = ((IAutoGRAPHShell) (AGInterfaces.UI.IAutoGRAPHShell) _module.shellProvider).Viewer.GetReportInfo(Guid.Empty,
                    SourceType.OPERATIONAL, defOnlineInfo, reportHandles, false,
                    reportHandlesTimeSpan, ImagesSize.Small, ImagesSize.Small);

                // Устройства без данных пропускаем, имитируем объект
                if (defOnlineInfo != null)
                {
                    defOnlineInfo.TryGetValue(itemContainer.ElementID, out reportResult);
                }

                stopWatch.Stop();
            }
            catch (Exception x)
            {
                // On failure LastCheckInvoked is left unchanged, so the subscriber can re-enqueue
                // the device on its next cycle.
                stopWatch.Stop();

                _shell.Logger.LogTrace(
                    "{0} {1} - {2} TimeOut {3} ERROR", itemContainer.Serial,
                    reportHandlesTimeSpan.startDateTime, reportHandlesTimeSpan.endDateTime,
                    stopWatch.ElapsedMilliseconds, x.Message
                );
                return;
            }

            //считаем, что проверяли наблюдаемое устройство
            itemContainer.LastCheckInvoked = DateTime.Now;
            // A device without report data is logged and gets no rule check, though it already
            // counts as checked.
            if (reportResult == null)
            {
                _shell.Logger.LogDebug("Ошибка: 0 {0} - {1} TimeOut {2}", itemContainer.Serial,
                    reportHandlesTimeSpan.startDateTime, reportHandlesTimeSpan.endDateTime,
                    stopWatch.ElapsedMilliseconds
                );
                return;
            }
            else
            {
                _shell.Logger.LogDebug("OK: {0} RC:{1} - {2} TimeOut {3}",
                    itemContainer.Serial, itemContainer.RulesTabular.Count,
                    reportHandlesTimeSpan.startDateTime, reportHandlesTimeSpan.endDateTime,
                    stopWatch.ElapsedMilliseconds
                );
            }

            // Hands the filled handles and report to the base rule checker together with the same
            // time window.
            processCheckRule(_shell, source, handles, reportResult, reportHandlesTimeSpan, formatters);
        }


        /// <summary>
        /// Builds the message text for the fired rule, raises Notified, then sends a
        /// MonitorMessageInfo to each receiver module.
        /// </summary>
        protected override void processNotify(ItemContainer itemContainer,
            GroupOrElementInfo elementInfo, RuleContainer ruleContainer, NotifyInfo ni)
        {
            // подготавливаем сообщение
            var pm = ruleContainer.PrepareMessage(elementInfo, ni, itemContainer);

            {
                var handler = Notified;
                if (handler != null)
                    handler(itemContainer, ruleContainer, ni, pm);
            }

            // формируем информацию для отправки

            string parameter1 = ruleContainer.Rule.Parameter;
            DateTime dTime1 = ni.SwitchPoint.DTEvent;
            TimeSpan? duration1 = ni.SwitchPoint.Duration;
            var milliseconds = TimeSpan.Zero;
            // A zero duration is sent as null, so receivers only get durations that are actually
            // set.
            MonitorMessageInfo mmi = new MonitorMessageInfo(parameter1, dTime1, duration1 != milliseconds ? duration1 : null,
                ni.SwitchPoint.Point,
                ni.SwitchPoint.Address, ni.SwitchPoint.SnapshotCurrent, ni.SwitchPoint.SnapshotPrevious,
                ni.SwitchPoint.SnapshotTabular,
                itemContainer.Props, pm.Subject, pm.Message);

            var ss = _shell.GetElementNodeInfo(ElementType.ITEM,
                itemContainer.ElementID);
            // Taken into a local because UpdateItems may replace the array on another thread.
            var messageReceivers = _moduleMessageSenders;
            if (messageReceivers == null) return;

            // Отсылаем сообщение - НАЙДЕННЫЕ ДАННЫЕ
            foreach (var messageSender in messageReceivers)
                messageSender.RuleExecuted(ss, ruleContainer.Rule.ID, mmi);
        }

        /// <summary>
        /// Queues an immediate check for a device that is visible and cached; other ids are ignored
        /// silently.
        /// </summary>
        public void checkDevice(int deviceId)
        {
            if (!_visibleDevices.Contains(deviceId))
                return;

            var itemContainer = _items.Read(c =>
                c.TryGetValue(deviceId, out var ic) ? ic : null);

            if (itemContainer == null) return;
            // Enqueued with false as the third argument, where the subscriber passes true.
            _events.Enqueue(new EventSource(itemContainer, null, false));
        }

        /// <summary>
        /// Under the write lock, recomputes the visible devices, pushes new behaviours into every
        /// rule when settings are given, and rebuilds the receiver module list.
        /// </summary>
        private void UpdateItems(ModIndSettings settings = null)
        {
            _items.Write(c =>
            {
                _visibleDevices = deviceFilter(c, elements);
                if (settings != null)
                    foreach (var ic in c)
                    {
                        foreach (var m in ic.Value.RulesTabular.Values)
                            m.UpdateBehaviors(settings.Behaviors);
                        foreach (var m in ic.Value.RulesFinal.Values)
                            m.UpdateBehaviors(settings.Behaviors);
                    }

                _moduleMessageSenders = _shell
                    .GetModulesGuidArray(m => m is IMonitorMessageReceiver)
                    .Select(
                        g => _shell.GetModuleInfo(g)?.module as IMonitorMessageReceiver)
                    .ToArray();
            });
        }

        /// <summary>
        /// Sets State on every rule with this id in both rule sets of all containers; it runs under
        /// the read lock because only rule objects change, not the dictionary.
        /// </summary>
        internal void SetRuleState(Guid id, bool rule)
        {
            _items.Read(c =>
            {
                foreach (var ic in c)
                foreach (var r in ic.Value.RulesTabular.Where(c1 => c1.Key == id))
                    if (r.Value != null)
                        r.Value.State = rule;

                foreach (var ic in c)
                foreach (var r in ic.Value.RulesFinal.Where(c1 => c1.Key == id))
                    if (r.Value != null)
                        r.Value.State = rule;
            });
        }
    }
}
