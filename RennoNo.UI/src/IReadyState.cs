/// <summary>
/// Exposes one read-only flag that reports readiness.
/// </summary>
internal interface IReadyState
{
    bool IsReady { get; }
}
