using System;
using System.IO;
using ServerProtocol.Universal.Version5.SchemeItems;

namespace AutoGRAPHShell.UI.SchemesSynchronization
{
    /// <summary>
    /// ISchemeFileNameGenerator/IFullSchemeFileNameGenerator для всех схем из каталога для хранения схем <see cref="FullSchemeFileNameGenerator.SchemesDir"/> в подкаталоге с именем <see cref="SyncDirName"/> этого каталога.
    /// </summary>
    public class SyncFullSchemeFileNameGenerator : IFullSchemeFileNameGenerator
	{
		/// <summary>
		/// Каталог схем для синхронизации.
		/// </summary>
		public string SchemesDir
		{
			get { return Path.Combine(fullSchemeFileNameGenerator.SchemesDir, SyncDirName); }
		}

		/// <summary>
		/// Имя подкаталога схем для синхронизации.
		/// </summary>
		public const string SyncDirName = "Synchronization";

		private readonly IFullSchemeFileNameGenerator fullSchemeFileNameGenerator;

		/// <summary>
		/// ISchemeFileNameGenerator/IFullSchemeFileNameGenerator для всех схем из каталога для хранения схем <see cref="FullSchemeFileNameGenerator.SchemesDir"/> в подкаталоге с именем <see cref="SyncDirName"/> этого каталога.
		/// </summary>
		/// <param name="fullSchemeFileNameGenerator">Генератор, которому передаются вызовы.</param>
		public SyncFullSchemeFileNameGenerator(IFullSchemeFileNameGenerator fullSchemeFileNameGenerator)
		{
			this.fullSchemeFileNameGenerator = fullSchemeFileNameGenerator;
		}

		/// Возвращает каталог файлов рабочих столов.
		public string DesktopDir
		{
			get { return fullSchemeFileNameGenerator.DesktopDir; }
		}

		/// <summary>
		/// Имя файла схемы с указанным id.
		/// </summary>
		/// <param name="schemeId">Id схемы.</param>
        public string GetSchemeFileName(Guid schemeId)
        {
			return fullSchemeFileNameGenerator.GetSchemeFileName(schemeId);
		}

		/// <summary>
		/// Имя файла с информацией о схеме с указанным ID.
		/// </summary>
		/// <param name="schemeId">ID схемы.</param>
		public string GetInfoFileName(Guid schemeId)
        {
			return fullSchemeFileNameGenerator.GetInfoFileName(schemeId);
		}

		/// <summary>
		/// Имя файла настроек безопасности схемы с указанным ID.
		/// </summary>
		/// <param name="schemeId">ID схемы.</param>
		public string GetSecurityFileName(Guid schemeId)
        {
			return fullSchemeFileNameGenerator.GetSecurityFileName(schemeId);
		}

		/// <summary>
		/// Каталог с файлами для данной секции.
		/// </summary>
		/// <param name="sectionType">Тип секции.</param>
		public string GetElementsDirectory(SectionType sectionType)
        {
			return fullSchemeFileNameGenerator.GetElementsDirectory(sectionType);
		}

		/// <summary>
		/// Суффикс файла элемента схемы sectionType.
		/// </summary>
		/// <param name="sectionType">Тип секции схемы.</param>
		public string GetElementFileSuffix(SectionType sectionType)
        {
            return fullSchemeFileNameGenerator.GetElementFileSuffix(sectionType);
		}

		/// <summary>
		/// Имя файла элемента с указанным типом секции sectionType и идентификатором элемента elementId без пути к директории в котором он лежит (Аналогично <see cref="IFullSchemeFileNameGenerator.GetElementFileNameWithoutDir(Guid,SectionType)"/> описанному в родительском классе <see cref="FullSchemeFileNameGenerator"/>).
		/// </summary>
		public string GetElementFileNameWithoutDir(Guid elementId, SectionType sectionType)
        {
            return fullSchemeFileNameGenerator.GetElementFileNameWithoutDir(elementId, sectionType);
		}

