using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using AutoGRAPHShell.Modules.DeviceCommandSender.Commands.Parameters;
using DevExpress.Utils.Controls;

namespace AutoGRAPHShell.UI.Modules.DeviceCommandSender.Controls.Parameters
{
    /// <summary>
    ///     Контрол для параметров команд.
    ///     Наследники реализуют конкретные контролы для каждого из типов параметров команд.
    /// </summary>
    public partial class ParameterControl : UserControl, IXtraResizableControl
    {
        /// <summary>
        /// Соответствие между типами параметров команд и контролами для ввода их значений.
        /// </summary>
        private static readonly Dictionary<Type, Func<ParameterBase, ParameterControl>>
            _creators =
                new Dictionary<Type, Func<ParameterBase, ParameterControl>>
                {
                    {
                        typeof(IntParameter),
                        e => new IntParameterControl((IntParameter)e)
                    },
                    {
                        typeof(StringParameter),
                        e => new StringParameterControl((StringParameter)e)
                    },
                    {
                        typeof(CoordinatesParameterBase),
                        e => new CoordinatesParameterControl((CoordinatesParameterBase)e)
                    },
                    {
                        typeof(StringEnumParameter),
                        e => new StringEnumParameterControl((StringEnumParameter)e)
                    },
                    {
                        typeof(CheckBoxesParameter),
                        e => new CheckBoxesParameterControl((CheckBoxesParameter)e)
                    }
                };

        /// <summary>
        ///     Настоящий параметр, с которым оперируем
        /// </summary>
        protected readonly ParameterBase Parameter;

        private IContainer components;

        /// <summary>
        ///     Имя параметра.
        /// </summary>
        public virtual string ParameterName => Parameter.Name;

        /// <summary>
        ///     Описание параметра.
        /// </summary>
        public virtual string ParameterDescription => Parameter.Description;

        [DefaultValue(false)]
        public override bool AutoSize
        {
            get => base.AutoSize;
            set => base.AutoSize = value;
        }

        ///<summary>
        ///    Редактор, которому делегируются свойства IXtraResizableControl.
        ///</summary>
        protected virtual IXtraResizableControl XtraResizableControl => null;

        /// <summary>
        ///    Ограничение размеров контрола: минимальные (MinSize) и максимальные (MaxSize)
        /// </summary>
        public Size MinSize => XtraResizableControl.MinSize;

        public Size MaxSize => XtraResizableControl.MaxSize;

        /// <summary>
        ///    Управляет отображением над контролом строки с описанием.
        /// </summary>
        public bool IsCaptionVisible => XtraResizableControl.IsCaptionVisible;

        /// <summary>
        ///    Событие Changed редактора XtraResizableControl.
        /// </summary>
        public event EventHandler Changed
        {
            add => XtraResizableControl.Changed += value;
            remove => XtraResizableControl.Changed -= value;
        }

        /// <summary>
        /// Значение, которое редактирует конкретный контрол, изменилось. 
        /// Сделано, чтобы автоматом переписывать значение в форме
        /// </summary>
        public event EventHandler ValueChanged;

        /// <summary>
        /// Конструктор требуется для поддержки дизайнера и переводов
        /// </summary>
        [Obsolete("Для дизайнера и переводов. Используй статичный ParameterControl.Create(parameter)", true)]
        public ParameterControl()
        {
            InitializeComponent();
        }

        protected ParameterControl(ParameterBase parameter)
        {
            if (parameter == null)
            {
                throw new ArgumentNullException(nameof(parameter));
            }

            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowOnly;
            InitializeComponent();
            Parameter = parameter;
        }

        /// <summary>
        /// Фабричный метод: создаёт контрол-наследник, соответствующий типу параметра команды.
        /// </summary>
        /// <param name="parameter">Контролуемый параметр</param>
        /// <returns>Экземпляр контрола для параметра</returns>
        public static ParameterControl Create(ParameterBase parameter)
        {
            foreach (var type in _creators.Keys)
            {
                if (type.IsInstanceOfType(parameter))
                {
                    return _creators[type](parameter);
                }
            }

            throw new ArgumentException(@"Не найден контрол для параметра");
        }

        private void ParameterControl_Validated(object sender, EventArgs e)
        {
            ValidateChildren();
        }

        public virtual string GetStringValue()
        {
            return string.Empty;
        }

        protected virtual void OnValueChanged()
        {
            var handler = ValueChanged;
            handler?.Invoke(this, EventArgs.Empty);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }
    }
}
