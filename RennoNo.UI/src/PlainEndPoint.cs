/*
 * Host endpoint built with port 0 and mode 1 and displayed by its label. The label takes no part
 * in equality or hashing, and Equals also requires the other object to be a PlainEndPoint.
 */
using AutoGRAPHShell.Modules.OnlineDeviceProvider;

internal class PlainEndPoint : HostEndPoint
{
    private string _label;

    public string Label
    {
        get { return _label; }
        set { _label = value; }
    }

    public PlainEndPoint(string label, string host)
        : base(host, 0, 1)
    {
        Label = label;
    }

    public override string ToString()
    {
        return Label;
    }

    public override int GetHashCode()
    {
        return base.GetHashCode();
    }

    public override bool Equals(object obj)
    {
        if (!(obj is PlainEndPoint))
        {
            return false;
        }
        return base.Equals(obj);
    }
}
