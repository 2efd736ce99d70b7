/*
 * A bar button with a checked state that outside code can back: when GetChecked is set it supplies
 * the value on every read, and SetChecked receives every write, with _check as the cached copy.
 * Changing Checked raises no event, and CheckedChanged fires only when OnCheckedChanged is called.
 */
using System;
using System.Drawing;

namespace AGInterfaces.UI;

public sealed class AGBarCheck : AGBarButton
{
    public event AGBarEventHandler CheckedChanged;

    bool _check;
    public bool Checked
    {
        get
        {
            // Each read pulls the value from GetChecked again and overwrites the cache, so once
            // GetChecked is assigned, a value written without SetChecked is lost.
            if (GetChecked != null)
                _check = GetChecked.Invoke(this);

            return _check;
        }
        set
        {
            _check = value;
            if(SetChecked != null)
                SetChecked.Invoke(this, _check);
        }
    }
    
    public int GroupIndex { get; }

    public Func<AGBarCheck, bool> GetChecked;
    public Action<AGBarCheck, bool> SetChecked;
    
    public void OnCheckedChanged()
    {
        CheckedChanged?.Invoke(this, new AGBarEventArgs(ShellProvider, Module));
    }
    
    public AGBarCheck(string caption, Image image = null, bool @checked = false, int groupIndex = 0,
        bool visible = true, bool enabled = true, bool beginGroup = false)
        : base(caption, image, visible, enabled, beginGroup)
    {
        Checked = @checked;
        GroupIndex = groupIndex;
    }

    public AGBarCheck(string caption, DevExpress.Utils.Svg.SvgImage image, Size imageSize, bool @checked = false, int groupIndex = 0,
        bool visible = true, bool enabled = true, bool beginGroup = false)
        : base(caption, image, imageSize, visible, enabled, beginGroup)
    {
        Checked = @checked;
        GroupIndex = groupIndex;
    }
}
