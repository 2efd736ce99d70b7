using System;
using System.Collections.Generic;
using System.Linq;
using AutoGRAPHShell;
using AutoGRAPHShell.UI.Classes;

/// Класс, содержащий настройку одного модуля в схеме и
/// соответствующий ему модуль рабочего стола.
/// <see cref="CustomModule"/> хранит модуль рабочего стола с тем же
/// порядковым номером, а список <see cref="CustomModules"/> хранит
/// дополнительные модули рабочего стола (выбор устройств или геозон),
/// относящиеся к этому модулю по имени.
internal sealed class ModuleBinding
{
    /// Настройка модуля в схеме.
    public SchemeStoreModule SchemeModule { get; set; }

    /// Модуль рабочего стола.
    public CustomStoreModule CustomModule { get; set; }

    /// Дополнительные модули рабочего стола, относящиеся к данному модулю.
    public List<CustomStoreModule> CustomModules { get; set; }

    /// Конструктор.
    public ModuleBinding()
    {
    }

    /// Конструктор.
    public ModuleBinding(SchemeStoreModule schemeStoreModule)
    {
        SchemeModule = schemeStoreModule;
        CustomModules = new List<CustomStoreModule>();
    }

    /// Возвращает массив привязок модулей схемы к модулям рабочего стола.
    /// Модули выбора устройств и геозон, идущие после модулей схемы,
    /// добавляются к модулю с тем же именем.
    public static ModuleBinding[] CreateBindings(SchemeStore scheme, List<ModuleClassInfo> classInfo)
    {
        if (scheme == null || scheme.ModulesSettings == null || ((DesktopStore)scheme).Modules == null || scheme.ModulesSettings.Length > ((DesktopStore)scheme).Modules.Length)
        {
            return new ModuleBinding[] { };
        }

        var result = scheme.ModulesSettings.Select(x => new ModuleBinding(x)).ToArray();

        if (((DesktopStore)scheme).Modules != null)
        {
            for (int i = 0; i < result.Length; i++)
            {
                result[i].CustomModule = ((DesktopStore)scheme).Modules[i];
            }
        }

        if (scheme.ModulesSettings.Length < ((DesktopStore)scheme).Modules.Length)
        {
            var specialModules = new HashSet<string>();

            var deviceSelector = classInfo.FirstOrDefault(e => e.Type == typeof(AutoGRAPHShell.Modules.ElementSelector.DeviceSelector));
            var geoFenceSelector = classInfo.FirstOrDefault(e => e.Type == typeof(AutoGRAPHShell.Modules.ElementSelector.GeoFenceSelector));

            if (deviceSelector != null)
            {
                specialModules.Add(deviceSelector.TypeName);
            }

            if (geoFenceSelector != null)
            {
                specialModules.Add(geoFenceSelector.TypeName);
            }

            for (int i = scheme.ModulesSettings.Length; i < ((DesktopStore)scheme).Modules.Length; i++)
            {
                var element = ((DesktopStore)scheme).Modules[i];

                var moduleData = element.ModuleName.Split('.');

                if (moduleData.Length != 2)
                {
                    continue;
                }

                if (!specialModules.Contains(moduleData[1]))
                {
                    continue;
                }

                var module = result.FirstOrDefault(e => e.CustomModule.ModuleName == moduleData[0]);

                if (module == null)
                {
                    continue;
                }

                module.CustomModules.Add(element);
            }
        }

        return result;
    }

    public override string ToString()
    {
        return string.Format("cmod: {0}     smod_: {1}{2}",
            CustomModule?.ToString() ?? "Null",
            SchemeModule?.ToString() ?? "Null",
            CustomModules != null ? "    smod: " + CustomModules.Count : string.Empty);
    }
}
