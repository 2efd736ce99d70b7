/*
 * Names three figure error check kinds; with no access modifier the enum is internal, and its
 * values run 0 to 2.
 */
namespace JallaDex.UI
{
	enum TypeErrorCheckFigure
	{
		Intersection,
		RepeatingPoint,
		CrossPolygones
	}
}
