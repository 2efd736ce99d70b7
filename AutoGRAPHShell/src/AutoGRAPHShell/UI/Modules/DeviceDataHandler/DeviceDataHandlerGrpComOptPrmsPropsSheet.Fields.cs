using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using AGInterfaces;
using AGInterfaces.Extenders;
using AGInterfaces.UI;
using AGInterfaces.UI.Extenders;
using AutoGRAPHShell.Modules.DeviceDataHandler;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTab;

// ReSharper disable once CheckNamespace
namespace AutoGRAPHShell.UI.Modules.DeviceDataHandler
{
    public partial class DeviceDataHandlerGrpComOptPrmsPropsSheet : ModuleControl, IWebLookups
    {
        #region Установки (переменные, константы и их инициализация выполняется одной строкой)

        /// <summary>
        /// Наименование, вводимое в проект, не пустое
        /// </summary>
        [Translatable]
        public string str_InvalidGroupNameError;

        /// <summary>
        /// Группа с таким именем уже существует
        /// </summary>
        [Translatable]
        public string str_SameGroupNameError;

        /// <summary>
        /// Параметр, на который ссылается таблица комбинированных условий, был переименован
        /// </summary>
        [Translatable]
        public string str_RenameParameterInfo;

        /// <summary>
        /// Операция вставки не может быть выполнена, так как это приведёт к рекурсивному обращению к параметрам
        /// </summary>

        [Translatable]
        public string str_CantPaste;

        /// <summary>
        /// бит
        /// </summary>

        [Translatable]
        public string str_bit;

        /// <summary>
        /// Переименовать группу компонент и параметров (F2).
        /// </summary>
        [Translatable]
        public string StrGroupEditingToolTip;

        /// <summary>
        /// лукапы для данных определенных в аннотации Tag, как интерфейс lookup-редакторам.
        /// </summary>
        [Translatable]
        public LookUpEditItem[] typeLookUpEditItems;

        /// <summary>
        /// лукапы для данных определенных в аннотации Tag, как интерфейс lookup-редакторам.
        /// </summary>
        [Translatable]
        public LookUpEditItem[] listLookUpEditItems;

        /// <summary>
        /// лукапы для данных определенных в аннотации Tag, как интерфейс lookup-редакторам.
        /// </summary>
        [Translatable]
        public LookUpEditItem[] rowLookUpEditItems;

        /// <summary>
        /// лукапы для данных определенных в аннотации Tag, как интерфейс lookup-редакторам.
        /// </summary>
        [Translatable]
        public LookUpEditItem[] totalLookUpEditItems;

        /// <summary>
        /// лукапы для данных определенных в аннотации Tag, как интерфейс lookup-редакторам.
        /// </summary>
        [Translatable]
        public LookUpEditItem[] updateLookUpEditItems;

        /// <summary>
        /// лукапы для данных определенных в аннотации Tag, как интерфейс lookup-редакторам.
        /// </summary>
        [Translatable]
        public LookUpEditItem[] alignmentLookUpEditItems;

        /// <summary>
        /// Недопустимое значение параметра
        /// </summary>
        [Translatable]
        public string str_InvalidValue;

        /// <summary>
        /// лукапы для данных определенных в аннотации Tag, как интерфейс lookup-редакторам.
        /// </summary>
        [Translatable]
        public LookUpEditItem[] kindLookUpEditItems;

        /// <summary>
        /// лукапы для данных определенных в аннотации Tag, как интерфейс lookup-редакторам.
        /// </summary>
        [Translatable]
        public LookUpEditItem[] proportionLookUpEditItems;

        /// <summary>
        /// лукапы для данных определенных в аннотации Tag, как интерфейс lookup-редакторам.
        /// </summary>
        [Translatable]
        public LookUpEditItem[] statusDefinedLookUpEditItems;

        /// <summary>
        /// При сохранении проекта с ТЭД может быть потеряна информация о группах ТЭД. Вы действительно хотите изменить тип?
        /// </summary>
        [Translatable]
        public string str_ChangeTypeQuestion;

