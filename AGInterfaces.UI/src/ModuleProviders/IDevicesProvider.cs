using System;

namespace AGInterfaces.UI.ModuleProviders
{
    /// <summary>
    /// Device module state exposed through the shell.
    /// </summary>
    public interface IDevicesProvider
    {
        /// <summary>
        /// Whether the device link is connected.
        /// </summary>
        bool IsConnected();

        /// <summary>
        /// Folder with the device data.
        /// </summary>
        string GetDataFolder();

        /// <summary>
        /// Folder where device photos are stored.
        /// </summary>
        string GetPhotoFolder();

        /// <summary>
        /// Получить guid группы или устройства DeviceSelector
        /// </summary>
        /// <returns> Guid группы или устройства DeviceSelector</returns>
        Guid GetCurrentDSGroupOrDevice();

        /// <summary>
        /// Соощить, что необходимо обновить источник
        /// </summary>
        /// <param name="changeType">Тип изменений</param>
        void InvalidSources(SourceChangeType changeType);

        /// <summary>
        /// Tells the provider that receiving has started.
        /// </summary>
        void Receiving();
    }
}