		/// <summary>
		/// Имя файла элемента в конкретной секции схемы.
		/// </summary>
		/// <param name="elementId">Id элемента.</param>
		/// <param name="sectionType">Тип секции схемы.</param>
		public string GetElementFileName(Guid elementId, SectionType sectionType)
		{
			return fullSchemeFileNameGenerator.GetElementFileName(elementId, sectionType);
		}

		/// <summary>
		/// Путь к каталогу схемы с указанным id.
		/// </summary>
		/// <param name="schemesDir">Путь к папке для хранения файлов.</param>
		/// <param name="schemeId">Id схемы.</param>
		public string GetSchemeDirectory(string schemesDir, Guid schemeId)
		{
			return fullSchemeFileNameGenerator.GetSchemeDirectory(schemesDir, schemeId);
		}

		/// <summary>
		/// Путь к файлу схемы с указанным id, находящийся в указанном каталоге.
		/// </summary>
		/// <param name="schemesDir">Путь к папке для хранения файлов.</param>
		/// <param name="schemeId">Id схемы.</param>
		public string GetSchemeFileName(string schemesDir, Guid schemeId)
		{
			return fullSchemeFileNameGenerator.GetSchemeFileName(schemesDir, schemeId);
		}

		/// <summary>
		/// Путь к файлу с информацией о схеме с указанным ID находящийся в указанном каталоге.
		/// </summary>
		/// <param name="schemesDir">Путь к папке для хранения файлов.</param>
		/// <param name="schemeId">ID схемы.</param>
		public string GetInfoFileName(string schemesDir, Guid schemeId)
		{
			return fullSchemeFileNameGenerator.GetInfoFileName(schemesDir, schemeId);
		}

		/// <summary>
		/// Путь к файлу настроек безопасности схемы с указанным ID находящийся в указанном каталоге.
		/// </summary>
		/// <param name="schemesDir">Путь к папке для хранения файлов.</param>
		/// <param name="schemeId">ID схемы.</param>
		public string GetSecurityFileName(string schemesDir, Guid schemeId)
		{
			return fullSchemeFileNameGenerator.GetSecurityFileName(schemesDir, schemeId);
		}

		/// <summary>
		/// Путь к каталогу с файлами для данной секции.
		/// </summary>
		/// <param name="schemesDir">Путь к папке для хранения файлов.</param>
		/// <param name="schemeId">Id схемы.</param>
		/// <param name="sectionType">Тип секции.</param>
		public string GetElementsDirectory(string schemesDir, Guid schemeId, SectionType sectionType)
		{
			return fullSchemeFileNameGenerator.GetElementsDirectory(schemesDir, schemeId, sectionType);
		}

		/// <summary>
		/// Путь к файлу элемента в конкретной секции схемы с указанным id.
		/// </summary>
		/// <param name="schemesDir">Путь к папке для хранения файла.</param>
		/// <param name="schemeId">Id схемы.</param>
		/// <param name="sectionType">Тип секции схемы.</param>
		/// <param name="elementId">Id элемента.</param>
		public string GetElementFileName(string schemesDir, Guid schemeId, SectionType sectionType, Guid elementId)
        {
			return fullSchemeFileNameGenerator.GetElementFileName(schemesDir, schemeId, sectionType, elementId);
		}

		/// <summary>
		/// Путь к файлу элемента схемы.
		/// </summary>
		/// <param name="schemesDir">Путь к папке для хранения файла.</param>
		/// <param name="schemeId">Id схемы.</param>
		/// <param name="sectionType">Тип секции схемы.</param>
		/// <param name="elementId">Id элемента.</param>
		public string GetFullFileName(string schemesDir, Guid schemeId, SectionType sectionType, Guid elementId)
		{
			return fullSchemeFileNameGenerator.GetFullFileName(schemesDir, schemeId, sectionType, elementId);
		}

        /// <summary>
        /// Возвращает имя файла рабочего стола схемы schemeId.
        /// </summary>
        public string GetDesktopFileName(Guid schemeId)
		{
			return fullSchemeFileNameGenerator.GetDesktopFileName(schemeId);
		}
    }
}
