using AutoGRAPHShell.Classes;
using System;
using System.Windows.Forms;

namespace AutoGRAPHShell.UI
{
    /// <summary>
    /// Ссылка на панель модуля.
    /// </summary>
    internal sealed class ModulePanelProps
    {
        /// <summary>
        /// Панель
        /// </summary>
        public string panel { get; set; }
        /// <summary>
        /// Название панели
        /// </summary>
        public string caption { get; set; }
        /// <summary>
        /// Название панели (LabeledControl)
        /// </summary>
        public MultiCaption multiCaption;
        /// <summary>
        /// Горячая клавиша для отображения/скрытия панели
        /// </summary>
        public Keys showHideShortcut { get; set; }
        /// <summary>
        /// Показывать в полноэкранном режиме
        /// </summary>
        public bool showInFullScreen { get; set; }
        /// <summary>
        /// Горячая клавиша для перехода в/из полноэкранного режима (не используется)
        /// </summary>
        [Obsolete]
        public Keys fullScreenShortcut { get; set; }

        /// <summary>
        /// Конструктор ссылки на панель
        /// </summary>
        public ModulePanelProps(string panel, MultiCaption multiCaption,
            Keys showHideShortcut, bool showInFullScreen)
        {
            this.multiCaption = multiCaption;
            this.panel = panel;
            caption = multiCaption.Caption;
            this.showHideShortcut = showHideShortcut;
            this.showInFullScreen = showInFullScreen;
        }
    }
}
