// Plain stand-in for the PCSC library (smart-card readers through PC/SC): the scope a reader context works in.
namespace PCSC
{
    public enum SCardScope
    {
        User = 0,
        Terminal = 1,
        System = 2
    }
}
