using System;
using System.IO;
using AutoGRAPHShell.Classes;
using ServerProtocol.Universal.Version5.SchemeItems;

namespace AutoGRAPHShell.UI.SchemesSynchronization
{
    /// Предоставляет к доступу методы формирования путей и имён файлов схем
    /// и классов схем, как полных путей в дисковой системе. То есть данные
    /// методы возвращают местоположение и имя файла в целом.
    public class FullSchemeFileNameGenerator : SchemeFileNameGenerator, IFullSchemeFileNameGenerator
    {
        /// Суффикс, добавляемый к идентификатору схемы для получения имени
        /// файла рабочего стола схемы.
        public const string DesktopFileSuffix = ".desktop.xml";

        /// Каталог всех схем.
        public virtual string SchemesDir
        {
            get { return GlobalSettings.schemesFolder; }
        }

        /// Каталог файлов рабочих столов.
        public virtual string DesktopDir
        {
            get { return GlobalSettings.desktopsFolder; }
        }

        /// Возвращает каталог схемы с указанным идентификатором schemeId
        /// из каталога schemesDir всех схем.
        public string GetSchemeDirectory(string schemesDir, Guid schemeId)
        {
            return Path.Combine(schemesDir, schemeId.ToString());
        }

        /// Возвращает имя файла схемы для схемы schemeId в каталоге схем schemesDir.
        public string GetSchemeFileName(string schemesDir, Guid schemeId)
        {
            return Path.Combine(GetSchemeDirectory(schemesDir, schemeId), GetSchemeFileName(schemeId));
        }

        /// Возвращает имя файла информации о схеме schemeId.
        public string GetInfoFileName(string schemesDir, Guid schemeId)
        {
            return Path.Combine(GetSchemeDirectory(schemesDir, schemeId), GetInfoFileName(schemeId));
        }

        /// Возвращает имя файла настроек безопасности схемы schemeId.
        public string GetSecurityFileName(string schemesDir, Guid schemeId)
        {
            return Path.Combine(GetSchemeDirectory(schemesDir, schemeId), GetSecurityFileName(schemeId));
        }

        /// Возвращает имя папки для хранения файлов классов схемы schemeId
        /// и типа sectionType.
        public string GetElementsDirectory(string schemesDir, Guid schemeId, SectionType sectionType)
        {
            return Path.Combine(GetSchemeDirectory(schemesDir, schemeId),  GetElementsDirectory(sectionType));
        }

        /// Возвращает имя файла класса элемента elementId.
        public string GetElementFileName(string schemesDir, Guid schemeId, SectionType sectionType, Guid elementId)
        {
            return Path.Combine(
                GetElementsDirectory(schemesDir, schemeId, sectionType),
                GetElementFileNameWithoutDir(elementId, sectionType));
        }

        /// Возвращает имя файла класса элемента elementId на основе типа
        /// секции sectionType.
        public string GetFullFileName(string schemesDir, Guid schemeId, SectionType sectionType, Guid elementId)
        {
            switch (sectionType)
            {
                case SectionType.Common:
                    return GetSchemeFileName(schemesDir, schemeId);
                case SectionType.Security:
                    return GetSecurityFileName(schemesDir, schemeId);
                case SectionType.InformationCommon:
                    return GetInfoFileName(schemesDir, schemeId);
                default:
                    return GetElementFileName(schemesDir, schemeId, sectionType, elementId);
            }
        }

        /// Возвращает имя файла рабочего стола схемы schemeId.
        public string GetDesktopFileName(Guid schemeId)
        {
            return Path.Combine(DesktopDir, schemeId + DesktopFileSuffix);
        }
    }
}
