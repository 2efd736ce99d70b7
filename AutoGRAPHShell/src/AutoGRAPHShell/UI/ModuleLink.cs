using System;
using AGInterfaces;
using AutoGRAPHShell.Classes;
using AutoGRAPHShell.UI.Classes;

namespace AutoGRAPHShell.UI
{
    /// <summary>
    /// Структура для ссылки на модуль, реализующий интерфейс.
    /// </summary>
    internal sealed class ModuleLink
    {
        /// <summary>
        /// Тип интерфейса
        /// </summary>
        public Type interfaceType;
        private string nullText;

        /// <summary>
        /// Подключаемый модуль
        /// </summary>
        public InstalledModule iModule { get; set; }
        /// <summary>
        /// Имя интерфейса
        /// </summary>
        public string interfaceName
        {
            get
            {
                if (interfaceType == null) return null;
                return interfaceType.Name;
            }
        }
        /// <summary>
        /// Имя подключаемого модуля
        /// </summary>
        public string moduleName
        {
            get
            {
                if (iModule == null) return nullText;
                return iModule.Name ?? nullText;
            }
        }
        /// <summary>
        /// Модуль
        /// </summary>
        public string _Module
        {
            get
            {
                if (iModule == null || iModule.ModuleInfo == null) return null;
                return iModule.ModuleInfo.ModuleName;
            }
        }

        /// <summary>
        /// Конструктор выбранного интерфейса
        /// </summary>
        /// <param name="interfaceType">тип интерфейса</param>
        /// <param name="iModule">подключаемый модуль, реализующий интерфейс</param>
        public ModuleLink(Type interfaceType, InstalledModule iModule,
            string nullText = null)
        {
            this.interfaceType = interfaceType;
            this.iModule = iModule;
            this.nullText = nullText;
        }
    }
}
