using System.Reflection;

namespace AGInterfaces
{
    /// <summary>
    /// Module that exchanges messages and files with the devices (the UI part, AGInterfaces.UI.IChat, sends them).
    /// </summary>
    [Obfuscation(Exclude = true)]
    public interface IChat
    {
    }
}
