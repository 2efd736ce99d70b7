using AGInterfaces.UI;
using DevExpress.Utils.Svg;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using DevExpress.XtraEditors;

namespace AutoGRAPHShell.UI.StartForm
{
    /// <summary>An abstract class that identifies an element (item) in "Start" window. In addition to the basic window class functionality (<see cref="UserControl"/>), this class provides the ability to return to the previous item.
    /// </summary>
    public class StartElementBase : XtraUserControl
    {
        #region FIELDS (3)

        private bool _canGoBack;

        private EventHandler<StartElementEventArgs> _goToNextElement;
        private EventHandler _canGoBackChanged;
        
        #endregion FIELDS

        #region EVENTS (2)

        /// <summary>The event will occur when moving to next "Start" window item using the <see cref="ManagerNavigationButton"/>.
        /// </summary>
        public event EventHandler<StartElementEventArgs> GoToNextElement
        {
            add => _goToNextElement += value;
            remove => _goToNextElement -= value;
        }

        /// <summary>The event will occur when the value of <see cref="CanGoBack"/> is changed.
        /// </summary>
        public event EventHandler CanGoBackChanged
        {
            add => _canGoBackChanged += value;
            remove => _canGoBackChanged -= value;
        }

        #endregion EVENTS

        #region PROPERTIES (2)

        /// <summary>Gets the navigation buttons collection.
        /// </summary>
        public virtual ManagerNavigationButton[] NavigationButtons => null;

        /// <summary>Gets or sets a value indicating whether to enable navigation to the previous item.
        /// </summary>
        public virtual bool CanGoBack
        {
            get => _canGoBack;
            protected set
            {
                if (_canGoBack == value)
                    return;

                _canGoBack = value;

                OnCanGoBackChanged();
            }
        }
        
        #endregion PROPERTIES

        #region METHODS

        /// <summary>Raises the <see cref="GoToNextElement"/> event.
        /// </summary>
        /// <param name="e">clicked object (custom item and associated item)</param>
        protected virtual void OnGoToNextElement(StartElementEventArgs e)
        {
            var handler = _goToNextElement;
            handler?.Invoke(this, e);
        }

        /// <summary>Raises the <see cref="CanGoBackChanged"/> event.
        /// </summary>
        protected virtual void OnCanGoBackChanged()
        {
            var handler = _canGoBackChanged;
            handler?.Invoke(this, EventArgs.Empty);
        }

        #endregion METHODS
    }

    /// <summary>Represents element for navigation toolbar.
    /// </summary>
    public class ManagerNavigationButton : INotifyPropertyChanged
    {
        #region  Fields

        private string _text;
        private bool _enabled;
        private string _toolTip;

        private PropertyChangedEventHandler _propertyChanged;
        private EventHandler _click;
        private readonly AgImageOptions _imageOptions;

        #endregion

        #region  Events

        /// <summary>Notifies clients that a property value has changed.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged
        {
            add => _propertyChanged += value;
            remove => _propertyChanged -= value;
        }

        /// <summary>Occurs when the navigation button is clicked.
        /// </summary>
        public event EventHandler Click
        {
            add => _click += value;
            remove => _click -= value;
        }

        #endregion

        #region  Properties

        /// <summary>Gets the image displayed within the navigation button.
        /// </summary>
        public AgImageOptions ImageOptions => _imageOptions;

        /// <summary>Gets or sets the text associated with this navigation button.
        /// </summary>
        public string Text
        {
            get => _text;
            set
            {
                if (value == _text)
                    return;

                _text = value;

                OnPropertyChanged();
            }
        }

        /// <summary>Gets or sets text for тoolTip on element.
        /// </summary>
        public string ToolTip
        {
            get => _toolTip;
            set
            {
                if (value == _toolTip)
                    return;

                _toolTip = value;

                OnPropertyChanged();
            }
        }

        /// <summary>Gets or sets a value indicating whether the control can respond to user interaction.
        /// </summary>
        public bool Enabled
        {
            get => _enabled;
            set
            {
                if (value == _enabled)
                    return;

                _enabled = value;

                OnPropertyChanged();
            }
        }

        #endregion

        #region  Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ManagerNavigationButton" /> class with default settings.
        /// </summary>
        public ManagerNavigationButton()
        {
            _imageOptions = new AgImageOptions();

            _imageOptions.PropertyChanged += OnImageOptionsPropertyChanged;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ManagerNavigationButton" /> class with the specified image and text.
        /// </summary>
        /// <param name="text">The element text.</param>
        /// <param name="image">The image displayed within the element.</param>
        public ManagerNavigationButton(string text, Image image) : this()
        {
            Text = text;
            ImageOptions.Image = image;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ManagerNavigationButton" /> class with the specified text and SVG image and size.
        /// </summary>
        /// <param name="text">The element text.</param>
        /// <param name="svgImage">An <see cref="SvgImage" /> object - a svg-image displayed within the element.</param>
        /// <param name="svgImageSize">A <see cref="Size" /> object - the size at which to render the <paramref name="svgImage" />.</param>
        public ManagerNavigationButton(string text, SvgImage svgImage, Size svgImageSize) : this()
        {
            Text = text;

            ImageOptions.SvgImage = svgImage;
            ImageOptions.SvgImageSize = svgImageSize;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ManagerNavigationButton" /> class with the specified text and SVG image.
        /// </summary>
        /// <param name="text">The element text.</param>
        /// <param name="svgImage">An <see cref="SvgImage" /> object - a svg-image displayed within the element.</param>
        public ManagerNavigationButton(string text, SvgImage svgImage) : this(text, svgImage, new Size(24, 24))
        {
        }

        #endregion

        #region  Public methods

        /// <summary>
        /// Programmatically emulates a click event.
        /// </summary>
        public void PerformClick() => OnClick();

        #endregion

        #region  Protected methods

        /// <summary>Invokes the <see cref="ManagerNavigationButton.PropertyChanged" /> event.
        /// </summary>
        /// <param name="propertyName">Name of the property changed.</param>
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            var handler = _propertyChanged;
            handler?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>Invokes the <see cref="ManagerNavigationButton.Click" /> event.
        /// </summary>
        protected virtual void OnClick()
        {
            var handler = _click;
            handler?.Invoke(this, EventArgs.Empty);
        }

        #endregion

        #region  Non-public methods

        private void OnImageOptionsPropertyChanged(object sender, PropertyChangedEventArgs e) => OnPropertyChanged("ImageOptions");

        #endregion
    }

    /// <summary>Provides data for the <see cref="StartElementBase.GoToNextElement"/> event.
    /// </summary>
    public class StartElementEventArgs : EventArgs
    {
        private readonly StartElementBase _startElement;

        /// <summary>Initializes a new <see cref="StartElementEventArgs"/> object with the specified start element object.
        /// </summary>
        /// <param name="startElement">Start window element (no custom item associated).</param>
        public StartElementEventArgs(StartElementBase startElement)
        {
            _startElement = startElement;
        }

        /// <summary>Gets start window element (no custom item associated).
        /// </summary>
        public StartElementBase StartElement => _startElement;
    }
}
