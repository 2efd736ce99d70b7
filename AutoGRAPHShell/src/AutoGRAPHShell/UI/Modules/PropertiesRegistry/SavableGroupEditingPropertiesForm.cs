/*
 * Extends the group property editing form with an auto-save check box that is tied to a stored
 * application option. When the form loads, the box shows the stored value, and each toggle writes
 * the new value straight back. Save runs the base save first. If the box is checked, it then saves
 * the current scheme in save-and-write-to-device mode.
 */
using System;
using System.Windows.Forms;
using AGInterfaces;
using DevExpress.XtraEditors;

namespace AutoGRAPHShell.UI.Modules.PropertiesRegistry
{
    public partial class SavableGroupEditingPropertiesForm : GroupEditingPropertiesForm
    {
        private System.ComponentModel.IContainer components;
        private CheckEdit autoSaveCheckEdit;

        /// <summary>
        /// This constructor only initializes components and passes nothing to the base form. It is
        /// marked obsolete so that callers use the parameterized constructor.
        /// </summary>
        [Obsolete("Use constructor with parameters")]
        public SavableGroupEditingPropertiesForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Параметризованный конструктор формы интерфейса редактирования групповых свойств регистраторов и их модулей
        /// </summary>
        /// <param name="autoGRAPHShell">Ссылка на реализующий класс IAutoGRAPHShell</param>
        internal SavableGroupEditingPropertiesForm(IAutoGRAPHShell autoGRAPHShell, ElementType elementType, Guid object_id, RegistryProperty registryPropertyRequestType, string header = null)
            : base(autoGRAPHShell, elementType, object_id, registryPropertyRequestType, header)
        {
            InitializeComponent();
        }

        private void OnFormLoad(object sender, EventArgs e)
        {
            // The box is refreshed from the shared option on every load.
            autoSaveCheckEdit.Checked = AppState.OptionsViewSettings.OptionsFormStore.autosaving;
        }

        private void OnSaveCheckEditorCheckChange(object sender, EventArgs e)
        {
            // The option is written as soon as the box changes, independent of whether Save is
            // ever called.
            AppState.OptionsViewSettings.OptionsFormStore.autosaving = autoSaveCheckEdit.Checked;
        }

        protected override void Save()
        {
            base.Save();

            // The scheme is saved only after the base save returns and only while the box is
            // checked.
            if (autoSaveCheckEdit.Checked)
                AppState.SaveCurrentScheme(AppState.AppSettings, SchemeSaveMode.SaveAndWriteDevice);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The designer container is released only on the explicit disposing path.
                if (components != null) components.Dispose();
            }

            base.Dispose(disposing);
        }
    }
}
