// Plain stand-in for the maker's ServerProtocol: one right of a user, role or group as the program's
// server sends it (which right, and whether it is allowed or denied).
namespace ServerProtocol.Universal
{
    public class UserRight
    {
        public RightType RightType { get; set; }

        public RightState RightState { get; set; }
    }
}
