namespace AutoGRAPHShell.UI.Modules.Informer
{
    using System.Linq;

    /// <summary>
    /// Представляет класс модуля клиента для проверки наличия сообщений с сервера.
    /// </summary>
    public class InformerModule : AutoGRAPHShell.Modules.Informer.InformerModule, AGInterfaces.UI.IAutoGRAPHModule, AGInterfaces.IAutoGRAPHModule, AGInterfaces.IWebProvider
    {
        /// <summary>
        /// Возвращает контролы для окон настройки модуля.
        /// </summary>
        /// <param name="shellProvider">Предоставляет методы для взаимодействия с оболочкой платформы AutoGRAPH.</param>
        /// <param name="type">Тип окна настроек.</param>
        /// <param name="element">Тип элемента системы автоматизации.</param>
        /// <param name="modComSettingsObject">Указатель на экземпляр класса общих настроек модуля.</param>
        /// <param name="modIndSettingsObject">Указатель на экземпляр класса индивидуальных настроек модуля.</param>
        /// <param name="grpComSettingsObject">Указатель на экземпляр класса общих настроек группы.</param>
        /// <param name="elmComSettingsObject">Указатель на экземпляр класса общих настроек элемента.</param>
        /// <returns>Массив контрола для окна настроек.</returns>
        public AGInterfaces.UI.ModuleControl[] GetModuleControls(
            AGInterfaces.UI.IAutoGRAPHShell shellProvider,
            AGInterfaces.SettingsType type,
            AGInterfaces.ElementType element,
            AGInterfaces.UI.ModuleControlsFlags flags,
            object modComSettingsObject,
            object modIndSettingsObject,
            object grpComSettingsObject,
            object elmComSettingsObject)
        {
            return null;
        }

        private void Refresh(AGInterfaces.IAutoGRAPHShell shell, System.Collections.Generic.IEnumerable<System.Guid> modules)
        {
            AGInterfaces.HostSetting[] array = modules.Select(moduleGuid => shell.ExecuteByAnotherProvider(
                provider => (provider.module as AGInterfaces.UI.IServerInfo).GetServers().FirstOrDefault(),
                moduleGuid) as AGInterfaces.HostSetting).ToArray<AGInterfaces.HostSetting>();
            for (int num = 0; num < array.Length; num++)
            {
                AGInterfaces.HostSetting hostSetting = array[num];
                if (hostSetting != null && hostSetting.Password != null)
                {
                    DataLoader.IDataLoader loader = InformerModule.CreateLoader(shell, hostSetting);
                    if (loader != null)
                    {
                        _informer.AddLoader(loader);
                    }
                }
            }
        }

        /// <summary>
        /// Уведомляет модуль о здачах изменений настроек.
        /// </summary>
        /// <param name="shellProvider">Предоставляет методы для взаимодействия с оболочкой платформы AutoGRAPH.</param>
        /// <param name="types">Тип окна настроек, в котором изменения.</param>
        /// <param name="element">Тип элемента системы автоматизации.</param>
        /// <param name="previousSettings">Делегат на метод, предоставляющий доступ к значениям предыдущих настроек.</param>
        public override void FireChanges(
            AGInterfaces.IAutoGRAPHShell shellProvider,
            AGInterfaces.SettingsType types,
            AGInterfaces.ElementType element,
            AGInterfaces.PrevSettingsDelegates previousSettings,
            System.Guid senderGuid)
        {
            if (element == AGInterfaces.ElementType.System)
            {
                if (!types.HasFlag(AGInterfaces.SettingsType.OTHER))
                {
                    return;
                }
                bool isCheckingStarted = this._informer.IsCheckingStarted;
                if (isCheckingStarted != false)
                {
                    return;
                }
                AGInterfaces.IAutoGRAPHShell infoReceiver = shellProvider;
                System.Func<AGInterfaces.IAutoGRAPHModule, bool> predicate = (AGInterfaces.IAutoGRAPHModule module) => module is AGInterfaces.UI.IServerInfo;
                System.Guid[] modules = infoReceiver.GetModulesGuidArray(predicate);
                if ((!modules.Any<System.Guid>()))
                {
                    return;
                }
                this.Refresh(shellProvider, modules);
                if ((!this._informer.IsCheckingStarted))
                {
                    this._informer.StartChecking();
                }
            }
            return;
        }

        /// <summary>
        /// Регистрирует загрузчик для сервера или удаляет его в зависимости от режима протокола.
        /// </summary>
        /// <param name="shellProvider">Предоставляет методы для взаимодействия с оболочкой платформы AutoGRAPH.</param>
        /// <param name="serverLog">Режим протокола.</param>
        /// <param name="hostSettings">Настройки сервера приема запроса.</param>
        /// <param name="senderGuid">GUID функции, которая отправила запрос.</param>
        public void ServerLog(
            AGInterfaces.UI.IAutoGRAPHShell shellProvider,
            AGInterfaces.UI.ServerLog serverLog,
            AGInterfaces.HostSetting hostSettings,
            System.Guid senderGuid)
        {
            try
            {
                DataLoader.IDataLoader oldLoader = this._informer.GetLoader(hostSettings.Host);
                DataLoader.IDataLoader loader = oldLoader;
                if (loader != null)
                {
                    if (serverLog == 0)
                    {
                        this._informer.RemoveLoader(loader);
                    }
                    return;
                }
                loader = CreateLoader(shellProvider, hostSettings);
                if (loader == null)
                {
                    return;
                }
                this._informer.AddLoader(loader);
                if (!this._informer.IsCheckingStarted)
                {
                    this._informer.StartChecking();
                }
            }
            catch (System.Exception ex)
            {
                ((AGInterfaces.IAutoGRAPHShell)shellProvider).Logger.LogError("InformerModule, ошибка передачи данных на сервер: ", ex, new object[0]);
            }
        }

        /// <summary>
        /// Создает загрузчик DataLoader.
        /// </summary>
        /// <param name="shell">Предоставляет методы для взаимодействия с оболочкой платформы AutoGRAPH.</param>
        /// <param name="hostSettings">Настройки сервера.</param>
        /// <returns>Загрузчик DataLoader.</returns>
        public static DataLoader.IDataLoader CreateLoader(AGInterfaces.IAutoGRAPHShell shell, AGInterfaces.HostSetting hostSettings)
        {
            return ((AGInterfaces.UI.IAutoGRAPHShell)shell).ProxyProvider.AttachProxy(DataLoader.DataLoaderFactory.Create((DataLoader.ServerVersion)1, hostSettings.Host, hostSettings.Port, hostSettings.Login, hostSettings.Password, false), (AGInterfaces.ProxyTarget)8);
        }
    }
}
