/*
 * Base for bar items: it holds the caption, image options and visible and enabled state, and
 * raises a change event for each. Image changes arrive from AgImageOptions through PropertyChanged
 * and are raised again as ImageOptionsChanged, so subscribers watch only the item. ShellProvider
 * and Module are plain fields that derived items copy into their event arguments.
 */
using System;
using System.ComponentModel;
using System.Drawing;

namespace AGInterfaces.UI;

public abstract class AGBarItem
{
    public event EventHandler ImageOptionsChanged;
    public event EventHandler CaptionChanged;
    public event EventHandler VisibleChanged;
    public event EventHandler EnabledChanged;

    public IAutoGRAPHShell ShellProvider;
    public IAutoGRAPHModule Module;

    public string Caption
    {
        get => _caption;
        // Unlike AgImageOptions, these setters raise their event even when the value is unchanged.
        set
        {
            _caption = value;
            OnCaptionChanged();
        }
    }

    public AgImageOptions ImageOptions { get; }

    public bool Visible
    {
        get => _visible;
        set
        {
            _visible = value;
            OnVisibleChanged();
        }
    }

    public bool Enabled
    {
        get => _enabled;
        set
        {
            _enabled = value;
            OnEnabledChanged();
        }
    }

    public bool BeginGroup { get; set; }
    public object Tag { get; set; }
    
    private string _caption;
    private bool _visible;
    private bool _enabled;

    protected AGBarItem()
    {
        // Created and subscribed before the other constructors set any property, so their image
        // assignments already go out through ImageOptionsChanged.
        ImageOptions = new AgImageOptions();
        ImageOptions.PropertyChanged += ImageOptions_PropertyChanged;
    }

    protected AGBarItem(string caption, Image image = null, 
        bool visible = true, bool enabled = true, bool beginGroup = false)
    : this()
    {
        // These setters call the virtual On… methods, so a derived override runs here before the
        // derived constructor's body.
        Caption = caption;
        ImageOptions.Image = image; Visible = visible; Enabled = enabled; BeginGroup = beginGroup;
    }
    protected AGBarItem(string caption, DevExpress.Utils.Svg.SvgImage image, Size imageSize,
        bool visible = true, bool enabled = true, bool beginGroup = false)
    : this()
    {
        Caption = caption;
        // The SVG and its size are set one after the other, and each raises its own change when it
        // differs from the previous value.
        ImageOptions.SvgImage = image;
        ImageOptions.SvgImageSize = imageSize;
        Visible = visible; Enabled = enabled; BeginGroup = beginGroup;
    }

    private void ImageOptions_PropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        OnImageOptionsChanged();
    }

    protected virtual void OnImageOptionsChanged()
    {
        ImageOptionsChanged?.Invoke(this, EventArgs.Empty);
    }

    protected virtual void OnCaptionChanged()
    {
        CaptionChanged?.Invoke(this, EventArgs.Empty);
    }

    protected virtual void OnVisibleChanged()
    {
        VisibleChanged?.Invoke(this, EventArgs.Empty);
    }

    protected virtual void OnEnabledChanged()
    {
        EnabledChanged?.Invoke(this, EventArgs.Empty);
    }
}
