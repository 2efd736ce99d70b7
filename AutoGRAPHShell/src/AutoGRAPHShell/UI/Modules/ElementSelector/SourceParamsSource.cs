using System.Windows.Forms;

namespace AutoGRAPHShell.UI.Modules.ElementSelector
{
    /// <summary>
    /// Класс - параметр источника
    /// </summary>
    internal sealed class SourceParamsSource
    {
        /// <summary>
        /// Название параметра
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Шаблон папки в импорте файлов
        /// </summary>
        public string FormatInFilesMode { get; set; }

        /// <summary>
        /// Шаблон папки в перидическом импорте или в импорте файлов
        /// </summary>
        public string FormatInPeriodMode { get; set; }

        /// <summary>
        /// Показывать ли при открытии диалога параметров
        /// </summary>
        public bool Show { get; set; }


        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="Name">Название параметра</param>
        /// <param name="FormatInFilesMode">Шаблон папки в импорте файлов</param>
        /// <param name="FormatInPeriodMode">Шаблон папки в перидическом импорте или в импорте файлов</param>
        /// <param name="Show">Показывать ли при открытии диалога параметров</param>
        public SourceParamsSource(string Name, string FormatInFilesMode, string FormatInPeriodMode, bool Show)
        {
            // Parameters share the property names, so "this." is required; without it each line
            // would assign the parameter to itself and the properties would stay null or false.
            this.Name = Name;
            // No check is made here, so null or empty templates are stored exactly as passed in.
            this.FormatInFilesMode = FormatInFilesMode;
            this.FormatInPeriodMode = FormatInPeriodMode;
            // This only sets the initial value; the property stays writable afterwards.
            this.Show = Show;
        }
    }

}
