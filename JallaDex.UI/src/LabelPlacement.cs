/*
 * Records a label's anchor object, its PointF offset and the LevelValue it belongs to, as given.
 */
using System.Drawing;

internal class LabelPlacement
{
    #region Constructors

    internal LabelPlacement(object tag, PointF labelPoint, LevelValue lbl)
    {
        Anchor = tag;
        Offset = labelPoint;
        Owner = lbl;
    }
    #endregion        // Constructors

    // Variables

    internal object Anchor;
    internal PointF Offset;
    internal LevelValue Owner;
}
