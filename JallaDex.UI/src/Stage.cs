/// <summary>A map file's state against the server's copy and the conversion.</summary>
internal enum Stage
{
    Idle,
    Exist,
    NotExist,
    NoFile,
    Actual,
    HasUpdate,
    ChangeFile,
    Converted,
    InUse,
    RestartRequired,
    Complete,
    Completed
}
