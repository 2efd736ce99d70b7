namespace AGInterfaces.UI.ModuleProviders
{
    /// <summary>
    /// Провайдер для передачи данных от плагина в поставщик данных
    /// </summary>
    public interface IDeviceDataHandlerProvider
    {
        /// <summary>
        /// Установить текст онлайн информации
        /// </summary>
        /// <param name="text">Текст</param>
        /// <param name="hint">Подсказка</param>
        void SetOnlineText(string text, string hint);

        /// <summary>
        /// Установить видимость онлайн информации
        /// </summary>
        /// <param name="visible">Видимость</param>
        void SetOnlineVisible(bool visible);

        /// <summary>
        /// Установить позицию записи в ячейку
        /// </summary>
        /// <param name="pos">Позиция</param>
        void SetOnlinePosition(int pos);
    }
}
