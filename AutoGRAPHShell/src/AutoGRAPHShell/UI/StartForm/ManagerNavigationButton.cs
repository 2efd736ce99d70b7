/*
 * A bindable model of a navigation button. Text, ToolTip and Enabled raise PropertyChanged only
 * when the new value differs from the stored one. Any PropertyChanged from the owned
 * AgImageOptions is raised again under the name ImageOptions. Every constructor chains to the
 * parameterless one, which creates the image options and subscribes to them before the caller's
 * text and image are applied. Click fires only through PerformClick.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using AGInterfaces.UI;
using DevExpress.Utils.Svg;

namespace AutoGRAPHShell.UI.StartForm
{
    public class ManagerNavigationButton : INotifyPropertyChanged
    {
        private string text;
        private bool enabled;
        private string toolTip;
        /// <summary>
        /// Created once in the parameterless constructor and never replaced, so its single
        /// subscription lasts for the button's lifetime.
        /// </summary>
        private readonly AgImageOptions imageOptions;
        /// <summary>
        /// Значение свойства изменилось
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        public event EventHandler Click;
        /// <summary>
        /// Настройки кнопки
        /// </summary>
        public AgImageOptions ImageOptions => imageOptions;
        /// <summary>
        /// Текст
        /// </summary>
        public string Text
        {
            get => text;
            set
            {
                // String equality compares by value, so assigning equal text, or null over null,
                // raises no notification.
                if (value == text) return;
                text = value;
                OnPropertyChanged();
            }
        }
        /// <summary>
        /// Текст выпадающей подсказки
        /// </summary>
        public string ToolTip
        {
            get => toolTip;
            set
            {
                if (value == toolTip) return;
                toolTip = value;
                OnPropertyChanged();
            }
        }
        /// <summary>
        /// Доступность кнопки
        /// </summary>
        public bool Enabled
        {
            get => enabled;
            set
            {
                if (value == enabled) return;
                enabled = value;
                OnPropertyChanged();
            }
        }
        public ManagerNavigationButton()
        {
            imageOptions = new AgImageOptions();
            // This runs before the chained constructors set Image or SvgImage, so those
            // assignments already go through the forwarding handler. No one outside can subscribe
            // to the button yet, so nothing is notified during construction.
            ImageOptions.PropertyChanged += ImageOptions_PropertyChanged;
        }

        public ManagerNavigationButton(string text, Image image) : this()
        {
            Text = text;
            ImageOptions.Image = image;
        }

        public ManagerNavigationButton(string text, SvgImage svgImage, Size svgImageSize) : this()
        {
            Text = text;
            ImageOptions.SvgImage = svgImage;
            ImageOptions.SvgImageSize = svgImageSize;
        }

        /// <summary>
        /// Same as the sized overload, with the SVG image sized 24 by 24.
        /// </summary>
        public ManagerNavigationButton(string text, SvgImage svgImage) : this(text, svgImage, new Size(24, 24))
        {
        }
        public void PerformClick() => OnClick();

        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            // The handler is copied to a local so that an unsubscribe between the null check and
            // the call cannot cause a null invocation.
            var propertyChangedEventHandler = PropertyChanged;
            if (propertyChangedEventHandler == null) return;
            propertyChangedEventHandler(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }

        protected virtual void OnClick()
        {
            var eventHandler = Click;
            if (eventHandler == null) return;
            eventHandler(this, EventArgs.Empty);
        }

        /// <summary>
        /// Every image-option change is reported as ImageOptions as a whole, so listeners cannot
        /// tell which image setting changed.
        /// </summary>
        private void ImageOptions_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
            => OnPropertyChanged(nameof(ImageOptions));
    }
}