        /// <summary>
        /// Название, Тип, В список, В строке, Итоговая, Изменение
        /// </summary>
        [Translatable]
        public string[] arr_ParametersHeaders;

        /// <summary>
        /// AvgT1Tn, AvgT1N, DynAvgT1Tn, Частота, Переходов через ноль, Интервал исследования
        /// </summary>
        [Translatable]
        public PrmTotalAddInfo[] addGridControlArray;

        /// <summary>
        /// лукапы для данных определенных в аннотации Tag, как интерфейс lookup-редакторам.
        /// </summary>
        [Translatable]
        public LookUpEditItem[] stickingAfterSwitchSignLookUpEditItems;

        /// <summary>
        /// лукапы для данных определенных в аннотации Tag, как интерфейс lookup-редакторам.
        /// </summary>
        [Translatable]
        public LookUpEditItem[] detectionTypeLookUpEditItems;

        /// <summary>
        /// лукапы для данных определенных в аннотации Tag, как интерфейс lookup-редакторам.
        /// </summary>
        [Translatable]
        public LookUpEditItem[] tolerantBackChangeSignForRaisingLookUpEditItems;

        /// <summary>
        /// лукапы для данных определенных в аннотации Tag, как интерфейс lookup-редакторам.
        /// </summary>
        [Translatable]
        public LookUpEditItem[] tolerantBackChangeSignForLoweringLookUpEditItems;

        /// <summary>
        /// лукапы для данных определенных в аннотации Tag, как интерфейс lookup-редакторам.
        /// </summary>
        [Translatable]
        public LookUpEditItem[] imagePositionLookUpEditItems;

        /// <summary>
        /// лукапы для данных определенных в аннотации Tag, как интерфейс lookup-редакторам.
        /// </summary>
        [Translatable]
        public LookUpEditItem[] imageAlignmentLookUpEditItems;

        /// <summary>
        /// лукапы для данных определенных в аннотации Tag, как интерфейс lookup-редакторам.
        /// </summary>
        public LookUpEditItem[] operatorLookUpEditItems;

        /// <summary>
        /// Словарь: Тип возвращаемого значения - список его возможных операций.
        /// Нужно для работы с редактируемыми ячейками TreeList
        /// </summary>
        private readonly Dictionary<ReturnType, string[]> TypeNamesByReturnType = new Dictionary<ReturnType, string[]>();

        /// <summary>
        /// Набор картинок, аналогичный используемому в ExplorerTree. Нужен для выбора варианта расположения полоски в ячейке.
        /// </summary>
        private readonly ImageCollection PrimaryImages = new ImageCollection();

        /// <summary>
        /// Набор картинок, аналогичный используемому в ExplorerTree. Нужен для выбора выравнивания полоски в ячейке.
        /// </summary>
        private readonly ImageCollection SecondaryImages = new ImageCollection();

        /// <summary>
        /// Набор картинок, аналогичный используемому в ExplorerTree. Нужен для работы с редактируемыми ячейками TreeList
        /// </summary>
        private readonly ImageCollection TertiaryImages = new ImageCollection();

        /// <summary>
        /// Редактор, который нам нужен, чтобы раскрасить выпадающий список значений математических операторов
        /// в соответствие с выбранным типом.
        /// </summary>
        private readonly RepositoryItem RepositoryPlaceholder = new RepositoryItem();

        #endregion Установки (переменные, константы и их инициализация выполняется одной строкой)

        #region Конструктор и методы

        /// <summary>
        /// Gives each image-bearing editor its own converted collection: ToDEImageCollection is
        /// called once per assignment, so the primary repository, secondary repository and image
        /// combo box never receive the same converted object.
        /// </summary>
        internal void ApplyImageCollections(ImageCollection smallImages, ImageCollection largeImages)
        {
            this.PrimaryImageRepository.SmallImages = smallImages.ToDEImageCollection();
            this.PrimaryImageRepository.LargeImages = largeImages.ToDEImageCollection();
            this.SecondaryImageRepository.SmallImages = smallImages.ToDEImageCollection();
            this.SecondaryImageRepository.LargeImages = largeImages.ToDEImageCollection();
            this.ImageComboBox.Properties.SmallImages = smallImages.ToDEImageCollection();
            this.ImageComboBox.Properties.LargeImages = largeImages.ToDEImageCollection();
        }

