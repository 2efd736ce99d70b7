// Stand-in for DevExpress (ObjectState): the state a control part is drawn in.
namespace DevExpress.Utils.Drawing
{
    [System.Flags]
    public enum ObjectState
    {
        Normal = 0,
        Hot = 1,
        Pressed = 2,
        Disabled = 4,
        Selected = 8
    }
}
