using System.ComponentModel;
using System;
using System.Collections.Generic;
using DevExpress.Utils;

namespace AGInterfaces.UI
{
    /// <summary>
    /// Нижний второстепенный элемент описания элемента интерфейса контекстного меню.
    /// </summary>
    public abstract class AgContextBarItem : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        private string _caption;
        private string _description;
        private bool _enabled;
        private bool _visible;
        private bool _beginGroup;

        /// <summary>
        /// Надпись пункта меню.
        /// </summary>
        public string Caption
        {
            get { return _caption; }
            set
            {
                // Setters raise PropertyChanged only when the value differs. String equality is by
                // value, so assigning the same text raises nothing.
                if (value == _caption)
                    return;
                _caption = value;
                OnPropertyChanged("Caption");
            }
        }

        /// <summary>
        /// Описание пункта меню.
        /// </summary>
        public string Description
        {
            get { return _description; }
            set
            {
                if (value == _description)
                    return;
                _description = value;
                OnPropertyChanged("Description");
            }
        }

        /// <summary>
        /// Доступен ли пункт меню.
        /// </summary>
        public bool Enabled
        {
            get { return _enabled; }
            set
            {
                if (value == _enabled)
                    return;
                _enabled = value;
                OnPropertyChanged("Enabled");
            }
        }

        /// <summary>
        /// Виден ли пункт меню.
        /// </summary>
        public bool Visible
        {
            get { return _visible; }
            set
            {
                if (value == _visible)
                    return;
                _visible = value;
                OnPropertyChanged("Visible");
            }
        }

        /// <summary>
        /// Отделять ли пункт меню от предыдущих сепаратором.
        /// </summary>
        public bool BeginGroup
        {
            get { return _beginGroup; }
            set
            {
                if (value == _beginGroup)
                    return;
                _beginGroup = value;
                OnPropertyChanged("BeginGroup");
            }
        }

        /// <summary>
        /// Runs through the setters, but no handler can be attached yet, so no events reach anyone.
        /// Enabled and Visible start true, and Description stays null.
        /// </summary>
        protected AgContextBarItem(string caption, bool beginGroup)
        {
            Caption = caption;
            Description = null;
            Enabled = true;
            Visible = true;
            BeginGroup = beginGroup;
        }

        /// <summary>
        /// A null name follows the INotifyPropertyChanged convention that all properties changed.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }

    /// <summary>
    /// Меню - ветвь в иерархии описания элемента интерфейса контекстного меню.
    /// </summary>
    public class AgContextBarMenu : AgContextBarItem
    {
        /// <summary>
        /// Пункты подменю.
        /// </summary>
        public IList<AgContextBarItem> Items { get; set; }

        /// <summary>
        /// Конструктор меню - ветви в иерархии описания элемента интерфейса контекстного меню.
        /// </summary>
        /// <param name="caption">Текст элемента.</param>
        /// <param name="beginGroup">Признак начала группы перед меню.</param>
        /// <param name="items">Дочерние элементы меню.</param>
        public AgContextBarMenu(string caption, bool beginGroup, IList<AgContextBarItem> items = null) : 
            base(caption, beginGroup)
        {
            // Stays null when no list is given; it is not replaced by an empty list. The passed
            // list itself is kept, not copied.
            Items = items;
        }
    }

    /// <summary>
    /// Кнопка - лист в иерархии описания элемента интерфейса контекстного меню.
    /// </summary>
    public class AgContextBarButton : AgContextBarItem
    {
        /// <summary>
        /// Реакция на нажатие кнопки.
        /// </summary>
        public event EventHandler Click;

        /// <summary>
        /// Конструктор кнопки - листа в иерархии описания элемента интерфейса контекстного меню.
        /// </summary>
        /// <param name="caption">Текст элемента.</param>
        /// <param name="beginGroup">Признак начала группы перед меню.</param>
        public AgContextBarButton(string caption, bool beginGroup) : 
            base(caption, beginGroup)
        {
        }

        /// <summary>
        /// Click is raised only through PerformClick. With no subscribers nothing happens.
        /// </summary>
        protected virtual void OnClick() => Click?.Invoke(this, EventArgs.Empty);

        /// <summary>
        /// Выполняет событие нажатия кнопки.
        /// </summary>
        public void PerformClick() => OnClick();
    }

    /// <summary>
    /// Результат диалога запроса конфигурации прокси
    /// </summary>
    public class GetProxyResult
    {
        /// <summary>
        /// Хост прокси-сервера
        /// </summary>
        public readonly NetworkSetting Host;
        /// <summary>
        /// Данные авторизации на прокси
        /// </summary>
        public readonly NetworkLoginPasswordCredential Credentials;

        /// <summary>
        /// Both fields are fixed at construction, and neither is checked for null.
        /// </summary>
        public GetProxyResult(NetworkSetting host, NetworkLoginPasswordCredential credentials)
        {
            Host = host;
            Credentials = credentials;
        }
    }
}
