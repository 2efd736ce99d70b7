using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace AGInterfaces.UI
{
    public delegate void ControlSettingsEventHandler(object sender, ControlSettingsEventArgs e);

    /// <summary>
    /// Base panel for plug-in modules. Loading and saving settings, activation and panel visibility
    /// are handed to event subscribers. Each raising method does nothing when no handler is
    /// attached.
    /// </summary>
    public class ModuleControl : UserControl, ISupportInitialize
    {
        private IContainer components;

        // The designers of the panels bracket their set-up with these calls; the panel defers
        // nothing while they run.
        void ISupportInitialize.BeginInit()
        {
        }

        void ISupportInitialize.EndInit()
        {
        }
        public BindingSource bs;
        /// <summary>The same binding source, under the name the module sheets' designers give it.</summary>
        protected BindingSource bindingSource => bs;

        /// <summary>
        /// Group box an options sheet may lay its editors in.
        /// </summary>
        protected DevExpress.XtraEditors.PanelControl MyGroupBox = new DevExpress.XtraEditors.PanelControl();

        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public override string Text { get; set; } = string.Empty; // a panel's window is made with it as caption, which may not be null under Mono

        [Localizable(true)]
        public Keys ShowHideShortcutKeys { get; set; }

        [Localizable(true)]
        public Keys FullScreenShortcutKeys { get; set; }

        [Localizable(true)]
        public bool ShowInFullScreen { get; set; }

        [Localizable(true)]
        public int SettingsGroupIndex { get; set; }

        
        [Localizable(true)]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [DefaultValue(true)]
        private bool fDefaultVisible = true;

        public bool DefaultVisible
        {
            get
            {
                return fDefaultVisible;
            }

            set
            {
                fDefaultVisible = value;
            }
        }

        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        public event ControlSettingsEventHandler SetControlSettings;

        /// <summary>
        /// метод задания настроек дочернего модуля
        /// </summary>
        /// <param name="shellProvider">системе</param>
        /// <param name="settingsObject">объект, представляющий настройки дочернего модуля</param>
        /// <param name="element">элемент дерева контролей для определения, какие настройки необходимо задавать</param>
        /// <param name="guid">GUID</param>
        public void SetSettings(AGInterfaces.IAutoGRAPHShell shellProvider, object settingsObject, ElementType element, Guid guid)
        {
            // prevEditedSettingsObject is always null when settings are set. Only GetSettings can
            // pass one.
            if (SetControlSettings != null)
                SetControlSettings(this, new ControlSettingsEventArgs(shellProvider, settingsObject, element, guid, null));
        }

        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        public event ControlSettingsEventHandler GetControlSettings;
        /// <summary>
        /// метод получения настроек дочернего модуля
        /// </summary>
        /// <param name="shellProvider">системе</param>
        /// <param name="settingsObject">объект, представляющий настройки дочернего модуля</param>
        /// <param name="element">элемент дерева контролей для определения, какие настройки необходимо получить</param>
        public void GetSettings(AGInterfaces.IAutoGRAPHShell shellProvider, object settingsObject, ElementType element, Guid guid, object prevEditedSettingsObject = null)
        {
            // prevEditedSettingsObject is passed through unchanged and is null unless the caller
            // supplies it.
            if (GetControlSettings != null)
                    GetControlSettings(this, new ControlSettingsEventArgs(shellProvider, settingsObject, element, guid, prevEditedSettingsObject));
        }

        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        /// <summary>Raised by a sheet after it has put its values into the settings object.</summary>
        public event EventHandler SettingsStored;

        protected void OnSettingsStored()
        {
            SettingsStored?.Invoke(this, EventArgs.Empty);
        }

        public event OnControlActivateEventHandler OnControlActivate;

        public void OnActivate(object parameters)
        {
            if (OnControlActivate != null)
                OnControlActivate?.Invoke(this, new OnControlActivateEventArgs(parameters));
        }

        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        public event OnControlDeactivateEventHandler OnControlDeactivate;

        public void OnDeactivate()
        {
            if (OnControlDeactivate != null)
                OnControlDeactivate(this, EventArgs.Empty);
        }

        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        public event OnControlPanelVisibleChangedEventHandler OnControlPanelVisibleChanged;

        public void OnPanelVisibleChanged()
        {
            if (OnControlPanelVisibleChanged != null)
                OnControlPanelVisibleChanged(this, EventArgs.Empty);
        }


        /// <summary>
        /// InitializeComponent adds bs to components, so Dispose below also disposes the binding
        /// source.
        /// </summary>
        public ModuleControl()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            // Owned components are released only on explicit disposal, never from a finalizer,
            // where other managed objects may already be gone.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Код, автоматически созданный конструктором компонентов

        /// <summary> 
        /// Требуемый метод для поддержки конструктора — не изменяйте 
        /// содержимое этого метода с помощью редактора кода.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.bs = new System.Windows.Forms.BindingSource(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.bs)).BeginInit();
            this.SuspendLayout();
            // 
            // ModuleControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "ModuleControl";
            ((System.ComponentModel.ISupportInitialize)(this.bs)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }

    /// <summary>
    /// аргументы события задания/получения настроек дочернего модуля
    /// </summary>
    public class ControlSettingsEventArgs : EventArgs
    {
        /// <summary>
        /// сервер приложений
        /// </summary>
        public IAutoGRAPHShell ShellProvider { get; private set; }

        /// <summary>
        /// объект, представляющий настройки дочернего модуля
        /// </summary>
        public object SettingsObject { get; private set; }

        /// <summary>
        /// Null when raised by SetSettings. Set only by GetSettings when the caller supplies it.
        /// </summary>
        public object PrevEditedSettingsObject { get; private set; }
        /// <summary>
        /// элемент дерева контролей для определения, какие настройки необходимо задавать
        /// </summary>
        public ElementType Element { get; private set; }

        /// <summary>
        /// Guid объекта, для которого задаются/получаются настройки.
        /// </summary>
        public Guid Guid { get; private set; }

        public ControlSettingsEventArgs(AGInterfaces.IAutoGRAPHShell shellProvider, object settingsObject, ElementType element, Guid guid, object prevEditedSettingsObject)
        {
            // The cast through object compiles for any interface pair. It throws
            // InvalidCastException at run time if the shell does not implement the IAutoGRAPHShell
            // visible in this namespace. A null shell passes through as null.
            ShellProvider = (IAutoGRAPHShell)(object)shellProvider;
            SettingsObject = settingsObject;
            PrevEditedSettingsObject = prevEditedSettingsObject;
            Element = element;
            Guid = guid;
        }
    }

    public class OnControlActivateEventArgs : EventArgs
    {
        private object parameters;
        public object Parameters
        {
            get { return parameters; }
        }

        public OnControlActivateEventArgs(object parameters)
        {
            this.parameters = parameters;
        }
    }

    /// <summary>
    /// для сортировки списка модулей по названию типа контрола
    /// </summary>
    public sealed class ModuleControlByTypeNameComparer : IComparer<ModuleControl>
    {
        public int Compare(ModuleControl moduleControl1, ModuleControl moduleControl2)
        {
            // Case-insensitive comparison by runtime type name under the current culture. Two
            // modules of the same type compare equal, and a null module throws.
            return string.Compare(moduleControl1.GetType().Name, moduleControl2.GetType().Name, true);
        }
    }

    /// <summary>
    /// Структура информации о параметрах выбранного прибора при формировании проверочного отчета.
    /// </summary>
    public class TechControlPrmsInfo
    {
        /// <summary>
        /// выбираемый интервал данных, равный рассчитанному интервалу проверочного отчета
        /// </summary>
        public ReportTimeSpan reportTimeSpan;
        /// <summary>
        /// словарь по имени параметра последние значения параметра
        /// </summary>
        public Dictionary<string, double> prmsValues;
        /// <summary>
        /// словарь по имени параметра интервалы неизменности параметра, в которые попадает период отчета
        /// </summary>
        public Dictionary<string, ReportTimeSpan> prmsIntervals;
    }
}
