using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using AutoGRAPHShell.SchemeStorage.ServerInfoProvider;
using AutoGRAPHShell.UI.SchemesSynchronization;
using DataLoader;

namespace AutoGRAPHShell.SchemeStorage
{
    /// <summary>
    /// Расширение для IS, которое позволяет учесть новый формат хранения схем
    /// </summary>
    internal class SchemeStorageWrapper : ISchemeStorage, IServerInfoProvider
    {
        private readonly FullSchemeFileNameGenerator _fullSchemeFileNameGenerator;
        private readonly ISchemeStorage _schemeStorage;

        /// <summary>
        /// Инициализирует экземпляр класса.
        /// </summary>
        /// <exception cref="System.ArgumentNullException">
        /// <paramref name="schemeStorage"/> не может быть <c>null</c>.
        /// </exception>
        /// <exception cref="System.ArgumentNullException">
        /// <paramref name="fullSchemeFileNameGenerator"/> не может быть <c>null</c>.
        /// </exception>
        public SchemeStorageWrapper(ISchemeStorage schemeStorage, FullSchemeFileNameGenerator fullSchemeFileNameGenerator)
        {
            if (schemeStorage == null)
                throw new ArgumentNullException(nameof(schemeStorage));

            if (fullSchemeFileNameGenerator == null)
                throw new ArgumentNullException(nameof(fullSchemeFileNameGenerator));

            _schemeStorage = schemeStorage;
            _fullSchemeFileNameGenerator = fullSchemeFileNameGenerator;
        }

        /// <summary>
        /// Возвращает перечисление схем.
        /// </summary>
        public IEnumerable<AGScheme> GetSchemes()
        {
            var directory = _fullSchemeFileNameGenerator.SchemesDir;

            if (!Directory.Exists(directory))
                return new AGScheme[0];

            var fileName = Directory.EnumerateFiles(directory, $"*{FileTypeFilter.AGSchemeFilterExtension}").FirstOrDefault();

            if (fileName != null)
            {
                var files = Directory.GetFiles(directory);

                var subdirs = Directory.GetDirectories(directory);

                var newDirectory = Path.Combine(directory, Path.GetFileNameWithoutExtension(fileName));
                Directory.CreateDirectory(newDirectory);

                foreach (var oldSubdir in subdirs.Where(d => !string.Equals(d, newDirectory, StringComparison.OrdinalIgnoreCase)))
                {
                    var newSubdir = Path.Combine(newDirectory, Path.GetFileName(oldSubdir));
                    Directory.Move(oldSubdir, newSubdir);
                }

                foreach (var oldFile in files)
                {
                    var newFile = Path.Combine(newDirectory, Path.GetFileName(oldFile));
                    File.Move(oldFile, newFile);
                }
            }

            return _schemeStorage.GetSchemes();
        }

        /// <summary>
        /// Возвращает значение, которое указывает, существует ли схема.
        /// </summary>
        /// <param name="schemeId">
        /// Идентификатор схемы.
        /// </param>
        public bool Exists(Guid schemeId)
        {
            return _schemeStorage.Exists(schemeId);
        }

        /// <summary>
        /// Загружает схему.
        /// </summary>
        /// <param name="schemeId">
        /// Идентификатор схемы.
        /// </param>
        public SchemeOpeningResult Load(Guid schemeId)
        {
            return _schemeStorage.Load(schemeId);
        }

        /// <summary>
        /// Сохраняет схему.
        /// </summary>
        /// <param name="schemeId">
        /// Идентификатор схемы.
        /// </param>
        /// <param name="result">
        /// Результат открытия схемы.
        /// </param>
        public bool Save(Guid schemeId, SchemeOpeningResult result)
        {
            return _schemeStorage.Save(schemeId, result);
        }

        /// <summary>
        /// Сохраняет схему.
        /// </summary>
        /// <param name="schemeId">
        /// Идентификатор схемы.
        /// </param>
        /// <param name="desktopStore">
        /// Состояние схемы.
        /// </param>
        public bool Save(Guid schemeId, DesktopStore desktopStore)
        {
            return _schemeStorage.Save(schemeId, desktopStore);
        }

        /// <summary>
        /// Удаляет схему.
        /// </summary>
        /// <param name="schemeId">
        /// Идентификатор схемы.
        /// </param>
        public void Remove(Guid schemeId)
        {
            _schemeStorage.Remove(schemeId);
        }

        /// <summary>
        /// Получает данные о сервере.
        /// </summary>
        /// <param name="schemeId">
        /// Идентификатор схемы.
        /// </param>
        public ServerInfo GetServerInfo(Guid schemeId)
        {
            return ((IServerInfoProvider) _schemeStorage).GetServerInfo(schemeId);
        }

        /// <summary>
        /// Устанавливает данные о сервере.
        /// </summary>
        /// <param name="schemeId">
        /// Идентификатор схемы.
        /// </param>
        /// <param name="serverInfo">
        /// Данные о сервере.
        /// </param>
        public void SetServerInfo(Guid schemeId, ServerInfo serverInfo)
        {
            ((IServerInfoProvider) _schemeStorage).SetServerInfo(schemeId, serverInfo);
        }
    }
}
