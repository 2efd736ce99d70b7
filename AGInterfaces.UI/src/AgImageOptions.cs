/*
 * Image settings for a bar item that notify listeners through PropertyChanged whenever the bitmap,
 * the SVG image or the SVG size actually changes; AGBarItem forwards these notifications.
 */
using System;
using System.ComponentModel;
using System.Drawing;

namespace AGInterfaces.UI;

public class AgImageOptions : INotifyPropertyChanged
{
    public event PropertyChangedEventHandler PropertyChanged;

    private Image _image;
    public Image Image
    {
        get => _image;
        set
        {
            // An assignment equal to the current value raises nothing, so repeating a setting does
            // not notify twice.
            if (Equals(value, _image))
                return;
            _image = value;
            OnPropertyChanged();
        }
    }

    private DevExpress.Utils.Svg.SvgImage _svgImage;
    public DevExpress.Utils.Svg.SvgImage SvgImage
    {
        get => _svgImage;
        set
        {
            if (Equals(value, _svgImage))
                return;
            _svgImage = value;
            OnPropertyChanged();
        }
    }
    
    private Size _svgImageSize;
    public Size SvgImageSize
    {
        get => _svgImageSize;
        set
        {
            // Size compares by width and height, so setting 16×16 over 16×16 is skipped.
            if (value.Equals(_svgImageSize)) 
                return;
            _svgImageSize = value;
            OnPropertyChanged();
        }
    }

    protected virtual void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
    {
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }
}
