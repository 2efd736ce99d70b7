/// <summary>
/// What the rights editor's rules and panels hold to work out the state of a right for a tree object
/// (RightStateResolver is the one the shell uses).
/// </summary>
internal abstract class RightStateResolverBase
{
}
