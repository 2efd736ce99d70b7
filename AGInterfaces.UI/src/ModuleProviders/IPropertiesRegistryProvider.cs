using System;

namespace AGInterfaces.UI.ModuleProviders
{
    /// <summary>
    /// UI variant of the base property registry provider that adds editing dialogs.
    /// </summary>
    public interface IPropertiesRegistryProvider : AGInterfaces.ModuleProviders.IPropertiesRegistryProvider
    {
        /// <summary>
        /// Предоставить возможность пользователю редактировать выбранное свойство
        /// </summary>
        /// <param name="element">Тип элемента, к которому привязано свойство</param>
        /// <param name="guid">Guid элемента, к которому привязано свойство</param>
        /// <param name="property">Параметры свойства </param>
        /// <param name="applyChanges">Применить изменения</param>
        /// <param name="savable">Сохранять ли в файл </param>
        /// <returns>true - Если свойство было отредактированно</returns>
        bool ShowGroupPropertyEditor(ElementType element, Guid guid, RegistryProperty property, bool applyChanges = false, bool savable = false);

        /// <summary>
        /// Предоставить возможность пользователю редактировать выбранное свойство
        /// </summary>
        /// <param name="element">Тип элемента, к которому привязано свойство</param>
        /// <param name="guid">Guid элемента, к которому привязано свойство</param>
        /// <param name="property">Параметры свойства</param>
        /// <param name="directory">Папка для сохранения </param>
        /// <param name="applyChanges">Применить изменения</param>
        /// <returns>true - Если свойство было отредактированно</returns>
        bool ShowGroupPropertyEditor(ElementType element, Guid guid, RegistryProperty property, string directory,
            bool applyChanges = false);
    }
}
