using System;

namespace AGInterfaces.UI
{
    /// <summary>
    /// Implemented by modules that add items to the shell's menus and toolbars.
    /// </summary>
    public interface IBarItems
    {
        /// <summary>
        /// Событие для информирования контейнера, удерживающего меню и панели управления
        /// </summary>
        event EventHandler BarItemsChanged;

        /// <summary>
        /// Получить массив плагинов по переданным флагам
        /// </summary>
        /// <param name="shellProvider">Shell</param>
        /// <param name="flags">Флаги</param>
        /// <param name="maxGroupIndex">Максимальное групповое значение</param>
        /// <returns>Массив плагинов</returns>
        AGBarItem[] GetModuleBarItems(IAutoGRAPHShell shellProvider, ModuleControlsFlags flags, int maxGroupIndex);
    }
}
