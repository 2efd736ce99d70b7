using System;
using System.Collections.Generic;
using System.Windows.Forms;
using AGInterfaces;
using AutoGRAPHShell.Modules.DeviceDataHandler;
using AutoGRAPHShell.Modules.DeviceDataHandler.DesignerWizards.DesignerMainSettings;

namespace AutoGRAPHShell.UI.Modules.DeviceDataHandler.DesignerWizards.DesignerMainSettings
{
    /// <summary>
    /// Базовый класс для всех юзерконтролов первой вкладки дизайнера БПД (MainSettingsUserControl)
    /// </summary>
    public partial class BasicMainSettingsUC : UserControl
    {
        /// <summary>
        /// Переменная для хранения интерфейса IAutoGRAPHShell
        /// </summary>
        protected IAutoGRAPHShell baseShellProvider;
        /// <summary>
        /// Переменная - ключ, соответствующий обрабатываемой вкладке дизайнера БПД
        /// </summary>
        protected Guid CurrGuid;
        /// <summary>
        /// Контейнер для хранения используемых в данной вкладке дизайнера параметров
        /// </summary>
        protected List<DesignerParam> ParamsList;

        /// <summary>
        /// Конструктор без параметров для дизайнера
        /// </summary>
        public BasicMainSettingsUC()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Конструктор
        /// </summary>
        public BasicMainSettingsUC(IAutoGRAPHShell _baseShellProvider, Guid _CurrGuid, List<DesignerParam> _ParamsList) :
            this()
        {
            this.baseShellProvider = _baseShellProvider;
            this.ParamsList = _ParamsList;
            this.CurrGuid = _CurrGuid;
        }

        /// <summary>
        /// Заглушка
        /// </summary>
        public virtual BasicMainSettings GetSettings()
        {
            return new BasicMainSettings();
        }

        /// <summary>
        /// Заглушка
        /// </summary>
        public virtual void RestoreSettings(BasicMainSettings settings)
        {
        }
    }
}
