using System;
using System.Collections.Generic;
using System.Linq;
using AGInterfaces;

namespace LorneDor
{
    /// <summary>
    /// Класс свойств-оболочка для передачи информации об устройствах
    /// в том виде, в котором я решил её показывать.
    /// </summary>
    public class ElementsInfo
    {
        /// <summary>
        /// Идентификационный номер устройства (или подгруппы) из БД AutoGRAPH
        /// </summary>
        public Guid Guid { get; set; }

        /// <summary>
        /// Идентификационный номер родительской группы устройств из БД AutoGRAPH
        /// </summary>
        public Guid ParentGuid { get; set; }

        /// <summary>
        /// Имя устройства (или подгруппы)
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// Является ли данный объект группой устройств.
        /// true - объект имеет дочерние ветви как минимум 1 го порядка.
        /// В противном случае false.
        /// </summary>
        public bool IsGroup { get; set; }

        /// <summary>
        /// Serial number read from the device's VIN registry property; null when that property is
        /// missing, not a string, or has no value.
        /// </summary>
        public string Number { get; set; }

        /// <summary>
        /// Конструктор класса-оболочки для хождения информации об устройствах.
        /// Заполняет свойства по данным GroupOrElementInfo и реестра свойств.
        /// </summary>
        /// <param name="elem">Информация об устройстве, содержащаяся в GroupOrElementInfo</param>
        /// <param name="baseShellProvider">Объект монитора AutoGRAPH</param>
        public ElementsInfo(GroupOrElementInfo elem, IAutoGRAPHShell baseShellProvider)
        {
            Guid = elem.GUID;
            Name = elem.Name;
            // A root element has no parent, so ParentGuid stays Guid.Empty; callers can't tell a
            // root from a child of an empty-guid group.
            if (elem.Parent != null)
            {
                ParentGuid = elem.Parent.GUID;
            }
            // Children may be null or empty; either case leaves IsGroup false, so only a node with
            // at least one child counts as a group.
            if (elem.Children != null)
            {
                if (elem.Children.Any())
                {
                    IsGroup = true;
                }
            }
            // The lookup always uses ElementType.Device, even when this element is a group.
            RegistryProperty rPropVIN = new RegistryProperty(PropertyNames.VIN); //свойства устройства из базы данных (Серийный номер - Number)
            baseShellProvider.PropertiesRegistry.GetProps(ElementType.Device, Guid, false, rPropVIN);
            // Only a string-typed, non-null value is kept, so a value stored under another type is
            // treated as absent rather than converted.
            if (rPropVIN.type == PropType.String && rPropVIN.value != null)
            {
                Number = rPropVIN.value.ToString();
            }
            else
            {
                Number = null;
            }
        }

        /// <summary>
        /// Создание оболочек для всех объектов из GroupOrElementInfo.
        /// </summary>
        /// <param name="elem">Информация, включённая в класс GroupOrElementInfo</param>
        /// <param name="baseShellProvider">Объект монитора AutoGRAPH</param>
        /// <returns>Список объектов-оболочек</returns>
        private static List<ElementsInfo> Processfull(IEnumerable<GroupOrElementInfo> elem, IAutoGRAPHShell baseShellProvider)
        {
            // Each element makes its own registry lookup in the constructor, so the cost grows
            // with the number of accessible devices.
            return elem.Select(dev => new ElementsInfo(dev, baseShellProvider)).ToList();
        }

        /// <summary>
        /// Генерация оболочек для доступных устройств
        /// </summary>
        /// <param name="baseShellProvider"></param>
        /// <returns></returns>
        public static List<ElementsInfo> GetDevicesArray(IAutoGRAPHShell baseShellProvider)
        {
            // Only the nodes the host reports as accessible are wrapped; the list is built in full
            // before it is returned.
            List<ElementsInfo> retval = Processfull(baseShellProvider.GetAccessibleDeviceNodes(), baseShellProvider);

            return retval;
        }

        /// <summary>
        /// Number is left out of the text, so two wrappers differing only in serial number print
        /// the same.
        /// </summary>
        public override string ToString()
        {
            return $"Name = {Name}; Guid = {Guid}; ParentGuid = {ParentGuid}";
        }
    }
}