        /// <summary>
        /// Restores the sheet from a CalcPrmsSettings object; any other settings type is ignored
        /// and the sheet is left as it was.
        /// </summary>
        private void ApplyControlSettings(object sender, ControlSettingsEventArgs e)
        {
            var settings = e.SettingsObject as CalcPrmsSettings;
            if (settings == null)
            {
                return;
            }

            // The synchronizer is filled from settings only on the first call; later calls keep
            // its current state, so a repeated settings event does not overwrite edits already
            // made on the sheet.
            if (!this.Synchronizer.initialized)
            {
                this.Synchronizer.fromSettingsObjectToSynchronizer(settings);
                this.Synchronizer.initialized = true;
            }

            // The element guid is stored before the popup containers are configured, because both
            // containers receive it as their element reference.
            this.ElementGuid = e.Guid;
            this.ReestrPopupContainer.setAGParams(this.Shell, this.ElementGuid, PropType.Integer);
            this.ValuePopupContainer.setAGParams(this.Shell, this.ElementGuid, PropType.Integer);
            // Tabs are matched by visible caption text; if no caption equals the saved title,
            // FirstOrDefault yields null and that null is assigned as the selected page.
            this.SelectedTabPage = (from tab in this.SettingsTabControl.TabPages
                                    where Equals(tab.Text, settings.activeTabTitle)
                                    select tab).FirstOrDefault();
            this.TreeHeight = settings.prmsTreeHeight;

            // Only Real-typed parameters of this element are offered as names, sorted by
            // ordinal-free default string order; e.g. registry entries {b: Real, a: Real, c:
            // Integer} add "a", "b". The combo box is cleared before AddRange, so repeated calls
            // do not add the names again.
            Dictionary<string, PropType> propTypes = ((IAutoGRAPHShell)e.ShellProvider).PropertiesRegistry.GetPropTypes(ElementType.Parameter, e.Guid, true);
            // A null registry result leaves the name list as it was.
            if (propTypes != null)
            {
                this.ParameterNameComboBox.Properties.Items.Clear();
                this.ParameterNameComboBox.Properties.Items.AddRange((from p in propTypes
                                                                      where p.Value == PropType.Real
                                                                      select p.Key into key
                                                                      orderby key
                                                                      select key).ToArray());
            }

            // Values from the current settings come first as the default selection and may be
            // replaced below by the previously edited settings.
            this.selectedGroupName = settings.selParameterName;
            this.SelectedParameterList = settings.selParameterList;

            // State from the previously edited settings object takes precedence for tab and tree
            // height whenever one is supplied, even if its tab title matches no tab.
            var previousSettings = e.PrevEditedSettingsObject as CalcPrmsSettings;
            if (previousSettings != null)
            {
                this.SelectedTabPage = (from tab in this.SettingsTabControl.TabPages
                                        where Equals(tab.Text, previousSettings.activeTabTitle)
                                        select tab).FirstOrDefault();
                this.TreeHeight = previousSettings.prmsTreeHeight;
                // The previous group and its parameter list are restored only when a group with
                // that name still exists in the current settings, so a renamed or removed group
                // falls back to the current settings' selection. The group name and list are
                // restored together so the list never belongs to a different group.
                if (settings.parameters.Any(group => Equals(group.name, previousSettings.selParameterName)))
                {
                    this.selectedGroupName = previousSettings.selParameterName;
                    this.SelectedParameterList = previousSettings.selParameterList;
                }
            }

            // Images are attached last, after all state is restored, using the look-and-feel of
            // the image preview combo box.
            Extenders.addImages(this.ImagePreviewComboBox.LookAndFeel, this.PrimaryImages, this.SecondaryImages);
        }
        #endregion Конструктор и методы
    }
}
