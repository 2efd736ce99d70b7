using System;
using System.Windows.Forms;

namespace AGInterfaces.UI
{
    #region Delegates
    /// <summary>
    /// Raised when a module control is activated.
    /// </summary>
    public delegate void OnControlActivateEventHandler(object sender, OnControlActivateEventArgs e);
    /// <summary>
    /// Raised when a module control is deactivated.
    /// </summary>
    public delegate void OnControlDeactivateEventHandler(object sender, EventArgs e);
    /// <summary>
    /// Raised when the panel's visibility changes.
    /// </summary>
    public delegate void OnControlPanelVisibleChangedEventHandler(object sender, EventArgs e);
    #endregion

    /// <summary>
    /// Флаги по типам элементов меню
    /// </summary>
    [Flags]
    public enum ModuleControlsFlags
    {
        /// <summary>
        /// Bit flags; combine them with bitwise OR.
        /// </summary>
        None = 0,
        /// <summary>
        /// Asks for the bar items that belong to security settings.
        /// </summary>
        SecuritySettings = 1 << 0
    }

    /// <summary>
    /// Опции для отображения для редактирования, вывода на печать или display состояния устройств связи
    /// </summary>
    [Flags]
    public enum SCViewOptionsFlags
    {
        /// <summary>
        /// Нет опций DevicesView элемента
        /// </summary>
        None = 0,
        /// <summary>
        /// Корневые текста
        /// </summary>
        Root = 1 << 0,
        /// <summary>
        /// Checkboxes
        /// </summary>
        CheckBoxes = 1 << 1,
        /// <summary>
        /// Номер по порядку
        /// </summary>
        Number = 1 << 2,
        /// <summary>
        /// Серийный номер
        /// </summary>
        SerialNo = 1 << 3,
        /// <summary>
        /// Приём
        /// </summary>
        Receiving = 1 << 4,
        /// <summary>
        /// Сообщения
        /// </summary>
        Message = 1 << 5,
        /// <summary>
        /// Текстовая информация линка
        /// </summary>
        OnlineIndicator = 1 << 6,
        /// <summary>
        /// Недоступные устройства (unshared devices)
        /// </summary>
        InaccessibleDevices = 1 << 7,
        /// <summary>
        /// DataSources в Treelist за элементами
        /// </summary>
        DataSources = 1 << 8,

        /// <summary>
        /// Информация для идентификатора
        /// </summary>
        Identifier = 1 << 9,

        /// <summary>
        /// Информация для площади
        /// </summary>
        Square = 1 << 10,

        /// <summary>
        /// Информация для периметра
        /// </summary>
        Perimeter = 1 << 11
    }
}
