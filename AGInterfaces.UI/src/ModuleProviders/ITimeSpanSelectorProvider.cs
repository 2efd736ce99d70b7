namespace AGInterfaces.UI.ModuleProviders
{
    public interface ITimeSpanSelectorProvider
    {
        /// <summary>
        /// Уведомить плагин о том, что необходимо обновить источник
        /// </summary>
        /// <param name="changeType">Тип изменения</param>
        void InvalidSources(SourceChangeType changeType);
    }
}
