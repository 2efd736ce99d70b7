using System;
using System.Collections.Generic;

namespace AGInterfaces.UI
{
    /// <summary>
    /// Chat module contract; the host calls it to send files into a chat.
    /// </summary>
    public interface IChat : AGInterfaces.IChat
    {
        /// <summary>
        /// Проверить возможность отправления
        /// </summary>
        /// <returns>True, если есть возможность отправить</returns>
        bool CheckAbilitySending();

        /// <summary>
        /// Overloads take file paths or in-memory name to content maps, and may target one device
        /// by its guid.
        /// </summary>
        void ExternalSendingFiles(string[] files);

        /// <summary>
        /// Sends the files to the chat of the given device.
        /// </summary>
        void ExternalSendingFiles(Guid deviceId, string[] files);

        /// <summary>
        /// The keys are file names and the values are the file contents.
        /// </summary>
        void ExternalSendingFiles(Dictionary<string, byte[]> files);

        /// <summary>
        /// In-memory variant aimed at one device.
        /// </summary>
        void ExternalSendingFiles(Guid deviceId, Dictionary<string, byte[]> files);

        /// <summary>
        /// Получить массив устройств, с которыми есть чат
        /// </summary>
        /// <param name="shellProvider">Shell</param>
        /// <returns>Массив guid устройств</returns>
        Guid[] GetMessageArray(IAutoGRAPHShell shellProvider);
    }
}
