/// <summary>
/// Holds two public mutable integers, X and Y, copied whole on each assignment.
/// </summary>
internal struct Point
{
	public int X;
	public int Y;
}
