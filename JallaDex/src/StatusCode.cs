/// <summary>
/// Seven lifecycle states from Idle to Failed, numbered 0 through 6.
/// </summary>
enum StatusCode
 {
  Idle,
  Starting,
  Running,
  Paused,
  Stopping,
  Stopped,
  Failed
 }
