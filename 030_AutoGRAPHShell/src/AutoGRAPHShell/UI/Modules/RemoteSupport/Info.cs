/*
 * Pairs two untyped values with a group label for MsgPack; the runtime-type attributes store each
 * value's concrete type for deserialization.
 */
using MsgPack.Serialization;

namespace AutoGRAPHShell.UI.Modules.RemoteSupport
{
  public class Info
  {
    public Info(object value1, object value2, string group)
    {
      Value1 = value1;
      Value2 = value2;
      Group = group;
    }

    private object value1;
    private object value2;
    private string group;

    [MessagePackRuntimeType]
    public object Value1 { get => value1; set => value1 = value; }
    [MessagePackRuntimeType]
    public object Value2 { get => value2; set => value2 = value; }
    public string Group { get => group; set => group = value; }
  }
}
